/*
 * Sets the color of the owner's SpriteRenderer to an FSM color on entry, then finishes, skipping a
 * missing object or renderer. Reset restores the default of white.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SetSpriteRendererColor : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(SpriteRenderer))]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		public FsmColor color = Color.white;
		
		public override void OnEnter()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			if(go != null)
			{
				SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
				if(sr != null)
				{
					sr.color = color.Value;
				}
			}
			
			Finish();
		}
		
		public override void Reset()
		{
			color = Color.white;
		}
	}
}
