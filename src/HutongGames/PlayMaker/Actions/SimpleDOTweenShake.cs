/*
 * Shakes the owner's world position with DOTween using the given strength, vibrato, randomness,
 * snapping and fade-out, and finishes straight away so the shake runs on by itself. onComplete is
 * raised only if it is set. Exiting the state kills the shake when stopWhenExit is on.
 */
using DG.Tweening;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SimpleDOTweenShake : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmFloat duration;

		[RequiredField]
		public FsmVector3 strength = Vector3.one;

		[RequiredField]
		public FsmInt vibrato = 10;

		[RequiredField]
		public FsmFloat randomness = 90f;

		[RequiredField]
		public FsmBool snapping = false;

		[RequiredField]
		public FsmBool fadeOut = true;

		public FsmEvent onComplete;

		public bool ignoreTimeScale;

		public bool stopWhenExit = true;

		Tweener tweener;

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (gameObject);
			if (go != null) {
				// ignoreTimeScale becomes SetUpdate's independent-update flag, so a value of true
				// keeps the shake going when Time.timeScale is zero.
				tweener = go.transform.DOShakePosition (duration.Value, strength.Value, vibrato.Value, randomness.Value, snapping.Value, fadeOut.Value)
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
			strength = null;
			vibrato = null;
			randomness = null;
			snapping = null;
			fadeOut = null;
		}
	}
}
