/*
 * Spawns firecrackers Firecracker objects from the pool, interval seconds apart, at the owner's
 * position plus offset. Each one is sent EVENT_RESTART and then eventPop, and the action finishes
 * after the final wait.
 */
using UnityEngine;
using System.Collections;

namespace HutongGames.PlayMaker.Actions {
	public class PopFirecracker : FsmStateAction {
		public FsmGameObject recipient;
		public FsmEvent eventPop;
		/// <summary>
		/// A plain int, not an FsmInt as in the other pop actions, so the count is fixed in the
		/// inspector.
		/// </summary>
		public int firecrackers;
		public float interval;
		public Vector2 offset;

		public override void OnEnter () {
			StartCoroutine (DoPop());
		}

		private IEnumerator DoPop () {
			for (int i = 0; i < firecrackers; i++) {
				PopOne ();
				yield return new WaitForSeconds(interval);

			}

			Finish ();
		}

		void PopOne () {
			GameObject firecracker = MonoSingleton<_GamePool>.Instance.New (_GamePool.Type.Firecracker);
			if (firecracker != null) {
				firecracker.transform.position = Owner.transform.position + (Vector3)offset;

				PlayMakerHelper.SendFsmEventSafely (firecracker, "EVENT_RESTART");
				PlayMakerHelper.SendFsmEventSafely (firecracker, eventPop);
			}
		}

		public override void Reset () {
		}
	}
}
