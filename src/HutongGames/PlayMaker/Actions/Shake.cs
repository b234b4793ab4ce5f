using UnityEngine;
using DG.Tweening;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// shake the gameobject
    /// </summary>
    public class Shake : FsmStateAction {

        [RequiredField]
        public FsmOwnerDefault gameObject;
        
        [RequiredField]
        public FsmFloat duration;
        
        [RequiredField]
        public FsmVector3 strength = Vector3.one;

        /// <summary> Indicates how much will the shake vibrate </summary>
        [RequiredField]
        public FsmInt vibrato = 10;

        /// <summary> Indicates how much the shake will be random (0 to 180 - values higher than 90 kind of suck, so beware). <para/>
        /// Setting it to 0 will shake along a single direction.</summary>
        [RequiredField]
        public FsmFloat randomness = 90;

        /// <summary>
        /// Snap the shake to integers
        /// </summary>
        [RequiredField]
        public FsmBool snapping = false;

        /// <summary>
        /// Slowly decrements the shake strength until it becomes 0
        /// </summary>
        [RequiredField]
        public FsmBool fadeOut = true;

		[RequiredField]
		public FsmVector3 restorePos;

        public bool ignoreTimeScale = false;

        public override void OnEnter () {
            GameObject go = Fsm.GetOwnerDefaultTarget (gameObject);
            if (go != null) {
                // DOKill(true) completes running tweens first, so the previous shake's OnComplete
                // snaps to restorePos before the new shake starts.
                go.transform.DOKill (true);
                go.transform.DOShakePosition (duration.Value, strength.Value, vibrato.Value, randomness.Value, snapping.Value, fadeOut.Value)
					.SetUpdate (ignoreTimeScale)
					.OnComplete (() => { 
						// Snaps to restorePos in world space, not to the position the object had
						// before the shake.
						go.transform.position = restorePos.Value;
					});
            }
            
            // Finishes at once; the tween keeps running after the state exits.
            Finish ();
        }

        /// <summary>
        /// Reset leaves restorePos and ignoreTimeScale unchanged.
        /// </summary>
        public override void Reset () {
            duration = null;
            strength = null;
            vibrato = null;
            randomness = null;
            snapping = null;
            fadeOut = null;
        }
    }
}
