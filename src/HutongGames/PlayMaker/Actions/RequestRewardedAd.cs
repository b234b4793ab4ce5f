using UnityEngine;
using HutongGames.PlayMaker;
using GoogleMobileAds.Api;

namespace HutongGames.PlayMaker.Actions
{
	public class RequestRewardedAd : FsmStateAction
	{
		[RequiredField]
		public FsmEvent eventLoaded;

		[RequiredField]
		public FsmEvent ifError;

		public string adUnitId_Android	= "YOUR_ANDROID_REWARDED_AD_UNIT_ID";
		public string adUnitId_iOS		= "YOUR_IOS_REWARDED_AD_UNIT_ID";

		public override void OnEnter()
		{
			RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

			// Called when an ad request has successfully loaded.
			rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
			// Called when an ad request failed to load.
			rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
				
			RequestRewardedVideo(rewardBasedVideo);
		}

		public override void OnExit()
		{
			RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

			rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
			rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
		}
		
		public override void Reset()
		{
			eventLoaded = null;
			ifError     = null;
		}

		private void RequestRewardedVideo(RewardBasedVideoAd rewardBasedVideo)
		{
			#if UNITY_ANDROID
			string rewardedUnitId = adUnitId_Android;
			#elif UNITY_IOS
			string rewardedUnitId = adUnitId_iOS;
			#else
			string rewardedUnitId = "unexpected_platform";
			#endif

			Debug.Log ("rewardedUnitId: "+rewardedUnitId);

			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the rewarded video ad with the request.
			rewardBasedVideo.LoadAd(request, rewardedUnitId);
		}

		//================================================================
		public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
		{
			Debug.Log ("HandleRewardBasedVideoLoaded event received");
			Fsm.Event (eventLoaded);
		}
		//================================================================
		public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			Debug.Log ("HandleRewardBasedVideoFailedToLoad event received with message: " + 
				args.Message);
			Fsm.Event (ifError);
		}
	}

}
