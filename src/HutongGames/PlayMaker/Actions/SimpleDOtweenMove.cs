/*
 * Tweens the owner's world position toward destination with DOTween, then finishes immediately
 * while the tween keeps running. On completion it sends onComplete to the FSM, and OnExit kills
 * the tween when stopWhenExit is on.
 */
using DG.Tweening;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SimpleDOtweenMove : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmVector3 destination;

		[RequiredField]
		public FsmFloat duration;

		[ObjectType (typeof(Ease))]
		public FsmEnum easeType;

		[ObjectType (typeof(LoopType))]
		public FsmEnum loopType;
		public int loops;

		public FsmEvent onComplete;

		public bool relative;

		public bool speedBased;

		public bool ignoreTimeScale;

		public bool stopWhenExit = true;

		Tweener tweener;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (gameObject);
			if (go != null) {
				// SetRelative(relative) overrides the bare SetRelative(). With relative true, a
				// destination of (0,2,0) moves the object two units up from its start; with
				// relative false, it moves the object to world (0,2,0).
				tweener = go.transform.DOMove (destination.Value, duration.Value)
					.SetRelative ()
					.SetEase ((Ease)easeType.Value)
					.SetRelative(relative)
					.SetSpeedBased(speedBased)
					.SetUpdate(ignoreTimeScale)
					.OnComplete(OnComplete);
				// Loops are set only when a loop type is given, and loops is the repeat count.
				if (!loopType.IsNone) {
					tweener.SetLoops (loops, (LoopType)loopType.Value);
				}
			}

			Finish ();
		}

		void OnComplete ()
		{
			Fsm.Event (onComplete);	
		}

		public override void OnExit ()
		{
			if (stopWhenExit && tweener != null) {
				tweener.Kill ();
				tweener = null;
			}
		}

		public override void Reset ()
		{
			gameObject = null;
			destination = null;
			duration = null;
			easeType = null;
			onComplete = null;
			relative = false;
			speedBased = false;
			stopWhenExit = true;
		}
	}
}
