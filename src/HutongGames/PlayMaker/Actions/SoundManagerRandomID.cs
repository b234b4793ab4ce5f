/*
 * Picks a random sound id between two enum bounds, stores it and finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SoundManagerRandomID : FsmStateAction
	{
		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum fromID;

		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum toID;

		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum storeID;

		public override void OnEnter()
		{
			// Bounds are compared as enum integers in declaration order. From Explosion01 (10) to
			// BigExplosion01 (15) yields Explosion01 through Explosion05, and equal bounds return
			// that id.
			int left	= (int)((_SoundManager.ID)fromID.Value);
			int right	= (int)((_SoundManager.ID)toID.Value);

			// For integers, the right bound if exclusive.
			int randomID = Random.Range(left, right);
			storeID.Value	 = (_SoundManager.ID)randomID;

			Finish();
		}

		public override void Reset()
		{
			fromID				= null;
			toID				= null;
			storeID				= null;
		}
	}
}
