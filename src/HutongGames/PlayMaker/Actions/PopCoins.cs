/*
 * PlayMaker action that takes coins Coin objects from the game pool, interval seconds apart, and
 * places each at the owner's position plus offset. Each coin is sent EVENT_RESTART, then
 * eventCoinPop. Finish is called after the last wait, so the state lasts coins × interval seconds,
 * e.g. 10 × 0.1 = 1 second.
 */
using UnityEngine;
using System.Collections;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// 爆出金币
    /// </summary>
    public class PopCoins : FsmStateAction {
        [RequiredField]
        public FsmInt coins;

        [RequiredField]
        public FsmEvent eventCoinPop;

        public float interval;

        public Vector2 offset;

        public override void OnEnter () {
            StartCoroutine (DoPop ());
        }

        private IEnumerator DoPop () {
            for (int i = 0; i < coins.Value; i++) {
                PopOne ();
                yield return new WaitForSeconds (interval);

            }

            Finish ();
        }

        void PopOne () {
            // If the pool returns null, that pass places nothing but still waits and still counts
            // toward coins.
            GameObject coin = MonoSingleton <_GamePool>.Instance.New (_GamePool.Type.Coin);
            if (coin != null) {
                coin.transform.position = Owner.transform.position + (Vector3)offset;

                PlayMakerHelper.SendFsmEventSafely (coin, "EVENT_RESTART");
                PlayMakerHelper.SendFsmEventSafely (coin, eventCoinPop);
            }
        }

        public override void OnExit () {

        }

        public override void Reset () {
            coins = null;
            eventCoinPop = null;
        }
    }
}
