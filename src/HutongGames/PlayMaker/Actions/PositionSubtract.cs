/*
 * Stores the world-space vector from the owner GameObject to the target GameObject, computed as
 * target minus owner, in a Vector3 variable, then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class PositionSubtract : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;	
		[RequiredField]
		public FsmGameObject targetObject;
		[RequiredField]
		public FsmVector3 storeResult;
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget (gameObject);
			var target = targetObject.Value;
			// If either object is missing, storeResult keeps its previous value.
			if (go != null && target != null) {
				storeResult.Value = target.transform.position - go.transform.position;
			}

			Finish ();
		}

		public override void Reset ()
		{
			gameObject = null;
			targetObject = null;
			storeResult = null;
		}
	}
}
