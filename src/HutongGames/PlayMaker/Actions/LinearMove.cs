/*
 * Moves the owner in a straight line with a DOTween tween for a random time between minTime and
 * maxTime, sends onComplete when it ends, and kills it on state exit if stopWhenExit is set.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class LinearMove : FsmStateAction
	{
		public float minTime;

		public float maxTime;

		[RequiredField]
		public FsmFloat speed;

		[RequiredField]
		public FsmVector2 direction;

		public FsmEvent onComplete;

		public bool stopWhenExit = true;

		private Tweener tweener;

		public LinearMove()
		{
		}

		public override void OnEnter()
		{
			float time = UnityEngine.Random.Range(minTime, maxTime);
			float distance = Mathf.Abs(time * speed.Value);
			Vector2 normalized = direction.Value.normalized;
			// SetSpeedBased makes the second argument a speed and SetRelative adds the offset to
			// the current position: time 2 and speed 3 give a 6-unit move lasting 2 seconds. The
			// action finishes at once while the tween keeps running.
			tweener = base.Owner.transform.DOMove(distance * normalized, speed.Value, false).SetSpeedBased<Tweener>().SetRelative<Tweener>().SetEase(Ease.Linear).OnComplete(new TweenCallback(OnComplete));
			base.Finish();
		}

		private void OnComplete()
		{
			this.Fsm.Event(onComplete);
		}

		public override void OnExit()
		{
			if (stopWhenExit)
			{
				ResetTweener();
			}
		}

		private void ResetTweener()
		{
			if (tweener != null)
			{
				tweener.Kill(false);
				tweener = null;
			}
		}

		public override void Reset()
		{
			minTime = 0f;
			maxTime = 0f;
			speed = null;
			direction = null;
			stopWhenExit = true;
			tweener = null;
		}
	}
}
