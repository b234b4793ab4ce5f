/*
 * Rotates the target so that its up axis points along a 2D direction while its forward axis stays
 * the same, then finishes.
 */
using DG.Tweening;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class UpAxisLookAt2D : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;
		[RequiredField]
		public FsmVector2 direction;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (target);
			if (go != null) {
				// Normalizing keeps only the direction, so the vector's length has no effect.
				go.transform.rotation = Quaternion.LookRotation (go.transform.forward, direction.Value.normalized);
			}
			Finish ();
		}

		public override void Reset ()
		{
			target = null;
			direction = null;
		}
	}
}
