/*
 * Declares a state action that adds no fields or overrides to FsmStateAction.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SyncMove : FsmStateAction
	{
	}
}
