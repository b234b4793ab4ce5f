/*
 * Tells the kid group to select the kid saved under Constants.Prefs.SELECTED, falling back to ID 2
 * when nothing is saved. This default differs from the 0 used by ReadCurKidType.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// 读出用户最后选择的Kid
    /// </summary>
    public class SelectKid : FsmStateAction {
        [RequiredField]
        public _KidGroup kidGroup;

        public override void OnEnter () {
            if (kidGroup != null) {
                int defaultKidID = 2;
                int kidID = PlayerPrefs.GetInt (Constants.Prefs.SELECTED, defaultKidID);
                kidGroup.Select ((_KidCenter.ID)kidID);
            }

            Finish ();
        }

        public override void Reset () {
            kidGroup = null;
        }
    }
}
