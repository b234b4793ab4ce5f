/*
 * When the state is entered, passes length and speed to SetLength on the _Fuse of the chosen
 * object, then finishes. Nothing is done if the target object is missing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	/// <summary>
	/// 设置fuse的长度，当firecracker飞出的时候
	/// </summary>
	public class SetFirecrackerFuseLength : FsmStateAction {
		[RequiredField]
		public FsmOwnerDefault fuse;

		[RequiredField]
		public FsmFloat length;

		[RequiredField]
		public FsmFloat speed;

        _Fuse fuseScript;

		public override void OnEnter () {
			GameObject go = Fsm.GetOwnerDefaultTarget (fuse);
			if (go != null) {
				fuseScript = go.GetComponent<_Fuse> ();
				fuseScript.SetLength (length.Value, speed.Value);
			}

			Finish ();
		}

		public override void Reset () {
			fuse = null;
			length = null;
		}
	}
}
