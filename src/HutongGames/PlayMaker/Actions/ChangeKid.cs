/*
 * Asks the given kid creator to switch a kid object to the chosen kid id, then finishes at once
 * whether or not the switch ran.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class ChangeKid : FsmStateAction
	{
		[ObjectType(typeof(_KidCenter.ID))]
		public FsmEnum kidType;

		[RequiredField]
		public FsmGameObject kid;

		[RequiredField]
		public _KidCreator kidCreator;

		public override void OnEnter()
		{
			// Tests the variable wrapper, not kid.Value, so a null game object still reaches
			// ChangeKid.
			if(kid!=null && kidCreator!=null)
			{
				kidCreator.ChangeKid(kid.Value, (_KidCenter.ID)kidType.Value);
			}

			Finish();
		}

		public override void Reset()
		{
			kidType		= null;
			kid			= null;
			kidCreator	= null;
		}
	}
}
