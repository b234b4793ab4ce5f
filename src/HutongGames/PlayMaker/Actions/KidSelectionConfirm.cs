/*
 * Confirms the kid selected in a selectable group: a paid kid is saved and the dismiss event sent,
 * otherwise its purchase is started.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{	
	public class KidSelectionConfirm : FsmStateAction {
		[RequiredField]
		public FsmGameObject kidGroup;

		[RequiredField]
		public FsmEvent dismiss;

		public override void OnEnter(){
			GameObject selected = CurrentSelected();
			if(selected != null){
				_KidPrice price = selected.GetComponent<_KidPrice>();
				if(price != null){
					if(price.Payed){
						// Stores the kid enum as its integer value under the "SELECTED" key.
						PlayerPrefs.SetInt("SELECTED", (int)price.kid);
						Fsm.Event(dismiss);
					}else{
						price.Purchase();
					}
				}
			}
			// Finish runs whether or not anything was selected, paid or bought.
			Finish();
		}
		
		public override void Reset(){
			kidGroup = null;
		}

		/// <summary>
		/// Returns null when the group object or its ISelectableGroup component is missing.
		/// </summary>
		GameObject CurrentSelected(){
			GameObject selected = null;
			GameObject group = kidGroup.Value;
			if(group != null){
				ISelectableGroup selectableGroup = group.GetComponent<ISelectableGroup>();
				if(selectableGroup != null){
					selected = selectableGroup.CurrentSelection;
				}
			}
			return selected;
		}
	}
}
