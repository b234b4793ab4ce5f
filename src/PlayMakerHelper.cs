using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Sends FSM events "safely": a null object, a null event or an object without a PlayMakerFSM does
/// nothing.
/// </summary>
public static class PlayMakerHelper {
	public static void SendFsmEventSafely(GameObject o, string eventName) {
		PlayMakerFSM fsm = o != null ? o.GetComponent<PlayMakerFSM>() : null;
		if (fsm != null && eventName != null)
			fsm.SendEvent(eventName);
	}

	public static void SendFsmEventSafely(GameObject o, FsmEvent fsmEvent) {
		PlayMakerFSM fsm = o != null ? o.GetComponent<PlayMakerFSM>() : null;
		if (fsm != null && fsmEvent != null)
			fsm.Fsm.Event(fsmEvent);
	}

	/// <summary>
	/// Sends the event to every PlayMakerFSM on the object.
	/// </summary>
	public static void SendAllFsmEventSafely(GameObject o, FsmEvent fsmEvent) {
		if (o == null || fsmEvent == null)
			return;
		foreach (PlayMakerFSM fsm in o.GetComponents<PlayMakerFSM>())
			fsm.Fsm.Event(fsmEvent);
	}
}
