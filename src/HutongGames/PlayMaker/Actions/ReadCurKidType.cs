using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    /// <summary>
    /// 读出当前用户的KidType
    /// </summary>
    public class ReadCurKidType : FsmStateAction {
        [RequiredField]
        [ObjectType (typeof(_KidPrice.KidID))]
        public FsmEnum storeKidType;

        public override void OnEnter () {
            // Falls back to 0 when nothing has been saved; SelectKid uses 2 as its fallback
            // instead.
            int kidID = PlayerPrefs.GetInt (Constants.Prefs.SELECTED, 0);

            storeKidType.Value = (_KidPrice.KidID)kidID;

            Finish ();
        }

        public override void Reset () {
            storeKidType = null;
        }
    }
}
