/*
 * For each target listed in the level's _LevelObjects, takes one object of the given pool type
 * (Arrow by default) and sends it eventIndicate. Before each send, that target is placed in the
 * FSM event data as GameObjectData, so the receiving FSM can read which target it belongs to.
 */
using UnityEngine;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// 显示level中所有的targets
    /// </summary>
    public class ShowLevelTargetArrows : FsmStateAction {
        [RequiredField]
        public FsmOwnerDefault level;

        [RequiredField]
        public FsmEvent eventIndicate;

		[RequiredField]
		public _GamePool.Type type = _GamePool.Type.Arrow;

        public override void OnEnter () {
            GameObject go = Fsm.GetOwnerDefaultTarget (level);
            if (go != null) {
                _LevelObjects lo = go.GetComponent<_LevelObjects> ();
                if (lo != null) {
                    List<GameObject> targets = lo.targets;
                    for (int i = 0; i < targets.Count; i++) {
                        GameObject o = MonoSingleton<_GamePool>.Instance.New (type);
                        if (o != null) {
                            // Set right before each send, so each pooled object sees its own
                            // target. A target whose pool request returns null gets no object.
                            Fsm.EventData.GameObjectData = targets [i];
                            PlayMakerHelper.SendFsmEventSafely (o, eventIndicate);
                        }
                    }
                }
            }

            Finish ();
        }

        public override void Reset () {
            level = null;
            eventIndicate = null;
			type = _GamePool.Type.Arrow;
        }
    }
}
