/*
 * Starts the selected sound but never calls Finish, so the state stays active. The sound is
 * stopped on leaving unless stopWhenExit is off.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SoundManagerPlayLoop : FsmStateAction
	{
		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum soundType;

		public FsmEvent eventFinish;

		public bool stopWhenExit = true;

		public override void OnEnter()
		{
			MonoSingleton<_SoundManager>.Instance.Play((_SoundManager.ID)soundType.Value);

			// Optional; when set, it is sent right after playback starts.
			if(eventFinish!=null)
			{
				Fsm.Event(eventFinish);
			}
		}

		public override void OnExit()
		{
			if(stopWhenExit)
				MonoSingleton<_SoundManager>.Instance.Stop((_SoundManager.ID)soundType.Value);
		}

		public override void Reset()
		{
			soundType = null;
			stopWhenExit = true;
		}
	}
}
