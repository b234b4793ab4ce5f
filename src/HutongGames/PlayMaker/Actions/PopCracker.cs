/*
 * Raises eventExplode when the owner is hit hard enough. On a 2D trigger, the owner's own speed
 * must exceed criticalSpeed and the other object must carry balloonTag. On a 2D collision, only
 * the relative impact speed is compared. OnPreprocess turns on both callbacks; without it
 * PlayMaker would not deliver them.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class PopCracker : FsmStateAction {
		[RequiredField]
		public FsmEvent eventExplode;
		public float criticalSpeed;
		public string balloonTag;

		public override void OnEnter () {
		}

		public override void Reset () {
			eventExplode = null;
			criticalSpeed = 0;
		}

		public override void OnPreprocess () {
			Fsm.HandleTriggerEnter2D = true;
			Fsm.HandleCollisionEnter2D = true;
		}

		public override void DoTriggerEnter2D (Collider2D other) {
			float speed = Owner.GetComponent<Rigidbody2D>().velocity.magnitude;

            if (other.gameObject.tag == balloonTag && speed > criticalSpeed) {
                Fsm.Event (eventExplode);
            }
		}

		public override void DoCollisionEnter2D (Collision2D collisionInfo) {
			float speed = collisionInfo.relativeVelocity.magnitude;
			if (speed > criticalSpeed) {
				Debug.Log ("impact: " + speed);
				Fsm.Event (eventExplode);	
			}
		}
	}
}
