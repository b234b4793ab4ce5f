/*
 * Punches the owner's local scale with DOTween and finishes straight away while the tween plays.
 * The complete callback is hooked up only when an onComplete event is set. Leaving the state kills
 * the tween if stopWhenExit is on.
 */
using DG.Tweening;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SimpleDOTweenPunchScale : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmFloat duration;

		[RequiredField]
		public FsmVector3 punch = Vector3.one;

		[RequiredField]
		public FsmInt vibrato = 10;

		[RequiredField]
		public FsmFloat elasticity = 90f;

		public FsmEvent onComplete;

		public bool ignoreTimeScale;

		public bool stopWhenExit = true;

		Tweener tweener;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (gameObject);
			if (go != null) {
				// SetUpdate(true) runs the tween on unscaled time, so it still plays when
				// Time.timeScale is zero.
				tweener = go.transform.DOPunchScale (punch.Value, duration.Value, vibrato.Value, elasticity.Value)
					.SetUpdate(ignoreTimeScale);
				if (onComplete != null) {
					tweener.OnComplete (OnComplete);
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
			duration = null;
			punch = null;
			vibrato = null;
			elasticity = null;
		}
	}
}
