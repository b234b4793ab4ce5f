/*
 * Exchanges the GameObjects held by two FSM variables through a temporary, then finishes; the
 * objects themselves do not move.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SwapGameObjects : FsmStateAction
	{
		[RequiredField]
		public FsmGameObject A;

		[RequiredField]
		public FsmGameObject B;

		public override void OnEnter()
		{
			var value = A.Value;
			A.Value = B.Value;
			B.Value = value;
			Finish();
		}

		public override void Reset()
		{
			A = null;
			B = null;
		}
	}
}
