/*
 * Writes paired FSM bools to PlayerPrefs as ints under case-sensitive keys, matched by array
 * index, and logs each write. Keys that are marked none or empty are skipped. The values are not
 * flushed here; PlayerPrefsSave calls PlayerPrefs.Save.
 */
#region

using HutongGames.PlayMaker;
using SELDELOR;

#endregion

namespace HutongGames.PlayMaker.Actions {
  public class PlayerPrefsSetBool : FsmStateAction {
    [CompoundArrayAttribute ("Count", "Key", "Value"), Tooltip ("Case sensitive key.")]
    public FsmString[] keys;

    public FsmBool[] values;

    public override void Reset() {
      this.keys = new FsmString[1];
      this.values = new FsmBool[1];
    }

    // Code that runs on entering the state.
    public override void OnEnter() {
      for (int i = 0; i < this.keys.Length; i++) {
        if ( !this.keys[i].IsNone && !this.keys[i].Value.Equals (string.Empty) ) {
          int intValue = values[i].Value.ToInt();
          // A value marked none is stored as 0 rather than as its converted value.
          UnityEngine.PlayerPrefs.SetInt (this.keys[i].Value, this.values[i].IsNone ? 0 : intValue);

          UnityEngine.Debug.Log ("PlayerPrefsSetBool.i: + i" + i + " .key: " + this.keys[i].Value + " .intValue: " + intValue + " .boolValue: " + this.values[i].Value);
        }
      }

      Finish();
    }
  }
}
