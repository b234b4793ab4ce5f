using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Sends PlayMaker event to items of _LevelObjects.
	/// </summary>
	public class SendEventToLevelItems : FsmStateAction {
		/// <summary>
		/// Reference of the _LevelObjects game object.
		/// </summary>
		[RequiredField]
		public FsmOwnerDefault level;

		/// <summary>
		/// The event.
		/// </summary>
		[RequiredField]
		public FsmEvent sendEvent;
		
		public override void OnEnter() {
			GameObject go = Fsm.GetOwnerDefaultTarget(level);
			if(go != null){
				_LevelObjects levelOb = go.GetComponent<_LevelObjects>();
				if(levelOb != null){
					List<GameObject> items = levelOb.items;
					// Changing items while this loop runs would throw during enumeration.
					foreach(var item in items){
						// The event goes to every FSM on each item.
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
