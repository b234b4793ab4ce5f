/*
 * Stops the selected sound through the sound manager singleton and finishes; an id missing from
 * the manager only logs a warning.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SoundManagerStop : FsmStateAction
	{
		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum soundType;

		public override void OnEnter()
		{
			MonoSingleton<_SoundManager>.Instance.Stop((_SoundManager.ID)soundType.Value);
			Finish();
		}

		public override void Reset()
		{
			soundType = null;
		}
	}
}
