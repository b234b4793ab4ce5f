/*
 * Shows a Unity Ads placement and turns the result callback into one of three FSM events:
 * finished, skipped or failed. The action never calls Finish, so it stays active until one of
 * those events moves the state on.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.Advertisements;

namespace HutongGames.PlayMaker.Actions
{
	public class ShowUnityRewardedAd : FsmStateAction
	{
		public FsmEvent eventFinished;
		public FsmEvent eventSkipped;
		public FsmEvent eventFailed;

		[RequiredField]
		public FsmString placementId;

		public override void OnEnter()
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;

			Advertisement.Show (placementId.Value, options);
		}

		/// <summary>
		/// Runs once the ad flow ends; any result other than these three sends nothing.
		/// </summary>
		private void HandleShowResult (ShowResult result)
		{
			if (result == ShowResult.Finished)
			{
				Debug.Log ("Video completed - Offer a reward to the player");
				Fsm.Event (eventFinished);
			}
			else if (result == ShowResult.Skipped)
			{
				Debug.LogWarning ("Video was skipped - Do NOT reward the player");
				Fsm.Event (eventSkipped);
			}
			else if (result == ShowResult.Failed)
			{
				Debug.LogError("Video failed to show");
				Fsm.Event (eventFailed);
			}
		}

		public override void Reset()
		{
			eventFinished	= null;
			eventSkipped	= null;
			eventFailed		= null;
			placementId		= null;
		}
	}
}
