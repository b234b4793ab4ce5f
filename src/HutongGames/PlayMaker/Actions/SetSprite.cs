/*
 * Assigns a fixed Sprite to the owner's SpriteRenderer on entry, then finishes. A null sprite
 * clears the renderer's sprite.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SetSprite : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(SpriteRenderer))]
		public FsmOwnerDefault gameObject;

		public Sprite sprite;

		public override void OnEnter()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			if(go != null)
			{
				SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
				if(sr != null)
				{
					sr.sprite = sprite;
				}
			}

			Finish();
		}

		public override void Reset()
		{
			// Only the sprite is cleared here; the target field keeps its value.
			sprite = null;
		}
	}
}
