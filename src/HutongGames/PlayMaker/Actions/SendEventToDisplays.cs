/*
 * Sends sendEvent to every display object held by the _DisplayCase on displayCase, then finishes.
 * ForeachDisplay calls SendEvent with each display's type and object.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// 发送某个事件去所有的Displays
    /// </summary>
    public class SendEventToDisplays : FsmStateAction {
        [RequiredField]
        public FsmGameObject displayCase;

        [RequiredField]
        public FsmEvent sendEvent;

        public override void OnEnter () {
            GameObject go = displayCase.Value;
            if (go != null) {
                _DisplayCase dc = go.GetComponent<_DisplayCase> ();
                if (dc != null) {
                    dc.ForeachDisplay (SendEvent);
                }
            }

            Finish ();
        }

        /// <summary>
        /// The signature matches the callback that ForeachDisplay takes; the type argument is not
        /// used here.
        /// </summary>
        void SendEvent (_FirecrackerCreator.Type type, GameObject o) {
            PlayMakerHelper.SendFsmEventSafely (o, sendEvent);
        }

        public override void Reset () {
            displayCase = null;
            sendEvent = null;
        }
    }
}
