/*
 * Pushes the target along its local up axis with force multiplied by the Rigidbody2D mass, so
 * force acts as an acceleration whatever the mass. With everyFrame set, it repeats in OnUpdate and
 * never finishes by itself.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class RocketBoost : FsmStateAction {
		[RequiredField]
		public FsmOwnerDefault target;

		[RequiredField]
		public float force;

		public bool everyFrame;

		public override void OnEnter () {
			Boost ();

			if (!everyFrame) {
				Finish ();
			}
		}

		void Boost () {
			GameObject go = Fsm.GetOwnerDefaultTarget (target);
			Rigidbody2D body = go.GetComponent<Rigidbody2D> ();
			
			if (body != null) {
				body.AddForce (force * body.mass * go.transform.up);
			}
		}
		
		public override void Reset () {
			target = null;
			force = 0;
			everyFrame = false;
		}

		public override void OnUpdate () {
			if (everyFrame) {
				Boost ();
			}
		}
	}
}
