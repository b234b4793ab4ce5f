/*
 * Picks a random id as SoundManagerRandomID does, stores it, plays it and finishes. The chosen id
 * is kept so that leaving the state stops the sound that was started.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class SoundManagerRandomPlay : FsmStateAction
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

		public bool stopWhenExit = true;
		private _SoundManager.ID current;

		public override void OnEnter()
		{
			int left	= (int)((_SoundManager.ID)fromID.Value);
			// From BalloonBurst01 (27) to BalloonHit01 (32), the pick is one of the five burst
			// sounds, 27 to 31.
			int right	= (int)((_SoundManager.ID)toID.Value);

			// For integers, the right bound if exclusive.
			int randomID	 = Random.Range(left, right);
			// Kept in a field because OnExit stops this id, not whatever storeID holds by then.
			this.current	= (_SoundManager.ID)randomID;

			storeID.Value	 = current;
			MonoSingleton<_SoundManager>.Instance.Play(current);

			Finish();
		}

		public override void OnExit()
		{
			if(stopWhenExit)
				MonoSingleton<_SoundManager>.Instance.Stop(current);
		}

		public override void Reset()
		{
			fromID		= null;
			toID		= null;
			storeID		= null;
			stopWhenExit= true;
			current		= _SoundManager.ID.None;
		}
	}
}
