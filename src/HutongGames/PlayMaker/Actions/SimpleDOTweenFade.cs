/*
 * Starts a DOTween fade of the alpha of the owner's SpriteRenderer toward endValue, then finishes
 * the action at once while the tween keeps running. When the tween completes, it sends onComplete
 * to the FSM. Leaving the state kills the tween unless stopWhenExit is off.
 */
using DG.Tweening;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SimpleDOTweenFade : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmFloat endValue;

		[RequiredField]
		public FsmFloat duration;

		[ObjectType (typeof(Ease))]
		public FsmEnum easeType;

		[ObjectType (typeof(LoopType))]
		public FsmEnum loopType;
		public int loops;

		[RequiredField]
		public FsmEvent onComplete;

		public bool relative;

		public bool speedBased;

		public bool stopWhenExit = true;

		Tweener tweener;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (gameObject);
			if (go != null) {
				
				var sr = go.GetComponent<SpriteRenderer> ();
				if (sr != null) {
					// The bare SetRelative() is followed by SetRelative(relative), so the later
					// call decides whether endValue is added to the current alpha.
					tweener = sr.DOFade (endValue.Value, duration.Value)
						.SetRelative ()
						.SetEase ((Ease)easeType.Value)
						.SetRelative (relative)
						.SetSpeedBased (speedBased)
						.OnComplete (OnComplete);

					// Loops are applied only when a loop type is chosen, and loops is the repeat
					// count passed to DOTween.
					if (!loopType.IsNone) {
						tweener.SetLoops (loops, (LoopType)loopType.Value);
					}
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
			endValue = null;
			duration = null;
			easeType = null;
			onComplete = null;
			relative = false;
			speedBased = false;
			stopWhenExit = true;
		}
	}
}
