/*
 * Tweens the owner toward a target's world position plus an offset and keeps chasing it. Each
 * LateUpdate compares the target point with the last one, and if the point moved, retargets and
 * restarts the tween. OnPreprocess turns on the FSM's LateUpdate handling, which OnLateUpdate
 * depends on. The action does not finish while it follows, and OnExit kills the tween.
 */
using DG.Tweening;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class TweenFollow : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmGameObject targetObject;

		[RequiredField]
		public FsmVector3 offset;

		[RequiredField]
		[ObjectType (typeof(Ease))]
		public FsmEnum easeType;

		public float duration;

		public bool speedBased;

		public UpdateType updateType;

		Tweener tweener;
		Transform targetTransform;
		Vector3 lastPos;
		
		public override void OnEnter ()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget (gameObject);
			GameObject target = targetObject.Value;
			if (go != null && target != null) {
				targetTransform = target.transform;
				lastPos = TargetPosition ();
				// SetAutoKill(false) keeps the tweener alive after it completes, so ChangeEndValue
				// and Restart can reuse it.
				tweener = go.transform.DOMove (lastPos, duration)
					.SetEase ((Ease)easeType.Value)
					.SetUpdate (updateType)
					.SetAutoKill (false);
				
				if (speedBased) {
					tweener.SetSpeedBased ();
				}
			}
			else {
				// Without both objects there is nothing to follow, so the action ends at once.
				Finish ();
			}
		}

		public override void OnExit ()
		{
			if (tweener != null) {
				tweener.Kill ();
				tweener = null;
			}
		}

		Vector3 TargetPosition ()
		{
			var v = targetTransform.position;
			if (offset != null) {
				v += offset.Value;
			}
			return v;
		}

		public override void Reset ()
		{
			gameObject = null;
			targetObject = null;
			offset = null;
			easeType = null;
			duration = 0;
			speedBased = false;
		}

		public override void OnPreprocess ()
		{
			Fsm.HandleLateUpdate = true;
		}

		public override void OnLateUpdate ()
		{
			var currentPos = TargetPosition ();
			if (lastPos != currentPos) {
				// Passing true snaps the start value to the current position, so the restarted
				// tween runs from here to the moved target.
				tweener.ChangeEndValue (currentPos, true).Restart ();
				lastPos = currentPos;
			}
		}
	}
}
