/*
 * A PlayMaker action with empty enter, exit, reset and update handlers.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class NewBestScore : FsmStateAction
	{
		public NewBestScore()
		{
		}

		public override void OnEnter()
		{
		}

		public override void OnExit()
		{
		}

		public override void Reset()
		{
		}

		public override void OnUpdate()
		{
		}
	}
}
