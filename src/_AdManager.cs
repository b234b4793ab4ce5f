using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Makes the interstitial ad for this platform's ad unit and asks it to load at start.
/// </summary>
public class _AdManager : MonoBehaviour {
	public string adUnitId_Android	= "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
	public string adUnitId_iOS		= "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";

	public InterstitialAd Interstitial { get; private set; }

	void Start() {
		#if UNITY_ANDROID
		string adUnitId = adUnitId_Android;
		#elif UNITY_IOS
		string adUnitId = adUnitId_iOS;
		#else
		string adUnitId = "unexpected_platform";
		#endif

		Interstitial = new InterstitialAd(adUnitId);
		Interstitial.LoadAd(new AdRequest.Builder().Build());
	}
}
