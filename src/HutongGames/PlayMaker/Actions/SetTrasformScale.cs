/*
 * Sets the target Transform's local scale to the given vector on entry, then finishes; a missing
 * target is skipped.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SetTrasformScale : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;
	
		[RequiredField]
		public FsmVector3 scale;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (target);
			if (go != null) {
				go.transform.localScale = scale.Value;
			}

			Finish ();
		}

		public override void Reset ()
		{
			target = null;
			scale = null;
		}
	}
}
