using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class MuteSounds : FsmStateAction
	{
		[RequiredField]
		public AudioListener listener;
		public bool mute = true;

		public override void OnEnter()
		{
			// The listener is enabled when mute is true, so mute=true switches sound on and false
			// silences everything.
			listener.enabled = mute;
			Finish();
		}

		public override void Reset()
		{
			listener = null;
			mute	 = true;
		}
	}
}
