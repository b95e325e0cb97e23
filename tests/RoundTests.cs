/*
 * Plays rounds to their end and checks the end screen, and the Done countdown with its missiles
 * and meter pulse. It also covers the bonus popup and its double reward, the retry popup,
 * interstitials on retries, and the popup shown when no video is ready.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : Play
{
    /// <summary>
    /// A 32 + 32 merge gives a round score of 64 for the tests that need one.
    /// </summary>
    static void ScoreOf64()
    {
        Welcome();
        Arrange(32, 32);
        Run("swipe -100 0");
    }

    [Fact]
    public void PauseEndsTheRoundAndDoneCountsDownWithMissilesIntoTheMeterThenTheBonusPopup()
    {
        ScoreOf64();
        Run("click Pause");
        Assert.True(Shown("OverUI"));
        Assert.Equal("64 m", Get<UILabel>("gameOverPopScore").text);
        Assert.Equal(64, GM.bestScore);
        // Ending the round saves, so the GameData key is in PlayerPrefs.
        Assert.True(PlayerPrefs.HasKey("GameData"));

        Run("click DoneBtn");
        Transform meter = GameObject.Find("MeterSlider").transform;
        bool pulsed = false;
        // Over 45 frames of countdown, the meter must grow past scale 1 at least once, one to four
        // missiles are in flight, and the shown score has dropped below 64 but not to 0.
        for (int i = 0; i < 45; i++)
        {
            Engine.Frame();
            pulsed |= meter.localScale.x > 1;
        }
        Assert.True(pulsed);
        Assert.InRange(GameObject.Find("_misslePool").transform.children.Count, 1, 4);
        Assert.InRange(int.Parse(Get<UILabel>("gameOverPopScore").text.Split(' ')[0]), 1, 63);
        Run("wait 2");
        Assert.False(Shown("OverUI"));
        Assert.True(Shown("_bonusPop"));
        // The value 0.00064 equals 64 divided by 100000.
        Assert.Equal(0.00064f, Get<UISlider>("MeterSlider").value, 6);
    }

    [Fact]
    public void ARoundAt0mCountsDownToTheBonusPopupAndSoDoesItsDoubleReward()
    {
        Welcome();
        // At 0 m the bonus popup is shown right after Done, with no wait.
        Run("click Pause", "click DoneBtn");
        Assert.True(Shown("_bonusPop"));
        Run("click AdsRestartBtn");
        Assert.False(Shown("_bonusPop"));
        Assert.Equal(0, GM.menuChk);
        Assert.Equal(2, GM.BlockNum.Count);
    }

    [Fact]
    public void RetryAsksFirstAndRestartsOnAFreshBoard()
    {
        Welcome();
        Arrange(2, 2);
        Run("swipe -100 0", "click RestartButtonPush1");
        Assert.True(Shown("_retryPop"));
        Assert.True(NumberBlockManegement.isPause);
        Run("click ReStartCancel");
        Assert.False(Shown("_retryPop"));
        Assert.False(NumberBlockManegement.isPause);
        // Cancelling resumes the round and keeps its score of 4.
        Assert.Equal(4, GM.curScore);

        Run("click RestartButtonPush1", "click RestartButtonPush2");
        Assert.Equal(0, GM.curScore);
        Assert.Equal(2, GM.BlockNum.Count);
        Assert.Equal(0, GM.Cat_DB[1].AMOUNT);
        Assert.False(Shown("_retryPop"));
    }

    [Fact]
    public void TheInterstitialShowsFromTheFourthRetryOn()
    {
        Welcome();
        for (int retry = 1; retry <= 5; retry++)
        {
            Run("click RestartButtonPush1", "click RestartButtonPush2");
            // Retries 1 to 3 show no interstitial; from the fourth on each retry shows one, so
            // after retry 5 the count is 2.
            Assert.Equal(retry < 4 ? 0 : retry - 3, Count(Output, "ads: interstitial shown"));
        }
    }

    [Fact]
    public void RetryEndsTheRoundInTheNoMoveStateAndRestartsFromTheBonusPopup()
    {
        Welcome();
        Run("click Pause", "click DoneBtn", "click RestartButtonPush2");
        Assert.False(Shown("_bonusPop"));
        Assert.Equal(0, GM.menuChk);

        // In the no-move state, menu state 5, the first restart click goes straight to the end
        // screen without the retry popup.
        GM.menuChk = 5;
        Run("click RestartButtonPush1");
        Assert.False(Shown("_retryPop"));
        Assert.True(Shown("OverUI"));
    }

    [Fact]
    public void TheDoubleRewardCreditsTheScoreAgainOnceThenStartsAFreshBoard()
    {
        ScoreOf64();
        Run("click Pause", "click DoneBtn", "wait 4");
        Assert.Equal(64, GM.totalScore_s1);
        // The second click does not start a second video, and four seconds later the stage total
        // has doubled from 64 to 128.
        Run("click AdsRestartBtn", "click AdsRestartBtn");
        Assert.Equal(1, Count(Output, "ads: rewarded video shown"));
        Assert.Equal(114 / 255f, Get<UILabel>("_ads").color.r, 3);
        Run("wait 4");
        Assert.Equal(128, GM.totalScore_s1);
        Assert.False(Shown("_bonusPop"));
        Assert.Equal(0, GM.curScore);
        Assert.Equal(2, GM.BlockNum.Count);
    }

    [Fact]
    public void WithNoVideoReadyTheNoAdPopupOpens()
    {
        // No fill is set before the game starts, so no rewarded video is ready when the button is
        // clicked.
        GoogleMobileAds.Api.AdStandIn.noFill = true;
        Welcome();
        Run("click Pause", "click DoneBtn", "wait 1", "click AdsRestartBtn");
        Assert.True(Shown("_noadsPop"));
        Assert.Equal(0, Count(Output, "ads: rewarded video shown"));
        Run("click NoAdsPopClose");
        Assert.False(Shown("_noadsPop"));
        Assert.True(Shown("_bonusPop"));
    }
}
