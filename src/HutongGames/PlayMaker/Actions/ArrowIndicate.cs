/*
 * Bounces an arrow object back and forth with DOTween while a target object stays active. Each
 * loop moves the arrow by offset over duration, then back by the same amount over twice that time.
 * The action finishes when all loops end, or earlier if the target is missing or inactive. Leaving
 * the state kills the tween.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using DG.Tweening;

namespace HutongGames.PlayMaker.Actions
{
	public class ArrowIndicate : FsmStateAction
	{
		public float duration = 1;
		public int loops = 5;
		public Vector2 offset;
		public Ease ease;

		[RequiredField]
		public FsmOwnerDefault arrow;

		[RequiredField]
		public FsmGameObject target;

		private Tween tween;

		private GameObject targetObject;

		public override void OnEnter()
		{
			targetObject = target.Value;

			GameObject arrow_ = Fsm.GetOwnerDefaultTarget (arrow);

			if (arrow_ != null)
			{
				Sequence sequence = DOTween.Sequence();
				Tweener moveForth	= arrow_.transform.DOMove (offset, duration, false).SetEase (ease).SetRelative ();
				Tweener moveBack	= arrow_.transform.DOMove (-offset, duration*2, false).SetEase (Ease.OutSine).SetRelative ();

				// With duration 1 and loops 5, each loop takes 3 seconds and the whole sequence
				// ends after 15.
				tween = sequence.Append (moveForth).Append (moveBack).SetLoops(loops).OnComplete (OnComplete);
			}
		}

		private void OnComplete()
		{
			Finish ();
		}

		public override void Reset()
		{
			target	= null;
			arrow	= null;

			tween	= null;
		}

		public override void OnExit ()
		{
			if (tween != null)
			{
				// Passing false kills without completing, so OnComplete does not run and the arrow
				// stays where it is.
				tween.Kill (false);
				tween = null;
			}
		}

		public override void OnUpdate ()
		{
			if(targetObject!=null)
			{
				if (!targetObject.activeSelf)
				{
					Finish ();
				}
			}
			else
			{
				Finish ();
			}
		}
	}
}
