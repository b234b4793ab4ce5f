// Stands in for the Google Mobile Ads API classes the game calls (GoogleMobileAds.Api). There is no ad network:
// every load fails with "No fill", unless a test fills the stand-in with its own call.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        static Reward fill;
        Reward loaded;

        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (instance == null) { Application.quitting -= Forget; Application.quitting += Forget; instance = new RewardBasedVideoAd(); }
                return instance;
            }
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;
#pragma warning disable CS0067 // never raised: no ad here leaves the game
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore CS0067

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = fill;
            if (loaded != null) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        }

        public bool IsLoaded() => loaded != null;

        public void Show()
        {
            var reward = loaded;
            if (reward == null) return;
            loaded = null;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, reward);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        // Test-only, not part of the Google Mobile Ads API: later loads fill and showing grants this reward,
        // until the game ends (Application.quitting).
        public static void FillForTest(Reward reward)
        {
            Application.quitting -= Forget;
            Application.quitting += Forget;
            fill = reward;
        }

        static void Forget()
        {
            instance = null;
            fill = null;
        }
    }

    public class InterstitialAd
    {
        static bool fill;
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => loaded = fill;

        public bool IsLoaded() => loaded;

        public void Show() => loaded = false;

        // Test-only, not part of the Google Mobile Ads API: later loads fill, until the game ends (Application.quitting).
        public static void FillForTest()
        {
            Application.quitting -= Forget;
            Application.quitting += Forget;
            fill = true;
        }

        static void Forget() => fill = false;
    }
}
