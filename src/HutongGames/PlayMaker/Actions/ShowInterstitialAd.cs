/*
 * Shows the interstitial held by the ad manager only if it exists, has loaded and isPlaying is
 * false. It then finishes right away without waiting for the ad to close.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class ShowInterstitialAd : FsmStateAction
	{
		[RequiredField]
		public _AdManager _adManager;

		[RequiredField]
		public FsmBool isPlaying;

		public override void OnEnter()
		{
			GoogleMobileAds.Api.InterstitialAd interstitialAD  = _adManager.Interstitial; 

			if (interstitialAD != null && interstitialAD.IsLoaded() && !isPlaying.Value) {
				interstitialAD.Show();
			}

			Finish();
		}

		public override void Reset()
		{
			_adManager = null;
		}
	}
}
