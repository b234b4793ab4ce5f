/*
 * Takes an object of the chosen type from the _GamePool singleton, parents it under parent or
 * leaves it at the scene root, places it at fusePos in local space, tints its SpriteRenderer if it
 * has one, and stores it in storeFuse.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class NewFuse : FsmStateAction
	{
		[RequiredField]
		[ObjectType(typeof(_GamePool.Type))]
		public FsmEnum type;

		[RequiredField]
		public FsmGameObject parent;

		[RequiredField]
		public FsmVector3 fusePos;

		[RequiredField]
		public FsmGameObject storeFuse;

		public Color color = Color.white;

		public NewFuse()
		{
		}

		public override void OnEnter()
		{
			GameObject fuse = MonoSingleton<_GamePool>.Instance.New((_GamePool.Type)type.Value);
			fuse.transform.parent = (parent.Value != null ? parent.Value.transform : null);
			fuse.transform.localPosition = fusePos.Value;
			SpriteRenderer spriteRenderer = fuse.GetComponent<SpriteRenderer>();
			if (spriteRenderer != null)
			{
				spriteRenderer.color = color;
			}
			storeFuse.Value = fuse;
			base.Finish();
		}

		public override void Reset()
		{
			parent = null;
			fusePos = null;
			storeFuse = null;
		}
	}
}
