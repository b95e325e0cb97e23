/*
 * Tests the game's startup path: splash timing, the title screen, language choice, the item table,
 * save and reload, and repair of loaded data. Each test drives the Play base harness through Start
 * and scripted Run commands, then checks static game state in GM, Engine, Localization and
 * ItemManager.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void SplashPlaysTheIntroFadesOutAndLoadsTheTitle()
    {
        Start();
        Run("wait 1.1");
        Assert.Contains("sound: play cat", Output);
        // Wait times add up, so the fade is still hidden at 3.3 seconds, shown by 3.7, and the
        // title scene is loaded by 5.1.
        Run("wait 2.2");
        Assert.False(Shown("FadeOutWhite"));
        Run("wait 0.4");
        Assert.True(Shown("FadeOutWhite"));
        Assert.Equal("0_Splash", Engine.sceneName);
        Run("wait 1.4");
        Assert.Equal("1_Title", Engine.sceneName);
    }

    [Fact]
    public void TitleLoadsThePlayScreenTwoSecondsAfterTheTapAndOpensTheStoreLink()
    {
        Start();
        Run("wait 5", "click LinkBtn");
        Assert.Contains("open URL: market://details?id=com.example.game", Output);
        // The play screen must not load 1.8 seconds after the tap but must have loaded by 2.0
        // seconds.
        Run("click Title", "wait 1.8");
        Assert.Equal("1_Title", Engine.sceneName);
        Run("wait 0.2");
        Assert.Equal("2_Game", Engine.sceneName);
    }

    [Fact]
    public void StartUpTakesTheSystemLanguageAndSignsIn()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // The culture is swapped only around Start and restored in finally, so the Korean setting
        // cannot leak into other tests.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
        try
        {
            Start();
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
        Assert.Equal("Values_ko", Localization.language);
        Assert.Equal(1, GM.languageNum);
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void ItemTableIsReadFromTheAppPackage()
    {
        Start();
        Engine.Frame();
        // Indices 0 to 27 are valid, so 28 returns null; item 14 exists but has no food entry.
        Assert.Equal(28, ItemManager.INSTANCE.GetItemsCount());
        Assert.Equal("dog1", ItemManager.INSTANCE.GetItem(14).ICON);
        Assert.Null(ItemManager.INSTANCE.GetFoodItem(14));
        Assert.Null(ItemManager.INSTANCE.GetItem(28));
        // Same checks identity, so GM.Cat_DB must be the manager's list itself, not a copy.
        Assert.Same(ItemManager.INSTANCE.GetAllItems(), GM.Cat_DB);
        Assert.Equal(16384, GM.Cat_DB[27].NUMBER);
    }

    [Fact]
    public void ASecondRunGetsTheSavedGameBack()
    {
        Welcome();
        Arrange(8, 8);
        // The two 8 tiles merge on the left swipe, giving the 16 that the second run reports as
        // best and total score.
        Run("swipe -100 0", "click OptionPopBtn", "click SoundOnBtn", "click NumberOnBtn", "click OptionPopClose", "click Pause");
        GM.dogChangeChk = true;
        Run("quit");
        Assert.True(PlayerPrefs.HasKey("MemStrGDB"));

        Fresh();
        Start();
        Assert.Equal(16, GM.bestScore);
        Assert.Equal(16, GM.totalScore_s1);
        Assert.Equal(10, GM.item_Cleaner);
        Assert.Equal(10, GM.item_Upgrade);
        Assert.False(GM.soundOnChk);
        Assert.False(GM.numberOnChk);
        Assert.True(GM.renewalPopChk);
        Assert.True(GM.dogChangeChk);
        Assert.Equal("Values_en", Localization.language);
    }

    [Fact]
    public void LoadingMendsAStageOf0AndAnUnknownAnimalModeAndRefusesForeignTypes()
    {
        var ms = new MemoryStream();
        // Stage 0 and animal mode 5 are values that loading must mend to 1 and 0, while language
        // number 5 must select Values_de.
        new BinaryFormatter().Serialize(ms, new SaveInfo { save_stageChkNum = 0, save_animalmode = 5, save_bestScore = 9, save_languageNun = 5 });
        PlayerPrefs.SetString("GameData", Convert.ToBase64String(ms.ToArray()));
        PlayerPrefs.Save();
        // These are set to values other than the expected results, so the assertions can only pass
        // if loading overwrote them.
        GM.stageChkNum = 2;
        GM.AnimalChangeChk = 1;

        Start();
        Assert.Equal(1, GM.stageChkNum);
        Assert.Equal(0, GM.AnimalChangeChk);
        Assert.Equal(9, GM.bestScore);
        Assert.Equal("Values_de", Localization.language);

        var binder = new SaveDataBinder();
        Assert.Equal(typeof(SaveInfo), binder.BindToType(typeof(SaveInfo).Assembly.FullName, "SaveInfo"));
        // Only SaveInfo binds; any other type, including a generic list wrapping an allowed system
        // type, throws.
        Assert.Throws<SerializationException>(() => binder.BindToType(typeof(Version).Assembly.FullName, "System.Version"));
        Assert.Throws<SerializationException>(() => binder.BindToType(typeof(Version).Assembly.FullName, "System.Collections.Generic.List`1[[System.Version, mscorlib]]"));
    }
}
