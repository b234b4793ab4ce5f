/*
 * Reads bools stored as ints in PlayerPrefs into paired FSM variables, matching keys and variables
 * by array index. A key that is marked none or is empty is skipped, and its variable keeps its
 * value.
 */
#region

using HutongGames.PlayMaker;
using SELDELOR;

#endregion

namespace HutongGames.PlayMaker.Actions {
  public class PlayerPrefsGetBool : FsmStateAction {
    [CompoundArrayAttribute ("Count", "Key", "Variable"), Tooltip ("Case sensitive key.")]
    public FsmString[] keys;

    [UIHint (UIHint.Variable)]
    public FsmBool[] variables;

    public override void Reset() {
      this.keys = new FsmString[1];
      this.variables = new FsmBool[1];
    }

    // Code that runs on entering the state.
    public override void OnEnter() {
      for (int i = 0; i < this.keys.Length; i++) {
        if ( !this.keys[i].IsNone && !this.keys[i].Value.Equals (string.Empty) ) {
          int intValue = variables[i].Value.ToInt();

          // When the key is missing, the default is the variable's current value converted to an
          // int; a variable marked none defaults to 0.
          int outInt = UnityEngine.PlayerPrefs.GetInt (this.keys[i].Value, this.variables[i].IsNone ? 0 : intValue);

          variables[i].Value = outInt.ToBool();
        }
      }

      Finish();
    }
  }
}
