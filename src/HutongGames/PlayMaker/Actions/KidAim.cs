/*
 * PlayMaker action that, on entering, points the _Arrow on the arrow object along a direction with
 * a magnitude, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{		
	public class KidAim : FsmStateAction {
		// Direction of aiming.
		[RequiredField]
		public FsmVector2 direction;

		// magnitude of aiming.
		[RequiredField]
		public FsmFloat magnitude;

		[RequiredField]
		public FsmGameObject arrow;

		public override void OnEnter() {
			// arrow must hold an object with an _Arrow component, as the result is used without a
			// check.
			_Arrow a = arrow.Value.GetComponent<_Arrow>();
			a.Aim(direction.Value, magnitude.Value);
			Finish();
		}

		public override void Reset() {
			direction = null;
			magnitude = null;
			arrow = null;
		}
	}
}
