/*
 * PlayMaker action that writes the prefix, the integer in decimal and the surfix into a string
 * variable, then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{		
	public class IntToString : FsmStateAction {
		// Source integer.
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmInt intVariable;

		// The prefix string.
		public FsmString prefix;

		// The surfix string.
		public FsmString surfix;

		// Target string.
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmString storeString;

		public override void OnEnter() {
			// Example: prefix "Lv ", value 3 and surfix "!" store "Lv 3!".
			storeString.Value = prefix.Value + intVariable.Value.ToString() + surfix.Value;
			Finish();
		}

		public override void Reset() {
			intVariable = null;
			surfix = null;
			prefix = null;
			storeString = null;
		}
	}
}
