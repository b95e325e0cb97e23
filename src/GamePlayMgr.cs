/*
 * Drives the game scene's menus and popups. On start it picks the board, background and buttons
 * that match GM.stageChkNum and GM.AnimalChangeChk. Each frame it turns static flags, set by other
 * scripts such as the GoogleAds reward handler, into popup changes. Button handlers pair
 * GM.menuChk with NumberBlockManegement.isPause, so the openers that test for menuChk 0 refuse
 * while another menu holds it. Stage and animal changes both clear the current score, GM.BlockNum
 * and every Cat_DB AMOUNT, request a save and reload the "2_Game" scene; animal changes first need
 * a rewarded video to pay out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GamePlayMgr : MonoBehaviour {
    public GameObject _btnPanel;   
    public GameObject _stageSelectPop;
    public GameObject _stageChangeWarningPop;
    public GameObject _pan1;
    public GameObject _pan2;
    public GameObject _pan1_bg;
    public GameObject _pan2_bg;
    public GameObject _stage1Btn;
    public GameObject _stage2Btn;

    public GameObject _stage1_bgObj;
    public GameObject _stage2_bgObj;

    public GameObject _NoadsPop;
    public GameObject _NoadsBtnObj;
    public GameObject _buySuccesPop;
    public GameObject _ballonBonusPop;
    public GameObject _bonusSuccesPop;
    public GameObject _RenewlPop;
    public UILabel item_clear;
    public UILabel item_upgarde;
    public GameObject _modePop;
    public GameObject _catBtn;
    public GameObject _dogBtn;
    /// <summary>
    /// Static flags like this one are read and cleared in Update, so a script that sets one sees
    /// the effect on the next frame.
    /// </summary>
    public static bool buySuccesChk = false;
    /// <summary>
    /// 0 means no pending choice; 1 or 2 is the stage picked in the select popup, held until the
    /// warning popup's OK button.
    /// </summary>
    int stageChangeNum = 0;
    public static bool bonusAdsViewChk = false;
    public static bool bonusAdspopChk = false;
    public static bool modeChangeChk = false;
    /// <summary>
    /// 1 means cat and 2 means dog, 0 means none. It is kept while the rewarded video plays, so
    /// Update knows which reward to apply.
    /// </summary>
    int animalNum = 0;
    public static bool buyChk = false;
    public static bool upgradeChk = false;
    /// <summary>
    /// The static flags are reset here because static fields keep their values when LoadScene
    /// reloads the scene.
    /// </summary>
    void Start () {
        animalNum = 0;
        modeChangeChk = false;
        upgradeChk = false;
        bonusAdspopChk = false;
        stageChangeNum = 0;
        bonusAdsViewChk = false;
        //스테이지 초기 셋팅
        if (GM.AnimalChangeChk == 0)
        {
            _catBtn.SetActive(false);
            _dogBtn.SetActive(true);
        }
        else if (GM.AnimalChangeChk == 1)
        {
            _catBtn.SetActive(true);
            _dogBtn.SetActive(false);
        }
        // Until RenewalPopClose marks it seen, every Start forces stage 1, zeroes both stage
        // totals and opens the renewal popup. That popup uses menuChk 11, which is also the only
        // state in which the language buttons act.
        if(GM.renewalPopChk == false)
        {
            GM.stageChkNum = 1;
            GM.totalScore_s1 = 0;
            GM.totalScore_s2 = 0;

            _RenewlPop.SetActive(true);
            GM.menuChk = 11;
            NumberBlockManegement.isPause = true;
        }
        // Any other stageChkNum value leaves the panels as they are in the scene.
        if (GM.stageChkNum == 1)
        {            
            _pan1.SetActive(true);
            _pan2.SetActive(false);
            _pan1_bg.SetActive(true);
            _pan2_bg.SetActive(false);
            _stage1_bgObj.SetActive(true);
            _stage2_bgObj.SetActive(false);            
        }
        else if(GM.stageChkNum == 2)
        {            
            _pan1.SetActive(false);
            _pan2.SetActive(true);
            _pan1_bg.SetActive(false);
            _pan2_bg.SetActive(true);
            _stage1_bgObj.SetActive(false);
            _stage2_bgObj.SetActive(true);
        }

        // On stage 1 the stage-2 button appears only once totalScore_s1 reaches 100000; 99999
        // keeps it hidden. On stage 2 the button back to stage 1 is always offered.
        if(GM.stageChkNum == 1)
        {
            _stage1Btn.SetActive(false);

            if(GM.totalScore_s1>= 100000)
            {
                _stage2Btn.SetActive(true);
            }
            else
            {
                _stage2Btn.SetActive(false);
            }
            
        }
        else if (GM.stageChkNum == 2)
        {
            _stage1Btn.SetActive(true);
            _stage2Btn.SetActive(false);
        }
         
    }
    private void Update()
    {
        // Item counts are redrawn every frame, so changes made by other scripts show without any
        // callback.
        item_clear.text = "X " + GM.item_Cleaner.ToString();
        item_upgarde.text = "X " + GM.item_Upgrade.ToString();
        //cat change view 
        if (modeChangeChk == true)
        {
            modeChangeChk = false;
            if (animalNum == 1)
            {
                CatChangeAdsReward();
            }
            else if(animalNum == 2)
            {
                DogChangeAdsReward();
            }
        }
        //광고 두배
        if (bonusAdsViewChk == true)
        {
            bonusAdsViewChk = false;
            bonusAdspopChk = true;
            _bonusSuccesPop.SetActive(true);
            _ballonBonusPop.SetActive(false);
        }
        //구매 성공시
        if (buySuccesChk == true)
        {
            buySuccesChk = false;
            _NoadsBtnObj.SetActive(false);//노애드 버튼 비활성화
            _NoadsPop.SetActive(false);
        }
        //item 
        if(buyChk == true)
        {
            buyChk = false;
            _buySuccesPop.SetActive(true);
            Invoke("BuySuccesPopClose", 1.5f);
        }
        if(upgradeChk == true)
        {
            upgradeChk = false;
            UpgradeCancel();
        }
    }
    /// <summary>
    /// Returns the menu state to idle, runs PlayReverse and then ResetToBeginning on the button
    /// panel's tween, and re-enables BlockController.movePanChk.
    /// </summary>
    public void UpgradeCancel()
    {
        GM.menuChk = 0;
        _btnPanel.GetComponent<TweenPosition>().PlayReverse();
        _btnPanel.GetComponent<TweenPosition>().ResetToBeginning();
        BlockController.movePanChk = true;
    }
    /// <summary>
    /// Marks the renewal popup as seen and sets both item counts to 10, replacing rather than
    /// adding to them. It then unpauses and requests a save.
    /// </summary>
    public void RenewalPopClose()
    {
        GM.renewalPopChk = true;
        _RenewlPop.SetActive(false);
        GM.menuChk = 0;
        GM.item_Cleaner = 10;
        GM.item_Upgrade = 10;
        NumberBlockManegement.isPause = false;
        DataManager.saveData = true;
    }
    /// <summary>
    /// Each Language_ method acts only while menuChk is 11. It stores a number in GM.languageNum,
    /// from 1 here to 13 for pl, switches Localization to the matching Values_ key and requests a
    /// save.
    /// </summary>
    public void Language_ko()
    {
        if(GM.menuChk == 11)
        {
            GM.languageNum = 1;//언어
            Localization.language = "Values_ko";
            DataManager.saveData = true;
        }
    }
    public void Language_en()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 2;//언어
            Localization.language = "Values_en";
            DataManager.saveData = true;
        }
    }
    public void Language_ru()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 3;//언어
            Localization.language = "Values_ru";
            DataManager.saveData = true;
        }
    }
    public void Language_fr()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 4;//언어
            Localization.language = "Values_fr";
            DataManager.saveData = true;
        }
    }
    public void Language_de()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 5;//언어
            Localization.language = "Values_de";
            DataManager.saveData = true;
        }
    }
    public void Language_es()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 6;//언어
            Localization.language = "Values_es";
            DataManager.saveData = true;
        }
    }
    public void Language_pt()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 7;//언어
            Localization.language = "Values_pt";
            DataManager.saveData = true;
        }
    }
    public void Language_it()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 8;//언어
            Localization.language = "Values_it";
            DataManager.saveData = true;
        }
    }
    public void Language_th()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 9;//언어
            Localization.language = "Values_th";
            DataManager.saveData = true;
        }
    }
    public void Language_id()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 10;//언어
            Localization.language = "Values_id";
            DataManager.saveData = true;
        }
    }
    public void Language_vi()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 11;//언어
            Localization.language = "Values_vi";
            DataManager.saveData = true;
        }
    }
    public void Language_tr()
    {
        if (GM.menuChk == 11)
        {
            GM.languageNum = 12;//언어
            Localization.language = "Values_tr";
            DataManager.saveData = true;
        }
    }
    public void Language_pl()
    {
        if(GM.menuChk == 11)
        {
            GM.languageNum = 13;//언어
            Localization.language = "Values_pl";
            DataManager.saveData = true;
        }
    }
    /// <summary>
    /// Opens only from idle state 0; menuChk 12 then blocks every opener that tests for 0.
    /// </summary>
    public void StageSelectPopOpen()
    {
        if(GM.menuChk == 0)
        {
            GM.menuChk = 12;//암것도 안함
            _stageSelectPop.SetActive(true);
            NumberBlockManegement.isPause = true;
        }
    }
    /// <summary>
    /// Picking a stage only records the choice and shows the warning; nothing changes until
    /// StageChangeOkBtn.
    /// </summary>
    public void Stage1_Slelct()
    {
        stageChangeNum = 1;
        _stageChangeWarningPop.SetActive(true);
    }
    public void Stage2_Slelct()
    {
        stageChangeNum = 2;
        _stageChangeWarningPop.SetActive(true);
    }
    /// <summary>
    /// Example: on stage 1, picking 2 and pressing OK sets stageChkNum 2, clears the score, blocks
    /// and amounts, sets themeChangeChk and reloads the scene, and Start then shows pan2. If
    /// stageChangeNum is 0, the stage is kept but the reset and reload still run.
    /// </summary>
    public void StageChangeOkBtn()
    {
        if(stageChangeNum == 1)
        {
            GM.stageChkNum = 1;
            stageChangeNum = 0;
        }
        else if(stageChangeNum == 2)
        {
            GM.stageChkNum = 2;
            stageChangeNum = 0;
        }
        GM.menuChk = 0;
        _stageChangeWarningPop.SetActive(false);
        _stageSelectPop.SetActive(false);
        GM.curScore = 0;
        GM.BlockNum.Clear();
        for (int i = GM.Cat_DB.Count - 1; i >= 0; i--)
        {
      
            GM.Cat_DB[i].AMOUNT = 0; // rest amount to 0
        }
        DataManager.saveData = true;
        NumberBlockManegement.isPause = false;
        GM.themeChangeChk = true;
        SceneManager.LoadScene("2_Game");
    }
    public void StageSelectPopClose()
    {
        _stageSelectPop.SetActive(false);
        NumberBlockManegement.isPause = false;
        GM.menuChk = 0;
    }
    /// <summary>
    /// Unlike the other openers it does not test menuChk, so it opens over any state; it also sets
    /// BgMove.ballonTouchChk.
    /// </summary>
    public void BallonBonusPopOpen()
    {
        _ballonBonusPop.SetActive(true);
        NumberBlockManegement.isPause = true;
        GM.menuChk = 12;
        BgMove.ballonTouchChk = true;
    }
    /// <summary>
    /// AdsNum 2 tags the video so the reward handler raises bonusAdsViewChk. GoogleAds shows the
    /// video on its next Update, or raises BlockController.noadsChk if none is loaded.
    /// </summary>
    public void BallonAdsView()
    {
        GoogleAds.AdsNum = 2;
        GoogleAds.googleRewardVideoShow = true;
    }
    public void BallonPopClose()
    {
        GM.menuChk = 0;
        NumberBlockManegement.isPause = false;
        _ballonBonusPop.SetActive(false);
    }
    public void BallonAdsViewSuccesPopClose()
    {
        _bonusSuccesPop.SetActive(false);
        GM.menuChk = 0;
        NumberBlockManegement.isPause = false;
    }
    /// <summary>
    /// Opens only while GM.noAdsChk is false.
    /// </summary>
    public void NoAdsBtn()
    {
        if (!GM.noAdsChk)
        {
            _NoadsPop.SetActive(true);
            NumberBlockManegement.isPause = true;
        }
    }
    public void NoAdsPopClose()
    {
        _NoadsPop.SetActive(false);
        NumberBlockManegement.isPause = false;
    }
    /// <summary>
    /// Only sets GM.noAdsBuyChk; the popup stays open until buySuccesChk or NoAdsPopClose hides it.
    /// </summary>
    public void NoadsYesBtn()
    {
        GM.noAdsBuyChk = true;
    }
    /// <summary>
    /// Called by name through Invoke 1.5 seconds after buyChk, so the string there must match this
    /// method's name.
    /// </summary>
    void BuySuccesPopClose()
    {
        buySuccesChk = true;
        _buySuccesPop.SetActive(false);
        NumberBlockManegement.isPause = false;
    }
    /// <summary>
    /// menuChk 30 marks the animal popup as the open menu.
    /// </summary>
    public void AnimalChangePopOpen()
    {
        if (GM.menuChk == 0)
        {
            _modePop.SetActive(true);
            GM.menuChk = 30;
            NumberBlockManegement.isPause = true;
        }
    }
    public void AnimalChangePopClose()
    {
        _modePop.SetActive(false);
        GM.menuChk = 0;
        NumberBlockManegement.isPause = false;
    }
    /// <summary>
    /// AdsNum 3 tags the video. animalNum waits for the reward, and if no reward arrives nothing
    /// changes.
    /// </summary>
    public void CatChangeBtn()
    {
        GoogleAds.AdsNum = 3;
        animalNum = 1;
        GoogleAds.googleRewardVideoShow = true;
    }
    public void DogChangeBtn()
    {
        GoogleAds.AdsNum = 3;
        animalNum = 2;

        GoogleAds.googleRewardVideoShow = true;
    }
    /// <summary>
    /// Runs the same reset and reload as a stage change but keeps the stage and does not set
    /// themeChangeChk.
    /// </summary>
    public void CatChangeAdsReward()
    {
        GM.AnimalChangeChk = 0;
        animalNum = 0;
        DataManager.saveData = true;
        GM.menuChk = 0;
        _modePop.SetActive(false);
        GM.curScore = 0;
        GM.BlockNum.Clear();
        for (int i = GM.Cat_DB.Count - 1; i >= 0; i--)
        {

            GM.Cat_DB[i].AMOUNT = 0; // rest amount to 0
        }
        DataManager.saveData = true;
        NumberBlockManegement.isPause = false;
        SceneManager.LoadScene("2_Game");
    }
    public void DogChangeAdsReward()
    {
        GM.AnimalChangeChk = 1;
        animalNum = 0;
        DataManager.saveData = true;
        GM.menuChk = 0;
        _modePop.SetActive(false);
        GM.curScore = 0;
        GM.BlockNum.Clear();
        for (int i = GM.Cat_DB.Count - 1; i >= 0; i--)
        {

            GM.Cat_DB[i].AMOUNT = 0; // rest amount to 0
        }
        DataManager.saveData = true;
        NumberBlockManegement.isPause = false;
        SceneManager.LoadScene("2_Game");
    }
}
