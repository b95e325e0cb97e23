// The start: builds the three scenes from the game's own classes, as the engine loads its scene
// files, and keeps the buttons of each scene. Objects are named after the fields that hold them.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared with Commands: Click and State read buttons and popups, and every scene builder fills
/// them through Buttons and Popup.
/// </summary>
public static class Scenes
{
    /// <summary>The popups of the scene, inactive at first.</summary>
    public static readonly List<GameObject> popups = new List<GameObject>();

    /// <summary>The buttons of the scene: each calls the handler it is named after on its target.</summary>
    public static readonly Dictionary<GameObject, GameObject> buttons = new Dictionary<GameObject, GameObject>();

    /// <summary>
    /// Thirteen language handler names, registered as buttons on both the renewal popup and the
    /// language popup.
    /// </summary>
    static readonly string[] languages =
    {
        "Language_ko", "Language_en", "Language_ru", "Language_fr", "Language_de", "Language_es", "Language_pt",
        "Language_it", "Language_th", "Language_id", "Language_vi", "Language_tr", "Language_pl",
    };

    /// <summary>
    /// The numbers are the scene indexes; Program starts scene 0, the splash.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, "0_Splash", Splash);
        Engine.RegisterScene(1, "1_Title", Title);
        Engine.RegisterScene(2, "2_Game", Game);
    }

    static void Splash()
    {
        GameObject root = Root();
        // GM, DataManager, ItemParse, SoundMgr, EftSoundMgr and GPGSMgr are created outside the UI
        // root, while the intro objects hang under it.
        new GameObject("GM").AddComponent<GM>();
        new GameObject("DataManager").AddComponent<DataManager>();
        new GameObject("ItemParse").AddComponent<ItemParse>();

        GameObject sound = new GameObject("SoundMgr");
        AudioSource music = sound.AddComponent<AudioSource>();
        // One chained assignment gives the title music clip to both the AudioSource and
        // SoundMgr._titleBgm.
        sound.AddComponent<SoundMgr>()._titleBgm = music.clip = Clip("title_bgm");
        // The music source plays on awake.
        music.Play();

        GameObject effects = new GameObject("EftSoundMgr");
        effects.AddComponent<AudioSource>();
        EftSoundMgr eft = effects.AddComponent<EftSoundMgr>();
        eft._hitEft = Clip("hit");
        eft._moveEft = Clip("move");

        new GameObject("GPGSMgr").AddComponent<GPGSMgr>();
        Obj("CiTrance", root).AddComponent<CiTrance>();
        GameObject intro = Obj("CiSound", root);
        intro.AddComponent<AudioSource>();
        CiSound ciSound = intro.AddComponent<CiSound>();
        ciSound._catSound = Clip("cat");
        // The intro animation's event, one second in.
        ciSound.Invoke("CiSoundPlay", 1);
    }

    static void Title()
    {
        GameObject root = Root();
        GameObject title = Obj("TitleTrance", root);
        TitleTrance trance = title.AddComponent<TitleTrance>();
        trance._bg1 = Obj("_bg1", root);
        trance._title = Obj("_title", root).AddComponent<UISprite>();
        // The Title button lies under _bg1 and LinkBtn under the root; both send their handler to
        // the TitleTrance object.
        Buttons(trance._bg1, title, "Title");
        Buttons(root, title, "LinkBtn");
    }

    static void Game()
    {
        GameObject root = Root();
        GameObject hud = Obj("Hud", root);

        // Created before the board, so that its Start clears the flags before the board's first tile asks for an animal.
        GameObject background = Obj("BgMove", root, 0, 300);
        BgMove bg = background.AddComponent<BgMove>();
        bg.Stage1Bg = Obj("Stage1Bg", background);
        bg.Stage1_Slow = Obj("Stage1_Slow", bg.Stage1Bg, 0, 42.7f);
        bg.Stage1_Mid = Obj("Stage1_Mid", bg.Stage1Bg, 0, 18.2f);
        bg.Stage1_Fast = Obj("Stage1_Fast", bg.Stage1Bg, 0, -100);
        bg.Stage1_Stop = Obj("Stage1_Stop", bg.Stage1Bg);
        bg.Stage2Bg = Obj("Stage2Bg", background);
        bg.Stage2_Slow = Obj("Stage2_Slow", bg.Stage2Bg, 0, 42.7f);
        bg.Stage2_Mid = Obj("Stage2_Mid", bg.Stage2Bg, 0, 18.2f);
        bg.Stage2_Fast = Obj("Stage2_Fast", bg.Stage2Bg, 0, -100);
        bg.Stage2_Stop = Obj("Stage2_Stop", bg.Stage2Bg);
        bg._adsBallon = Obj("_adsBallon", background);
        // The balloon starts inactive, so its BallonBonusPopOpen button cannot be clicked until
        // something activates it, since Commands.Click only finds buttons active in the hierarchy.
        bg._adsBallon.SetActive(false);
        bg.AnimalPool = Obj("AnimalPool", background);
        bg.animalObj = Prefab("Animal");
        // Commands.State lists the animals by the sprite name of this body1.
        AnimalMgr animal = bg.animalObj.AddComponent<AnimalMgr>();
        bg.animalObj.AddComponent<UIPanel>();
        bg.animalObj.AddComponent<Animator>();
        animal.body1 = Obj("body1", bg.animalObj).AddComponent<UISprite>();
        animal.body2 = Obj("body2", bg.animalObj).AddComponent<UISprite>();

        GameObject board = Obj("NumBlockManeger", root, 0, -200);
        // The tag is how Commands finds the board; the same object carries BlockController and
        // NumberBlockManegement, whose _totalMeter and cellSize Commands reads, and it gets the
        // DragStartPosition message of a swipe.
        board.tag = "NumBlockManeger";
        BlockController bc = board.AddComponent<BlockController>();
        NumberBlockManegement blocks = board.AddComponent<NumberBlockManegement>();
        blocks.blockPool = Obj("BlockPool", board);
        blocks.numBlock = Prefab("NumBlock");
        // The tile prefab, which NumberBlockManegement copies into blockPool for each new tile.
        NumBlock tile = blocks.numBlock.AddComponent<NumBlock>();
        blocks.numBlock.AddComponent<Animator>();
        tile.blockMoveSpeed = 1500;
        tile.body1 = Obj("body1", blocks.numBlock).AddComponent<UISprite>();
        tile.body2 = Obj("body2", blocks.numBlock).AddComponent<UISprite>();
        tile._numObj = Obj("_numObj", blocks.numBlock);
        // The label is named numberText, the name Commands.State filters out of the label list.
        tile.numberText = Label("numberText", tile._numObj);

        GameObject meter = Obj("MeterSlider", root, 0, 560);
        bc._totalMeter = meter.AddComponent<UISlider>();
        bc._totalMeter.thumb = Obj("Thumb", meter, -200, 27).transform;
        TweenScale pulse = meter.AddComponent<TweenScale>();
        pulse.from = new Vector3(1.2f, 1.2f, 1.2f);
        pulse.duration = 0.2f;
        // Disabled, so this pulse does not run until a script enables it; the button panel's slide
        // below is set up the same way.
        pulse.enabled = false;
        meter.AddComponent<SphereCollider>().radius = 80;
        bc._misslePool = Obj("_misslePool", root, 0, 300);
        bc._missle = Prefab("_missle");
        bc._missle.AddComponent<ScoreMissleMgr>();
        bc._missle.AddComponent<SphereCollider>().radius = 20;

        bc.bestScoreText = Label("bestScoreText", hud);
        bc.curScoreText = Label("curScoreText", hud);
        bc._movePan = Obj("_movePan", hud);
        // Each popup starts inactive and is listed in popups, which Commands.State prints while it
        // is active.
        bc.ClearUI = Popup("ClearUI", root);
        bc.OverUI = Popup("OverUI", root);
        bc.gameOverPopScore = Label("gameOverPopScore", bc.OverUI);
        bc._bonusPop = Popup("_bonusPop", root);
        bc.bonusPopScore = Label("bonusPopScore", bc._bonusPop);
        bc._QuitPop = Popup("_QuitPop", root);
        bc._MorePop = Popup("_MorePop", root);
        bc._retryPop = Popup("_retryPop", root);
        bc._NoMorePop = Popup("_NoMorePop", root);
        bc._noadsPop = Popup("_noadsPop", root);
        bc._shadowPan = Popup("_shadowPan", root);
        bc._opotionPop = Popup("_opotionPop", root);
        bc._soundOn = Obj("_soundOn", bc._opotionPop);
        bc._soundOff = Obj("_soundOff", bc._opotionPop);
        bc._numberOn = Obj("_numberOn", bc._opotionPop);
        bc._numberOff = Obj("_numberOff", bc._opotionPop);
        bc._helpPop = Popup("_helpPop", root);
        bc._languagePop = Popup("_languagePop", root);
        // The HUD buttons send their handlers to the board object, where SendMessage reaches every
        // component on it, BlockController and NumberBlockManegement alike.
        Buttons(hud, board, "Pause", "RestartButtonPush1", "OptionPopBtn", "MorePopOpen", "RankingBtn");
        Buttons(bc._movePan, board, "DeleteLowNumBlock", "BlockUpgrade");
        Buttons(bc.OverUI, board, "DoneBtn");
        // RestartButtonPush2 is also on _retryPop; each is a separate object, so Click uses
        // whichever one is active.
        Buttons(bc._bonusPop, board, "RestartButtonPush2", "AdsRestartBtn");
        Buttons(bc._QuitPop, board, "QuitPopClose", "QuitYes");
        Buttons(bc._MorePop, board, "MorePopClose", "HamsterBtn", "ThisCellBtn", "DoodleDogBtn", "DoodleCatBtn", "CatBtn");
        Buttons(bc._retryPop, board, "ReStartCancel", "RestartButtonPush2");
        Buttons(bc._NoMorePop, board, "GameOverDone", "ItemUse");
        Buttons(bc._noadsPop, board, "NoAdsPopClose");
        Buttons(bc._opotionPop, board, "OptionPopClose", "HelpPopOpen", "LanguagePopOpen");
        Buttons(bc._soundOn, board, "SoundOnBtn");
        Buttons(bc._soundOff, board, "SoundOffBtn");
        Buttons(bc._numberOn, board, "NumberOnBtn");
        Buttons(bc._numberOff, board, "NumberOffBtn");
        Buttons(bc._helpPop, board, "HelpPopClose");
        Buttons(bc._languagePop, board, "LanguagePopClose");

        GameObject play = Obj("GamePlayMgr", root);
        GamePlayMgr gpm = play.AddComponent<GamePlayMgr>();
        // The panel starts at y -560, the tween's from position; the tween's to position is 200
        // units lower, at -760.
        gpm._btnPanel = Obj("_btnPanel", hud, 0, -560);
        TweenPosition slide = gpm._btnPanel.AddComponent<TweenPosition>();
        slide.from = new Vector3(0, -560, 0);
        slide.to = new Vector3(0, -760, 0);
        slide.duration = 0.3f;
        slide.enabled = false;
        gpm.item_clear = Label("item_clear", hud);
        gpm.item_upgarde = Label("item_upgarde", hud);
        gpm._pan1 = Obj("_pan1", root);
        gpm._pan2 = Obj("_pan2", root);
        gpm._pan1_bg = Obj("_pan1_bg", root);
        gpm._pan2_bg = Obj("_pan2_bg", root);
        gpm._stage1_bgObj = Obj("_stage1_bgObj", root);
        gpm._stage2_bgObj = Obj("_stage2_bgObj", root);
        gpm._NoadsBtnObj = Obj("_NoadsBtnObj", hud);
        gpm._stageSelectPop = Popup("_stageSelectPop", root);
        gpm._stage1Btn = Obj("_stage1Btn", gpm._stageSelectPop);
        gpm._stage2Btn = Obj("_stage2Btn", gpm._stageSelectPop);
        gpm._stageChangeWarningPop = Popup("_stageChangeWarningPop", root);
        gpm._NoadsPop = Popup("_NoadsPop", root);
        gpm._buySuccesPop = Popup("_buySuccesPop", root);
        gpm._ballonBonusPop = Popup("_ballonBonusPop", root);
        gpm._bonusSuccesPop = Popup("_bonusSuccesPop", root);
        gpm._RenewlPop = Popup("_RenewlPop", root);
        gpm._modePop = Popup("_modePop", root);
        gpm._catBtn = Obj("_catBtn", gpm._modePop);
        gpm._dogBtn = Obj("_dogBtn", gpm._modePop);
        // These buttons send their handlers to the GamePlayMgr object instead of the board.
        Buttons(hud, play, "StageSelectPopOpen", "AnimalChangePopOpen");
        Buttons(gpm._NoadsBtnObj, play, "NoAdsBtn");
        Buttons(bg._adsBallon, play, "BallonBonusPopOpen");
        Buttons(gpm._stageSelectPop, play, "StageSelectPopClose");
        Buttons(gpm._stage1Btn, play, "Stage1_Slelct");
        Buttons(gpm._stage2Btn, play, "Stage2_Slelct");
        Buttons(gpm._stageChangeWarningPop, play, "StageChangeOkBtn");
        Buttons(gpm._NoadsPop, play, "NoadsYesBtn", "NoAdsPopClose");
        Buttons(gpm._ballonBonusPop, play, "BallonAdsView", "BallonPopClose");
        Buttons(gpm._bonusSuccesPop, play, "BallonAdsViewSuccesPopClose");
        Buttons(gpm._RenewlPop, play, "RenewalPopClose");
        Buttons(gpm._RenewlPop, play, languages);
        Buttons(bc._languagePop, play, languages);
        Buttons(gpm._modePop, play, "AnimalChangePopClose");
        Buttons(gpm._catBtn, play, "CatChangeBtn");
        Buttons(gpm._dogBtn, play, "DogChangeBtn");

        Obj("GoogleAds", root).AddComponent<GoogleAds>();
        Obj("GMDBMgr", root).AddComponent<GMDBMgr>();
        BonusMgr bonus = Obj("BonusMgr", root).AddComponent<BonusMgr>();
        bonus._icon = Obj("_icon", gpm._bonusSuccesPop).AddComponent<UISprite>();
        bonus._num = Label("_num", gpm._bonusSuccesPop);
        // The RetryPopMgr label starts with the text "x2"; every other label here starts empty.
        Obj("RetryPopMgr", root).AddComponent<RetryPopMgr>()._ads = Label("_ads", bc._bonusPop, "x2");

        GameObject decorations = Obj("StageObjMgr", root);
        StageObjMgr stageObj = decorations.AddComponent<StageObjMgr>();
        // Ten inactive decorations stored by reflection into the public fields _Obj1 to _Obj10; if
        // one were missing or not public, GetField would give null and SetValue would throw while
        // the scene is built.
        for (int i = 1; i <= 10; i++)
        {
            GameObject obj = Obj("_Obj" + i, decorations);
            obj.SetActive(false);
            typeof(StageObjMgr).GetField("_Obj" + i).SetValue(stageObj, obj);
        }

        GameObject particle = Obj("Particle", Obj("ParticleMgr", root));
        // ParticleMgr goes on the Particle object's parent, the ParticleMgr object made on the
        // line before, while the Particle child gets the particle system and renderer.
        particle.transform.parent.gameObject.AddComponent<ParticleMgr>();
        particle.AddComponent<ParticleSystem>();
        particle.AddComponent<Renderer>();

        GameObject viewport = Obj("ViewportCamera", root);
        viewport.AddComponent<Camera>();
        UIViewport view = viewport.AddComponent<UIViewport>();
        // The viewport corners lie 300 units left of and 500 above the root's centre, and 300
        // units right of and 100 above it.
        view.topLeft = Obj("topLeft", root, -300, 500).transform;
        view.bottomRight = Obj("bottomRight", root, 300, 100).transform;
    }

    // A UI root scaled as NGUI's, with its camera and FadeEffect; FadeEffect comes first, so that
    // its Start clears the fade flags before the scene's scripts ask for a fade.
    static GameObject Root()
    {
        // Clearing here drops the previous scene's objects from both lists before any new one is
        // added.
        popups.Clear();
        buttons.Clear();
        GameObject root = new GameObject("UI Root");
        // The root shrinks so that the screen's height spans two world units: at 1280 pixels high
        // the scale is 2/1280 = 0.0015625, and a child 640 units up sits one world unit above the
        // centre.
        float scale = 2f / Screen.height;
        root.transform.localScale = new Vector3(scale, scale, scale);
        GameObject camera = Obj("Camera", root);
        // The MainCamera tag makes this camera the one Camera.main returns.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        FadeEffect fade = Obj("FadeEffect", root).AddComponent<FadeEffect>();
        fade._fadeoutBlack = Prefab("FadeOutBlack");
        fade._fadeoutWhite = Prefab("FadeOutWhite");
        fade._fadeinBlack = Prefab("FadeInBlack");
        fade._fadeinWhite = Prefab("FadeInWhite");
        fade._uiRoot = root;
        return root;
    }

    static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        // Positions are local to the parent, so (0, 300) under BgMove means 300 units above
        // BgMove, not above the root.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    // A prefab: an inactive object that NGUITools.AddChild copies.
    static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Popup(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        // Because the popup starts inactive, it stays hidden, along with every button under it,
        // until a handler activates it.
        go.SetActive(false);
        popups.Add(go);
        return go;
    }

    static UILabel Label(string name, GameObject parent, string text = "")
    {
        UILabel label = Obj(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static void Buttons(GameObject parent, GameObject target, params string[] names)
    {
        foreach (string name in names)
        {
            // A fresh object per name is the key, so the same name under two parents gives two
            // entries with no clash; the value is the object that receives the message.
            buttons[Obj(name, parent)] = target;
        }
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
