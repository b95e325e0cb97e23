/*
 * Exercises the menus, popups and options through clicks, taps, escapes and waits, and checks what
 * is shown by name along with the GM statics. Covers items, the sound and number options, which
 * popups may open while another is open, the welcome popup, the stage unlock, the ad balloon, the
 * animal change, quitting, ranking and effects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void TheCleanerRemoves2And4TilesAndTheUpgradeDoublesATappedTile()
    {
        Welcome();
        // The cleaner removes the 2s and 4s and leaves only the 8, and its counter drops from the
        // 10 granted by the welcome popup to 9.
        Arrange(2, 4, 8, 0,
                4, 0, 0, 2);
        Run("click DeleteLowNumBlock");
        Assert.Equal(new[] { 8 }, Cells().Where(c => c != 0));
        Assert.Equal("X 9", Get<UILabel>("item_clear").text);

        Run("click BlockUpgrade");
        Assert.False(Shown("_movePan"));
        // Row 0, column 2 holds the 8, so the tap doubles it to 16; half a second later the panel
        // is back at -560 in menu state 0.
        Run("tap 0 2", "wait 0.5");
        Assert.Equal(16, Cells()[2]);
        Assert.Equal("cat4", TileAt(0, 2).body1.spriteName);
        Assert.InRange(GM.Cat_DB[3].AMOUNT, 1, 2);
        Assert.Equal("X 9", Get<UILabel>("item_upgarde").text);
        Assert.True(Shown("_movePan"));
        Assert.Equal(-560, GameObject.Find("_btnPanel").transform.localPosition.y, 3);
        Assert.Equal(0, GM.menuChk);
    }

    [Fact]
    public void OptionsTurnTheSoundAndTheTileNumbersOffAndOn()
    {
        Welcome();
        AudioSource music = Get<AudioSource>("SoundMgr");
        Assert.True(music.isPlaying);
        // These clicks turn off the music, the move sound and the tile numbers, and the numbers
        // stay hidden on tiles made afterwards.
        Run("click OptionPopBtn", "click SoundOnBtn", "click NumberOnBtn", "click OptionPopClose");
        Assert.False(music.isPlaying);
        Assert.All(GM.BlockNum, b => Assert.False(b.GetComponent<NumBlock>()._numObj.activeSelf));
        Arrange(2, 2);
        Run("swipe -100 0");
        Assert.DoesNotContain("sound: move", Output);
        Assert.All(GM.BlockNum, b => Assert.False(b.GetComponent<NumBlock>()._numObj.activeSelf));

        Run("click OptionPopBtn", "click SoundOffBtn", "click NumberOffBtn", "click OptionPopClose");
        Assert.True(music.isPlaying);
        Assert.All(GM.BlockNum, b => Assert.True(b.GetComponent<NumBlock>()._numObj.activeSelf));
    }

    [Fact]
    public void PopupsThatNeedMenuState0RefuseWhileAnotherIsOpenAndHelpAndLanguageOpenFromOptionsOnly()
    {
        Welcome();
        GameObject board = GameObject.FindGameObjectWithTag("NumBlockManeger");
        // Sent straight to the board with no options popup open, help and language do not open.
        board.SendMessage("HelpPopOpen");
        board.SendMessage("LanguagePopOpen");
        Assert.False(Shown("_helpPop") || Shown("_languagePop"));

        // While options are open, stage select, animal change and escape are all refused.
        Run("click OptionPopBtn", "click StageSelectPopOpen", "click AnimalChangePopOpen", "escape");
        Assert.False(Shown("_stageSelectPop") || Shown("_modePop") || Shown("_QuitPop"));
        Run("click HelpPopOpen");
        Assert.True(Shown("_helpPop"));
        Run("click HelpPopClose", "click LanguagePopOpen", "click Language_fr");
        Assert.Equal("Values_fr", Localization.language);
        Run("click LanguagePopClose", "click OptionPopClose");
        Assert.Equal(0, GM.menuChk);

        GameObject.Find("GamePlayMgr").SendMessage("Language_de");
        Assert.Equal("Values_fr", Localization.language);
    }

    [Fact]
    public void TheWelcomePopupPausesTheBoardSetsTheLanguageAndGrantsItemsOnce()
    {
        // The welcome popup is still open and the board is paused, so both swipes leave it
        // unchanged.
        ToGame();
        Assert.True(Shown("_RenewlPop"));
        int[] before = Cells();
        Run("swipe -100 0", "swipe 100 0");
        Assert.Equal(before, Cells());
        Run("click Language_ko");
        Assert.Equal("Values_ko", Localization.language);
        Run("click RenewalPopClose");
        // Closing the welcome popup grants ten of each item, and after a restart it does not
        // appear again.
        Assert.Equal(10, GM.item_Cleaner);
        Assert.Equal(10, GM.item_Upgrade);
        Run("click RestartButtonPush1", "click RestartButtonPush2");
        Assert.False(Shown("_RenewlPop"));
    }

    [Fact]
    public void StageTwoOpensFrom100000OnStageOneAndReloadsOnAWipedBoard()
    {
        // The setup runs on the title screen, before play starts; a stage 1 total of 100000
        // unlocks stage 2, which loads on a board of two tiles.
        ToGame(() => { GM.renewalPopChk = true; GM.totalScore_s1 = 100000; GM.totalScore_s2 = 40000; });
        Run("click StageSelectPopOpen", "click Stage2_Slelct", "click StageChangeOkBtn");
        Assert.Equal(2, GM.stageChkNum);
        Assert.Equal(2, GM.BlockNum.Count);
        Assert.True(Shown("_pan2") && Shown("Stage2Bg") && Shown("_stage2_bgObj"));
        Assert.False(Shown("_pan1") || Shown("Stage1Bg"));
        // The stage 2 total of 40000 reads as 0.2 on the meter, with _Obj2 shown but not _Obj3.
        Assert.Equal(0.2f, Get<UISlider>("MeterSlider").value, 5);
        Assert.True(Shown("_Obj2"));
        Assert.False(Shown("_Obj3"));
        Run("click StageSelectPopOpen");
        Assert.True(Shown("Stage1_Slelct"));
        Assert.False(Shown("Stage2_Slelct"));
    }

    [Fact]
    public void StageTwoStaysLockedAt99999AndDecorationsFollowTheTotal()
    {
        ToGame(() => { GM.renewalPopChk = true; GM.totalScore_s1 = 99999; });
        // At 99999, one short of the unlock, _Obj9 shows but not _Obj10, and neither stage button
        // is offered.
        Assert.True(Shown("_Obj9"));
        Assert.False(Shown("_Obj10"));
        Run("click StageSelectPopOpen");
        Assert.False(Shown("Stage2_Slelct") || Shown("Stage1_Slelct"));
        Run("click StageSelectPopClose");
        Assert.Equal(0, GM.menuChk);
    }

    [Fact]
    public void TheBalloonShowsAfter20SecondsAndItsVideoGrantsAnItem()
    {
        Welcome();
        // The balloon is not shown after 19.6 seconds of waiting but can be clicked 0.3 seconds
        // later; the click hides it and opens its popup.
        Run("wait 19.6");
        Assert.False(Shown("_adsBallon"));
        Run("wait 0.3", "click BallonBonusPopOpen");
        Assert.False(Shown("_adsBallon"));
        Assert.True(Shown("_ballonBonusPop"));
        Run("click BallonAdsView");
        Assert.True(Shown("_bonusSuccesPop"));
        // Both counters start at 10, so a sum of 21 or 22 means the video granted one or two
        // items.
        Assert.InRange(GM.item_Cleaner + GM.item_Upgrade, 21, 22);
        Run("click BallonAdsViewSuccesPopClose");
        Assert.False(Shown("_bonusSuccesPop"));
        Assert.False(NumberBlockManegement.isPause);
    }

    [Fact]
    public void TheBalloonHidesAfter60Seconds()
    {
        Welcome();
        Run("wait 20.2");
        Assert.True(Shown("_adsBallon"));
        Run("wait 60");
        Assert.False(Shown("_adsBallon"));
    }

    [Fact]
    public void TheAnimalChangeVideoReloadsWithTheOtherAnimals()
    {
        Welcome();
        Run("click AnimalChangePopOpen", "click DogChangeBtn");
        // The change sets the flag, gives every tile a dog sprite, and afterwards the popup offers
        // only the cat button.
        Assert.Equal(1, GM.AnimalChangeChk);
        Assert.All(GM.BlockNum, b => Assert.Equal("dog1", b.GetComponent<NumBlock>().body1.spriteName));
        Assert.InRange(GM.Cat_DB[14].AMOUNT, 1, 2);
        Run("click AnimalChangePopOpen");
        Assert.True(Shown("CatChangeBtn"));
        Assert.False(Shown("DogChangeBtn"));
    }

    [Fact]
    public void EscapeOpensTheQuitPopupAndQuitSavesOnTheWayOut()
    {
        Welcome();
        Run("click MorePopOpen", "click HamsterBtn", "click MorePopClose", "escape");
        // The store link appears in the log; escape then opens the quit popup, and after it is
        // closed a second escape reopens it.
        Assert.Contains("open URL: market://", Output);
        Assert.True(Shown("_QuitPop"));
        Run("click QuitPopClose", "escape");
        // The value is set just before quitting; Fresh and Start act as a new process over the
        // same preferences folder, so reading 33 back shows that quitting saved it.
        GM.item_Cleaner = 33;
        Run("click QuitYes");
        Assert.True(Engine.quit);

        Fresh();
        Start();
        Assert.Equal(33, GM.item_Cleaner);
    }

    [Fact]
    public void RankingReportsTheBestScoreAndShowsTheLeaderboard()
    {
        Welcome();
        Arrange(4, 4);
        Run("swipe -100 0", "click Pause", "click RankingBtn");
        // The merge 4 + 4 = 8 is the best score reported to the leaderboard.
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: local player 8", Output);
    }

    [Fact]
    public void EffectsServeOneFadePerFrameSortParticlesAndFitTheViewport()
    {
        Welcome();
        // Both black fades are requested in one frame: the fade-out shows on the first frame and
        // the fade-in on the next.
        FadeEffect.fadeOut_black = true;
        FadeEffect.fadeIn_black = true;
        Engine.Frame();
        Assert.True(Shown("FadeOutBlack") && !Shown("FadeInBlack"));
        Engine.Frame();
        Assert.True(Shown("FadeInBlack") && !Shown("FadeOutBlack"));
        FadeEffect.fadeOut_white = true;
        Engine.Frame();
        FadeEffect.fadeIn_white = true;
        Run("wait 1.1");
        Assert.True(Shown("FadeInWhite") && !Shown("FadeOutWhite"));

        Assert.Equal(3100, Get<Renderer>("Particle").sortingOrder);
        Camera view = Get<Camera>("ViewportCamera");
        // With the fixed 720 by 1280 screen, the rect is checked as pixel amounts divided by the
        // screen's width or height.
        Assert.Equal(60 / 720f, view.rect.x, 4);
        Assert.Equal(740 / 1280f, view.rect.y, 4);
        Assert.Equal(400 / 1280f, view.rect.height, 4);
        Assert.Equal(400 / 1280f, view.orthographicSize, 4);
    }
}
