/*
 * Moves the target within its parent's child order to the given sibling index when both the target
 * and the index are set, then finishes.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SetSilbingIndex : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public FsmInt index;

		public override void OnEnter()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget (target);
			if (go != null && index != null) {
				go.transform.SetSiblingIndex (index.Value);
			}

			Finish ();
		}

		public override void Reset ()
		{
			target = null;
			index = null;
		}
	}
}
