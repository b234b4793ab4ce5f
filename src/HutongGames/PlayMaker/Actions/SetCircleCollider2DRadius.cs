using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class SetCircleCollider2DRadius : FsmStateAction {
		[RequiredField]
		public FsmOwnerDefault target;

        public float radius;

		/// <summary>
		/// Radius is in the collider's local units and is scaled by the transform. A missing target or
		/// one with no CircleCollider2D is left unchanged.
		/// </summary>
		public override void OnEnter () {
            GameObject go = Fsm.GetOwnerDefaultTarget(target);
            CircleCollider2D circle = go != null ? go.GetComponent<CircleCollider2D>() : null;
            if (circle != null) {
                circle.radius = radius;
            }

            Finish();
		}
	}
}
