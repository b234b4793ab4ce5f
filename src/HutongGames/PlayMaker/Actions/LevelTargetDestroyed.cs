/*
 * Removes a destroyed target from the owner's _LevelObjects target list and sends the win event
 * once that list is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Target destroyed in current level. Send event when all targets were destroyed.
	/// </summary>
	public class LevelTargetDestroyed : FsmStateAction {		
		[RequiredField]
		public FsmOwnerDefault level;

		[RequiredField]
		public FsmGameObject target;
		
		[RequiredField]
		public FsmEvent eventWin;
		
		public override void OnEnter() {
			GameObject go = Fsm.GetOwnerDefaultTarget(level);
			if(go != null){
				_LevelObjects levelObjects = go.GetComponent<_LevelObjects>();
				if(levelObjects != null){
					List<GameObject> targets = levelObjects.targets;
					// Remove drops only the first matching entry and does nothing when the target
					// is not in the list.
					targets.Remove(target.Value);
					// A list that was already empty still passes this test, so a repeated call
					// sends the win event again.
					if(targets.Count <= 0){
						Fsm.Event(eventWin);
					}
				}
			}
			Finish();
		}
		
		public override void Reset() {
			level = null;
			target = null;
			eventWin = null;
		}
	}
}
