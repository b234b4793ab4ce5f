#region

using HutongGames.PlayMaker;

#endregion

namespace HutongGames.PlayMaker.Actions {
  /// <summary>
  /// Writes pending PlayerPrefs changes to disk so values set earlier survive the app being killed.
  /// </summary>
  public class PlayerPrefsSave : FsmStateAction {
    // Code that runs on entering the state.
    public override void OnEnter() {
      UnityEngine.PlayerPrefs.Save();

      Finish();
    }
  }
}
