/*
 * Makes its owner react to 2D trigger hits. Objects tagged Explosion, BoostedRocket or Showwave
 * send the burst event. Any other object is bounced off with damped, reflected velocity and turned
 * to its new heading. The balloon then drifts along the incoming direction before the rebound
 * event is sent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using DG.Tweening;

namespace HutongGames.PlayMaker.Actions
{
	public class Balloon : FsmStateAction
	{
		public Vector2 balloonCenterOffset;
		public float brustThreshold = 0;

		public FsmEvent eventBurst;
		public FsmEvent reventRebound;

		public float damping = 0.2f;

		private Tweener tweener;

		public override void OnEnter()
		{

		}

		public override void Reset()
		{
			balloonCenterOffset = Vector2.zero;
			brustThreshold = 0;
			eventBurst = null;
			KillTweener();
		}

		public override void OnPreprocess()
		{
			// Without this flag PlayMaker would not call DoTriggerEnter2D for this action.
			Fsm.HandleLateUpdate = true;
			Fsm.HandleTriggerEnter2D = true;
		}

		public override void DoTriggerEnter2D (Collider2D other)
		{
			// The entering collider must have an attached Rigidbody2D. Its velocity is read here,
			// before any change.
			Vector3 velocity = other.attachedRigidbody.velocity;

			bool isExplosion	= other.tag == "Explosion";
			bool isBoostedRocket = other.tag == "BoostedRocket";
			bool isShowwave = other.tag == "Showwave";

			if (isExplosion || isBoostedRocket || isShowwave)
			{
				Fsm.Event (eventBurst);

				if(!isExplosion && !isBoostedRocket)
					other.attachedRigidbody.velocity *= 1 - damping;
			}
			else
			{
				Vector3 normal = other.transform.position - (Owner.transform.position + (Vector3)balloonCenterOffset);
				// The normal runs from the balloon center to the projectile. With damping 0.2, the
				// reflected speed is 80% of the incoming one.
				other.attachedRigidbody.velocity = Vector3.Reflect(velocity, normal.normalized) * (1 - damping);

				Transform projectile = other.transform;
				// Keeps the current forward and aims the up axis along the new velocity.
				projectile.localRotation = Quaternion.LookRotation(projectile.forward, other.attachedRigidbody.velocity.normalized);

				FlyBack(velocity.normalized);

				Fsm.Event (reventRebound);
			}
		}

		private void KillTweener()
		{
			if (tweener != null)
			{
				tweener.Kill (false);
				tweener = null;
			}
		}

		private void FlyBack(Vector2 velocity)
		{
			KillTweener ();
			// SetSpeedBased makes the second argument a speed, so the balloon travels 10 units at
			// 1 unit per second. A new hit kills the running tween and restarts from the current
			// position.
			tweener = Owner.transform.DOMove (velocity * 10, 1)
				.SetEase (Ease.OutCirc)
				.SetRelative ()
				.SetSpeedBased ();
		}
	}
}
