using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Sends event to targets of _LevelObjects component.
	/// </summary>
	public class SendEventToLevelTargets : FsmStateAction {
		/// <summary>
		/// Reference of _LevelObjects game object.
		/// </summary>
		[RequiredField]
		public FsmOwnerDefault level;

		/// <summary>
		/// event to be send.
		/// </summary>
		[RequiredField]
		public FsmEvent sendEvent;
		
		public override void OnEnter() {
			GameObject go = Fsm.GetOwnerDefaultTarget(level);
			if(go != null){
				_LevelObjects levelOb = go.GetComponent<_LevelObjects>();
				if(levelOb != null){
					List<GameObject> targets = levelOb.targets;
					// Removing a target while this loop runs would throw during enumeration.
					foreach(var item in targets){
						// Every FSM on each target gets the event.
						PlayMakerHelper.SendAllFsmEventSafely(item, sendEvent);
					}
				}
			}
			Finish();
		}
		
		public override void Reset() {
			level = null;
			sendEvent = null;
		}
	}
}
