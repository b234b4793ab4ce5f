/*
 * PlayMaker action that spawns count objects of the chosen _GamePool type one at a time, interval
 * seconds apart, each placed at the owner's position plus offset. Each spawned object is sent
 * EVENT_RESTART and then eventToBonus. The action finishes only after the wait that follows the
 * last spawn, so the state stays busy for count × interval seconds, e.g. 5 × 0.2 = 1 second.
 */
using UnityEngine;
using System.Collections;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// 爆出bonus
    /// </summary>
    public class PopBonus : FsmStateAction {
        [RequiredField]
        public FsmInt count;

        [RequiredField]
        [ObjectType (typeof(_GamePool.Type))]
        public FsmEnum poolType;

        [RequiredField]
        public FsmEvent eventToBonus;

        public float interval;
        public Vector2 offset;

        public override void OnEnter () {
            StartCoroutine (DoPop());
        }

        private IEnumerator DoPop () {
            // count.Value is read on every pass; zero or a negative count spawns nothing and
            // finishes straight away.
            for (int i = 0; i < count.Value; i++) {
                PopOne ();
                yield return new WaitForSeconds(interval);

            }

            Finish ();
        }

        void PopOne () {
            GameObject bonus = MonoSingleton<_GamePool>.Instance.New ((_GamePool.Type)poolType.Value);
            if (bonus != null) {
                bonus.transform.position = Owner.transform.position + (Vector3)offset;

                // EVENT_RESTART is sent before eventToBonus, so the object's FSM receives them in
                // that order.
                PlayMakerHelper.SendFsmEventSafely(bonus, "EVENT_RESTART");
                PlayMakerHelper.SendFsmEventSafely (bonus, eventToBonus);
            }
        }

        public override void OnExit () {

        }

        public override void Reset () {
            count = null;
            eventToBonus = null;
            poolType = null;
        }
    }
}
