/*
 * Reads the selected kid ID from PlayerPrefs under Constants.Prefs.SELECTED, using 0 when nothing
 * is saved, and stores it in storeKidType as a _KidCenter.ID enum value.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// 读出当前用户的KidType
    /// </summary>
    public class ReadCurKidType : FsmStateAction {
        [RequiredField]
        [ObjectType (typeof(_KidCenter.ID))]
        public FsmEnum storeKidType;

        public override void OnEnter () {
            int kidID = PlayerPrefs.GetInt (Constants.Prefs.SELECTED, 0);

            storeKidType.Value = (_KidCenter.ID)kidID;

            Finish ();
        }

        public override void Reset () {
            storeKidType = null;
        }
    }
}
