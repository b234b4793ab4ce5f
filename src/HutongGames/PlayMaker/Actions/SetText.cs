/*
 * Copies an FSM string into a UI Text component's text when the state is entered, then finishes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions 
{
	public class SetText : FsmStateAction
	{
		[RequiredField]
		public Text textObject;

		[RequiredField]
		public FsmString text;

		public override void OnEnter ()
		{
			textObject.text = text.Value;

			Finish ();
		}

		public override void Reset ()
		{
			textObject = null;
			text = null;
		}
	}
}
