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
			// Muting disables the listener, which silences everything; mute=false switches sound on.
			listener.enabled = !mute;
			Finish();
		}

		public override void Reset()
		{
			listener = null;
			mute	 = true;
		}
	}
}
