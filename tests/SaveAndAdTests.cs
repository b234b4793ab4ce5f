/*
 * Tests for saved player settings and for ads, driven through PlayMaker state machines. Each test
 * builds an FSM whose entry state runs the actions under test, advances the engine with
 * Engine.Frame, and reads the active state name to see which event the actions sent. PlayerPrefs
 * values are checked across Engine.Restart. Ad fills and Unity Ads results are set up through the
 * ForTest hooks before the frames run.
 */
using GoogleMobileAds.Api;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SaveAndAdTests : World
{
    /// <summary>
    /// Returns a fresh event each call, so tests match events by name rather than by reference.
    /// </summary>
    static FsmEvent Ev(string name) { return new FsmEvent(name); }

    /// <summary>An FSM whose first state runs the actions; each event leads to a state of its own name.</summary>
    static Fsm Flow(FsmStateAction[] actions, params string[] events)
    {
        var fsm = new GameObject("fsm").AddComponent<PlayMakerFSM>().Fsm;
        fsm.AddState("Start", actions);
        foreach (var e in events)
        {
            fsm.AddState(e);
            fsm.AddTransition("Start", e, e);
        }
        return fsm;
    }

    [Fact]
    public void SavedBoolsAndScoreSurviveRestartUnsavedOnesDoNot()
    {
        // Music and Sound are written before PlayerPrefsSave and Vibrate after it, so only the
        // first two should outlive Engine.Restart; GetInt returning 1 shows that true is stored as
        // the integer 1.
        RunState(new GameObject("save"),
            new PlayerPrefsSetBool { keys = new FsmString[] { "Music", "Sound" }, values = new FsmBool[] { true, false } },
            new SaveScore { tag = "Best", storeScore = 42 },
            new PlayerPrefsSave(),
            new PlayerPrefsSetBool { keys = new FsmString[] { "Vibrate" }, values = new FsmBool[] { true } });
        Engine.Frame();
        Engine.Restart();

        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        // Each variable starts at the opposite of its expected result, so an assertion passing
        // proves the load wrote it, or left it alone for the absent key.
        FsmBool music = false, sound = true, vibrate = false, never = true;
        FsmInt best = 0, other = 9;
        var fsm = RunState(new GameObject("load"),
            new PlayerPrefsGetBool { keys = new FsmString[] { "Music", "Sound", "Vibrate", "Never" }, variables = new[] { music, sound, vibrate, never } },
            new LoadScore { tag = "Best", score = best },
            new LoadScore { tag = "Other", score = other });
        Engine.Frame();

        Assert.Equal("Done", fsm.ActiveStateName);
        Assert.True(music.Value);
        Assert.False(sound.Value);
        Assert.False(vibrate.Value);   // set after the save: gone with the restart
        Assert.True(never.Value);      // absent: the variable's own value stays
        Assert.Equal(42, best.Value);
        // Other was never saved, yet LoadScore overwrites the starting 9 with 0, unlike
        // PlayerPrefsGetBool, which leaves a missing key's variable untouched.
        Assert.Equal(0, other.Value);
    }

    [Fact]
    public void FilledRewardedAdIsShownAndPaysCoins()
    {
        // The board is built inactive so its references are wired before its components run their
        // activation code on SetActive(true).
        var board = Inactive("coins", typeof(_CoinCenter), typeof(_CoinBoard), typeof(Text), typeof(Animator));
        var ui = board.GetComponent<_CoinBoard>();
        ui.text = board.GetComponent<Text>();
        ui.animator = board.GetComponent<Animator>();
        board.GetComponent<_CoinCenter>().ui = ui;
        board.SetActive(true);

        RewardBasedVideoAd.FillForTest(new Reward { Type = "coins", Amount = 25.5 });
        var amount = new FsmFloat();
        FsmString type = "";
        // The chain is Start to Show on LOADED, then Show to Pay on REWARD; ERROR only ends in its
        // own state, which would fail the Pay assertion.
        var fsm = Flow(new FsmStateAction[] { new RequestRewardedAd { eventLoaded = Ev("LOADED"), ifError = Ev("ERROR") } }, "ERROR");
        fsm.AddState("Show", new ShowRewardedAd { eventReward = Ev("REWARD"), storeRewardedType = type, storeRewardedAmount = amount });
        fsm.AddTransition("Start", "LOADED", "Show");
        fsm.AddState("Pay", new RewardedCoins { rewardedAmount = amount, coinCenter = board.GetComponent<_CoinCenter>() });
        fsm.AddTransition("Show", "REWARD", "Pay");
        Engine.Frame();

        Assert.Equal("Pay", fsm.ActiveStateName);
        Assert.Equal("coins", type.Value);
        Assert.Equal(25.5f, amount.Value);
        // The 25.5 reward shows as "25", so only the whole part reaches the coin text.
        Assert.Equal("25", ui.text.text);
        // Showing the ad uses up the fill, so another show would need a new request.
        Assert.False(RewardBasedVideoAd.Instance.IsLoaded());
    }

    [Fact]
    public void WithoutAdNetworkErrorsAreSentAndNothingShown()
    {
        // No fill is set here, so the request should end in ERROR rather than LOADED.
        var request = Flow(new FsmStateAction[] { new RequestRewardedAd { eventLoaded = Ev("LOADED"), ifError = Ev("ERROR") } }, "LOADED", "ERROR");
        FsmFloat amount = 3;
        var show = Flow(new FsmStateAction[] { new ShowRewardedAd { eventReward = Ev("REWARD"), storeRewardedType = "", storeRewardedAmount = amount } }, "REWARD", "FINISHED");
        var ads = new GameObject("ads").AddComponent<_AdManager>();
        var unity = Flow(new FsmStateAction[] { new UnityAdsInitialize(), new ShowUnityRewardedAd { placementId = "rewardedVideo", eventFinished = Ev("DONE"), eventFailed = Ev("FAILED") } }, "DONE", "FAILED");
        Engine.Frame();
        var interstitial = RunState(ads.gameObject, new ShowInterstitialAd { _adManager = ads, isPlaying = false });
        Engine.Frame();

        Assert.Equal("ERROR", request.ActiveStateName);
        Assert.Equal("FINISHED", show.ActiveStateName);
        // With no ad to show, ShowRewardedAd still finishes but leaves the stored amount at its
        // starting 3.
        Assert.Equal(3, amount.Value);
        Assert.False(ads.Interstitial.IsLoaded());
        Assert.Equal("Done", interstitial.ActiveStateName);
        Assert.Equal("FAILED", unity.ActiveStateName);
        Assert.Contains("Video failed to show", errors);

        // An ad that loads later reaches only the request that is waiting for it.
        request.AddTransition("ERROR", "LOADED", "LOADED");
        // The fill arrives after the first request has already failed. A new request is started,
        // but it has no transitions, so its LOADED leads nowhere. The old request has a LOADED
        // transition from ERROR, yet it must stay in ERROR.
        RewardBasedVideoAd.FillForTest(new Reward());
        Flow(new FsmStateAction[] { new RequestRewardedAd { eventLoaded = Ev("LOADED"), ifError = Ev("ERROR") } });
        Engine.Frame();
        Assert.Equal("ERROR", request.ActiveStateName);
    }

    [Fact]
    public void InterstitialShownOnlyWhenNotPlaying()
    {
        InterstitialAd.FillForTest();
        var ads = new GameObject("ads").AddComponent<_AdManager>();
        // One frame lets _AdManager pick up the fill before any show is tried.
        Engine.Frame();
        RunState(new GameObject("playing"), new ShowInterstitialAd { _adManager = ads, isPlaying = true });
        Engine.Frame();
        // While playing, the interstitial is kept rather than shown.
        Assert.True(ads.Interstitial.IsLoaded());

        RunState(new GameObject("menu"), new ShowInterstitialAd { _adManager = ads, isPlaying = false });
        Engine.Frame();
        Assert.False(ads.Interstitial.IsLoaded());
    }

    [Fact]
    public void UnityAdResultChoosesTheEvent()
    {
        Advertisement.SetSupportedForTest(true);
        foreach (var result in new[] { ShowResult.Finished, ShowResult.Skipped })
        {
            Advertisement.SetResultForTest(result);
            // A new FSM is built for each result so that each run starts from Start.
            var fsm = Flow(new FsmStateAction[] { new UnityAdsInitialize(), new ShowUnityRewardedAd { placementId = "rewardedVideo", eventFinished = Ev("DONE"), eventSkipped = Ev("SKIPPED"), eventFailed = Ev("FAILED") } }, "DONE", "SKIPPED", "FAILED");
            Engine.Frame();
            Assert.Equal(result == ShowResult.Finished ? "DONE" : "SKIPPED", fsm.ActiveStateName);
        }
        // The skipped run logs this warning and no error, so skipping counts as a non-failure
        // without a reward.
        Assert.Contains("Video was skipped - Do NOT reward the player", warnings);
        Assert.Empty(errors);
    }
}
