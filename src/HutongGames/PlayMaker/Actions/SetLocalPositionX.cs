/*
 * Sets only the x of a target's local position, keeping y and z, then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SetLocalPositionX : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public FsmFloat x;

		public bool rectTransform;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (target);

			if (go != null) {
				// With the flag set, the RectTransform's localPosition is written, and a target
				// without one is left unchanged; otherwise the plain Transform's localPosition is
				// written.
				if (rectTransform) {
					var rectTransform = go.GetComponent<RectTransform> ();
					if (rectTransform != null) {
						// Vector3 is a struct, so the copy is edited and then assigned back.
						var position = rectTransform.localPosition;
						position.x = x.Value;
						rectTransform.localPosition = position;
					}
				}
				else {
					var position = go.transform.localPosition;
					position.x = x.Value;
					go.transform.localPosition = position;
				}
			}

			Finish ();
		}

		public override void Reset ()
		{
			target = null;
			x = null;
			rectTransform = false;
		}
	}
}
