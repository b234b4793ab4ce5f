/*
 * PlayMaker action that fetches the _Fuse component on the chosen object when the state is
 * entered, calls its Hide once, then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class HideFuse : FsmStateAction {
		[RequiredField]
		public FsmOwnerDefault fuse;

        _Fuse fuseScript;

		public override void OnEnter () {
			GameObject go = Fsm.GetOwnerDefaultTarget (fuse);
			if (go != null) {
				fuseScript = go.GetComponent<_Fuse> ();
                fuseScript.Hide ();
			}

			Finish ();
		}

		public override void Reset () {
			fuse = null;
		}
	}
}
