/*
 * Assigns a Vector2 to the anchoredPosition of the target's RectTransform, then finishes. A
 * missing target, or a target without a RectTransform, is left alone.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SetRectTransformAnchoredPosition : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public FsmVector2 anchoredPosition;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (target);

			if (go != null) {
				var rectTransform = go.GetComponent<RectTransform> ();
				if (rectTransform != null) {
					rectTransform.anchoredPosition = anchoredPosition.Value;
				}
			}

			Finish ();
		}

		public override void Reset ()
		{
			target = null;
			anchoredPosition = null;
		}
	}
}
