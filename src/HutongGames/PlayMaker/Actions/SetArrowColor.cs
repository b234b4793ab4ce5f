/*
 * Looks up the colour for the chosen firecracker type and applies it to the dots of the _Arrow on
 * the arrow object, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// 设置箭头的颜色
    /// </summary>
    public class SetArrowColor : FsmStateAction {
        [RequiredField]
        public FsmGameObject arrow;

        [RequiredField]
        [ObjectType (typeof(_FirecrackerCreator.Type))]
        public FsmEnum crackerType;

        [RequiredField]
        public _FirecrackerColorTable colorTable;

        public override void OnEnter () {
            GameObject go = arrow.Value;
            if (go != null) {
                _Arrow arr = go.GetComponent<_Arrow> ();
                if (arr != null) {
                    Color color = FindColor ((_FirecrackerCreator.Type)crackerType.Value);
                    arr.SetDotColors (color);
                }
            }
            // Runs whether or not an arrow was found, so the type is always logged.
            Debug.Log ("crackerType: " + (_FirecrackerCreator.Type)crackerType.Value);

            Finish ();
        }

        /// <summary>
        /// Returns black when no colour table is assigned; otherwise returns whatever GetColor
        /// gives for the type.
        /// </summary>
        Color FindColor (_FirecrackerCreator.Type type) {
            Color color = Color.black;
            if (colorTable != null) {
                color = colorTable.GetColor (type);
            }

            return color;
        }

        public override void Reset () {
            arrow = null;
        }
    }
}
