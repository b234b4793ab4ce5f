/*
 * Calls Refresh on the assigned _KidSelectionButton once when the state is entered, skips this if
 * no button is assigned, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// 刷新选择按钮的状态
    /// </summary>
    public class RefreshSelectionButtton : FsmStateAction {
        [RequiredField]
        public _KidSelectionButton button;

        public override void OnEnter () {
            if (button != null) {
                button.Refresh ();
            }
            Finish ();
        }

        public override void Reset () {
            button = null;
        }
    }
}
