/*
 * Places the target at the relative object's world position plus an offset, then finishes. Nothing
 * moves when either object is missing.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SetRelativePosition : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public FsmOwnerDefault relative;

		public FsmVector3 offset;
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (target);

			if (go != null) {
				var relativeGo = Fsm.GetOwnerDefaultTarget (relative);
				if (relativeGo != null) {
					// For example, a relative object at (2,0,0) with offset (0,1,0) puts the
					// target at (2,1,0).
					var position = relativeGo.transform.position + offset.Value;
					go.transform.position = position;
				}
			}

			Finish ();
		}

		public override void Reset ()
		{
			target = null;
			relative = null;
			offset = null;
		}
	}
}
