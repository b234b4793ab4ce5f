/*
 * PlayMaker action whose enter, exit, reset and update callbacks all do nothing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class InitKidSelBtn : FsmStateAction {
		public override void OnEnter(){
		}

		public override void OnExit(){
		}

		public override void Reset(){
		}

		public override void OnUpdate(){
		}
	}
}
