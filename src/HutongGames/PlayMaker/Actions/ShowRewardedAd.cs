/*
 * Shows a loaded rewarded video and keeps the state active while the ad runs. The action finishes
 * when the ad closes or pays a reward. On a reward it first stores the reward type and amount in
 * FSM variables and sends the reward event. If no ad is loaded it finishes at once without
 * subscribing. Leaving the state removes all five handlers from the shared singleton.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using GoogleMobileAds.Api;

namespace HutongGames.PlayMaker.Actions
{
	public class ShowRewardedAd : FsmStateAction
	{

		[RequiredField]
		public FsmEvent eventReward;

		[RequiredField]
		public FsmString storeRewardedType;

		[RequiredField]
		public FsmFloat storeRewardedAmount;

		public override void OnEnter()
		{
			RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

			// Handlers are added only here, so they are attached only while an ad is being shown.
			if (rewardBasedVideo.IsLoaded())
			{
				rewardBasedVideo.OnAdOpening 			+= HandleRewardBasedVideoOpened;
				rewardBasedVideo.OnAdStarted 			+= HandleRewardBasedVideoStarted;
				rewardBasedVideo.OnAdRewarded 			+= HandleRewardBasedVideoRewarded;
				rewardBasedVideo.OnAdClosed 			+= HandleRewardBasedVideoClosed;
				rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

				rewardBasedVideo.Show();
			}
			else
			{
				Finish();
			}
		}

		public override void OnExit()
		{
			// Removing a handler that was never added does nothing for C# events, so this also
			// covers the not-loaded case.
			RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

			rewardBasedVideo.OnAdOpening 			-= HandleRewardBasedVideoOpened;
			rewardBasedVideo.OnAdStarted 			-= HandleRewardBasedVideoStarted;
			rewardBasedVideo.OnAdRewarded 			-= HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed 			-= HandleRewardBasedVideoClosed;
			rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
		}
		//----------------------------------------------------------------
		public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
		{
			Debug.Log("HandleRewardBasedVideoOpened event received");
		}
		//----------------------------------------------------------------
		public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
		{
			Debug.Log("HandleRewardBasedVideoStarted event received");
		}
		//----------------------------------------------------------------
		public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
		{
			// Closing without a reward just finishes and sends no event.
			Debug.Log("HandleRewardBasedVideoClosed event received");
			Finish();
		}
		//----------------------------------------------------------------
		public void HandleRewardBasedVideoRewarded(object sender, Reward args)
		{
			string type = args.Type;
			double amount = args.Amount;
			Debug.Log("HandleRewardBasedVideoRewarded event received for " 
				        + amount.ToString() + " " + type);

			// Stored before the event is sent so the next state can read them; the double amount
			// is narrowed to float.
			storeRewardedType.Value 	= type;
			storeRewardedAmount.Value 	= (float)amount;

			Fsm.Event (eventReward);

			Finish();
		}
		//----------------------------------------------------------------
		public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
		{
			Debug.Log("HandleRewardBasedVideoLeftApplication event received");
		}
	}
}
