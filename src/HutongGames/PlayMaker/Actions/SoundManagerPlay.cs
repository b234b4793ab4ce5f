/*
 * Plays the selected sound through the sound manager singleton and finishes at once. On leaving
 * the state it stops that same sound, unless stopWhenExit is off.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SoundManagerPlay : FsmStateAction
	{
		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum soundType;

		public bool stopWhenExit = true;

		public override void OnEnter()
		{
			MonoSingleton<_SoundManager>.Instance.Play((_SoundManager.ID)soundType.Value);
			Finish();
		}

		public override void OnExit()
		{
			if(stopWhenExit)
				MonoSingleton<_SoundManager>.Instance.Stop((_SoundManager.ID)soundType.Value);
		}

		public override void Reset()
		{
			soundType = null;
		}
	}
}
