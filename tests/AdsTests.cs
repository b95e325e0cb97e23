/*
 * Drives the remove-ads purchase and the ads through player commands and checks the lines written
 * to the captured console: the purchase is declined until StoreController.paying is set, after
 * which ads turn off and the popups close. Banner, interstitial and rewarded-video events fire
 * only while ads are on.
 */
using UnityEngine;
using Xunit;

public class AdsTests : Play
{
    [Fact]
    public void RemoveAdsIsDeclinedUnpaidAndTurnsAdsOffWhenPaid()
    {
        Welcome();
        Run("click NoAdsBtn", "click NoadsYesBtn");
        Assert.Contains("store: purchase of catcash_1 declined: unpaid", Output);
        Assert.False(GM.noAdsChk);
        Run("click NoAdsPopClose");
        Assert.False(Shown("_NoadsPop"));
        // This count is a baseline, so the restart must add exactly one banner destroy to it,
        // whatever happened before.
        int destroyed = Count(Output, "ads: banner destroyed");
        Run("click RestartButtonPush1", "click RestartButtonPush2");
        Assert.Equal(destroyed + 1, Count(Output, "ads: banner destroyed"));

        UnityEngine.Purchasing.StoreController.paying = true;
        Run("click NoAdsBtn", "click NoadsYesBtn");
        Assert.True(GM.noAdsChk);
        Assert.Contains("ads: banner hidden", Output);
        Assert.True(Shown("_buySuccesPop"));
        Run("wait 1.5");
        Assert.False(Shown("_buySuccesPop") || Shown("_NoadsPop") || Shown("NoAdsBtn"));
    }

    [Fact]
    public void BannerInterstitialAndRewardedVideoRunTheirEventsUnlessAdsAreOff()
    {
        Welcome();
        Assert.Equal(1, Count(Output, "ads: banner 320x50 shown at Bottom"));
        int rewarded = 0;
        Get<GoogleAds>("GoogleAds").OnRewardBasedVideoRewarded.listeners += () => rewarded++;
        Run("wait 20.1", "click BallonBonusPopOpen", "click BallonAdsView");
        Assert.Equal(1, rewarded);
        // Each time the flag is set and one frame runs, one interstitial shows, which gives two in
        // all.
        GoogleAds.InterstitialChk = true;
        Engine.Frame();
        GoogleAds.InterstitialChk = true;
        Engine.Frame();
        Assert.Equal(2, Count(Output, "ads: interstitial shown"));

        // With ads off, neither the restart nor the pending interstitial flag adds to the earlier
        // counts of 1 and 2.
        GM.noAdsChk = true;
        GoogleAds.InterstitialChk = true;
        Run("click BallonAdsViewSuccesPopClose", "click RestartButtonPush1", "click RestartButtonPush2");
        Assert.Equal(1, Count(Output, "ads: banner 320x50 shown at Bottom"));
        Assert.Equal(2, Count(Output, "ads: interstitial shown"));
    }
}
