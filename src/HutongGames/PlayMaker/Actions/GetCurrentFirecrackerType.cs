using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Get current _FirecrackerType of a _DisplayGroup
	/// </summary>
	public class GetCurrentFirecrackerType : FsmStateAction {
		/// <summary>
		/// Input : Reference to _DisplayGroup GameObject.
		/// </summary>
		[RequiredField]
		public FsmGameObject	displayGroup;

		/// <summary>
		/// Output : Current _FirecrackerType
		/// </summary>
		[RequiredField]
		[ObjectType(typeof(_FirecrackerCreator.Type))]
		public FsmEnum			storeType;

		/// <summary>
		/// Event send when the FSM event get triggered
		/// </summary>
		public override void OnEnter(){
			// A missing object or component leaves storeType untouched, so the variable keeps
			// whatever it held before.
			GameObject go = displayGroup.Value;
			if(go != null){
				_DisplayGroup dg = go.GetComponent<_DisplayGroup>();
				if(dg != null){
					storeType.Value = dg.CurrentType();
				}
			}
			// Finishes on the same frame whatever the outcome, so the state never waits here.
			Finish();
		}

		/// <summary>
		/// Reset all parameters to default
		/// </summary>
		public override void Reset(){
			displayGroup = null;
			storeType = null;
		}
	}
}
