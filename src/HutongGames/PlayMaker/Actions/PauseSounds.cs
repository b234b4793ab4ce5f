using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class PauseSounds : FsmStateAction
	{
		public override void OnEnter()
		{
			// Pauses every pausable sound in the sound manager singleton and finishes at once.
			MonoSingleton<_SoundManager>.Instance.Pause();
			Finish();
		}
	}
}
