using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class UnPauseSounds : FsmStateAction
	{
		public override void OnEnter()
		{
			// Resumes every pausable sound in the sound manager singleton and finishes at once.
			MonoSingleton<_SoundManager>.Instance.UnPause();
			Finish();
		}
	}
}
