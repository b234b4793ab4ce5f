using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Make the kid throw the firecracker by sending PlayMaker message and collect reference of thrown firecracker.
	/// </summary>
	public class KidIgnite : FsmStateAction {
		/// <summary>
		/// Must point to a firecracker with an FSM that handles EVENT_IGNITE.
		/// </summary>
		[RequiredField]
		public FsmGameObject firecracker;
		
		public override void OnEnter(){
			// Sends by name, so renaming the event in the firecracker FSM breaks ignition.
			PlayMakerHelper.SendFsmEventSafely(firecracker.Value, "EVENT_IGNITE");
			Finish();
		}

		public override void Reset(){
			firecracker = null;
		}
	}
}
