/*
 * Runs the game screen's UI: score labels, the stage progress slider, popups, options, items and
 * swipe input. GM.menuChk gates the buttons: 0 is play, 1 item upgrade, 2 retry confirmation, 3
 * result, 5 no-more-moves, 10 options, 11 language and 12 help. A round ends in Pause, which
 * stores the score in countScore and bonusScore with a drain rate. DoneBtn then starts counting
 * countScore down in Update, spawning missiles, and opens the bonus popup at zero. While
 * resultDubleRewardChk is true, a second count-down of bonusScore credits the score again and
 * reloads the scene. The static flags noadsChk, movePanChk and nomoreChk are one-shot requests
 * that Update clears as it handles them.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class BlockController : MonoBehaviour
{
    public UILabel bestScoreText;
    public UILabel curScoreText;
    public GameObject ClearUI;
    public GameObject OverUI;

    public UILabel gameOverPopScore;
    public UILabel bonusPopScore;

    public UISlider _totalMeter;
    /// <summary>
    /// Slider value scaled from the stage's lifetime total: stage 1 multiplies by 0.00001, so
    /// 50,000 gives 0.5, and stage 2 multiplies by 0.000005, so 50,000 gives 0.25.
    /// </summary>
    public float totalMeter = 0;

    public GameObject _QuitPop;
    public GameObject _MorePop;
    public GameObject _retryPop;
    public GameObject _NoMorePop;
    public GameObject _bonusPop;
    public GameObject _noadsPop;


    public GameObject _shadowPan;


    bool scoreCountStartChk;

    /// <summary>
    /// Score values counted down on the result and bonus popups, both set from GM.curScore in
    /// Pause.
    /// </summary>
    float countScore;
    float bonusScore;

    /// <summary>
    /// While false, AdsRestartBtn may request a reward video. Start resets it each scene load.
    /// </summary>
    public static bool dubbleBonusChk;

    public GameObject _missle;
    public GameObject _misslePool;
    /// <summary>
    /// Grows by 100 per second during either count-down. Passing 10 spawns a missile and resets it,
    /// which gives about one missile every 0.1 seconds.
    /// </summary>
    float missleCount;
    /// <summary>
    /// Count-down rate in points per second, set by Pause to the score divided by 3.
    /// </summary>
    float countTimeChk;

    public static bool resultDubleRewardChk;

    public GameObject _opotionPop;
    public GameObject _helpPop;

    public GameObject _soundOn;
    public GameObject _soundOff;

    public GameObject _numberOn;
    public GameObject _numberOff;

    public GameObject _languagePop;

    public GameObject _movePan;


    public static bool nomoreChk;

    public static bool movePanChk;

    public static bool noadsChk;

    /// <summary>
    /// Armed by DragStartPosition. moveChkTime grows 10 per second, so the swipe end is read about
    /// 0.1 seconds after the press.
    /// </summary>
    bool moveChk;
    float moveChkTime;

    static System.Action<bool> sx;
    /// <summary>
    /// Static fields keep their values across scene loads, so this restart-time setup resets them.
    /// </summary>
    void Start ()
    {
        moveChk = false;
        moveChkTime = 0;

        noadsChk = false;

        movePanChk = false;

        nomoreChk = false;
        _shadowPan.SetActive(false);

        FadeEffect.fadeIn_white = true;

        dubbleBonusChk = false;

        scoreCountStartChk = false;
        GM.curScore = 0;
        curScoreText.text = GM.curScore.ToString();
        bestScoreText.text = GM.bestScore.ToString();

        missleCount = 0;

        GoogleAds.bannerShow = true;

        GM.gameoverChk = false;

        if (GM.stageChkNum == 1)
        {
            totalMeter = GM.totalScore_s1 * 0.00001f;
            _totalMeter.value = totalMeter;
            // The thumb's y is pinned to 27 after each value change, keeping it on a fixed line
            // while only x follows the value.
            _totalMeter.thumb.localPosition = new UnityEngine.Vector3(_totalMeter.thumb.localPosition.x, 27);
        }
        else if(GM.stageChkNum == 2)
        {
            totalMeter = GM.totalScore_s2 * 0.000005f;
            _totalMeter.value = totalMeter;
            _totalMeter.thumb.localPosition = new UnityEngine.Vector3(_totalMeter.thumb.localPosition.x, 27);

        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(moveChk)
        {
            moveChkTime += Time.deltaTime * 10;
            if(moveChkTime > 1)
            {
                moveChkTime = 0;
                moveChk = false;
                DragEndPosition();
            }

        }
        if(noadsChk)
        {
            noadsChk = false;
            _noadsPop.SetActive(true);
        }
        if(movePanChk)
        {
            movePanChk = false;
            _movePan.SetActive(true);
        }

        if(nomoreChk)
        {
            nomoreChk = false;
            NomorePopOpen();
        }

        // The toggle icons follow the GM settings every frame, so they stay right whichever method
        // changed a setting.
        if(GM.soundOnChk)
        {
            _soundOff.SetActive(false);
            _soundOn.SetActive(true);
           
        }
        else
        {
            _soundOff.SetActive(true);
            _soundOn.SetActive(false);
           
        }

        if (GM.numberOnChk)
        {
            _numberOff.SetActive(false);
            _numberOn.SetActive(true);
        }
        else
        {
            _numberOff.SetActive(true);
            _numberOn.SetActive(false);
        }

        // Bonus count-down. The label shows the value before this frame's subtraction. With
        // curScore 300 the rate is 100 per second, so it ends after about 3 seconds.
        if (resultDubleRewardChk)
        {
            bonusPopScore.text = ((int)bonusScore).ToString( )+ " m";
            bonusScore -= Time.deltaTime * countTimeChk;
            missleCount += Time.deltaTime * 100.0f;
            if (GM.stageChkNum == 1)
            {
                totalMeter = GM.totalScore_s1 * 0.00001f;
                NGUIDebug.Log(GM.totalScore_s1);
                _totalMeter.value = totalMeter;
                _totalMeter.thumb.localPosition = new UnityEngine.Vector3(_totalMeter.thumb.localPosition.x, 27);
            }
            else if (GM.stageChkNum == 2)
            {
                totalMeter = GM.totalScore_s2 * 0.000005f;
                _totalMeter.value = totalMeter;
                _totalMeter.thumb.localPosition = new UnityEngine.Vector3(_totalMeter.thumb.localPosition.x, 27);
            }
            if (missleCount > 10)
            {
                missleCount = 0;
                GameObject _misslePan = NGUITools.AddChild(_misslePool.gameObject, _missle);
                _misslePan.SetActive(true);
            }

            // At zero, the round's score is added to the stage total once more, on top of what
            // AddScore added during play. The data is saved and AdsRewardResultEnd reloads the
            // scene.
            if (bonusScore <= 0)
            {
                bonusScore = 0;
                bonusPopScore.text = ((int)bonusScore).ToString() + " m";
                resultDubleRewardChk = false;

                if (GM.stageChkNum == 1)
                {
                    GM.totalScore_s1 += GM.curScore;
                }
                else if (GM.stageChkNum == 2)
                {
                    GM.totalScore_s2 += GM.curScore;
                    
                }
                DataManager.saveData = true;
                AdsRewardResultEnd();
            }
            
          
        }
        // Result count-down started by DoneBtn. It needs Pause to have set countScore and
        // countTimeChk first.
        if (scoreCountStartChk)
        {
            countScore -= Time.deltaTime * countTimeChk;
            missleCount += Time.deltaTime * 100.0f;
            
            if (GM.stageChkNum == 1)
            {
                totalMeter = GM.totalScore_s1 * 0.00001f;
                _totalMeter.value = totalMeter;
                _totalMeter.thumb.localPosition = new UnityEngine.Vector3(_totalMeter.thumb.localPosition.x, 27);
            }
            else if (GM.stageChkNum == 2)
            {
                totalMeter = GM.totalScore_s2 * 0.000005f;
                _totalMeter.value = totalMeter;
                _totalMeter.thumb.localPosition = new UnityEngine.Vector3(_totalMeter.thumb.localPosition.x, 27);
            }
            
            if (missleCount > 10)
            {
                missleCount = 0;
                GameObject _misslePan = NGUITools.AddChild(_misslePool.gameObject, _missle);
                _misslePan.SetActive(true);
            }
            gameOverPopScore.text = ((int)countScore).ToString()+" m";

            // At zero, the bonus popup opens. It shows bonusScore, which still holds the full
            // score.
            if(countScore <= 0)
            {
                countScore = 0;
                gameOverPopScore.text = ((int)countScore).ToString() + " m";

                scoreCountStartChk = false;
                DataManager.saveData = true;
                BonusPopOpen();
            }
        }

        if (!BgMove.endChk)
        {
            curScoreText.text = GM.curScore.ToString()+ " m";
        }
        else
        {
           curScoreText.text = GM.curScore.ToString()+ " m";
        }

        // Escape, the Android back key, opens the quit popup only during play.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(GM.menuChk == 0)
            _QuitPop.SetActive(true);
        }
    }
    public void DoneBtn()
    {
       scoreCountStartChk = true;
    }
    public void BonusPopOpen()
    {
      
        bonusPopScore.text = ((int)bonusScore).ToString();
        OverUI.SetActive(false);
        _bonusPop.SetActive(true);
    }
    /// <summary>
    /// Stops the board and the scroll, and sets state 5 so RestartButtonPush1 and Pause take the
    /// end-of-round path.
    /// </summary>
    public void NomorePopOpen()
    {
        _NoMorePop.SetActive(true);
        NumberBlockManegement.isPause = true;
        BgMove._speed = 0;
        BgMove.meter = 0;
        GM.menuChk = 5;
    }

    /// <summary>
    /// Sets state 5 before calling Pause, so Pause runs its end-of-round branch.
    /// </summary>
    public void GameOverDone()
    {
        _NoMorePop.SetActive(false);
        GM.menuChk = 5;
        Pause();
    }

    /// <summary>
    /// During play, this opens the retry confirmation and pauses the board. From the no-more-moves
    /// state, it ends the round directly.
    /// </summary>
    public void RestartButtonPush1()
    {
        if (GM.menuChk == 0)
        {
            _shadowPan.SetActive(true);
            _retryPop.SetActive(true);
            GM.menuChk = 2;
            NumberBlockManegement.isPause = true;
        }
        else if (GM.menuChk == 5)
        {

            Pause();
        }
     }


    public void ItemUse()
    {
        _NoMorePop.SetActive(false);
        GM.menuChk = 0;

    }

    public void ReStartCancel()
    {
        GM.menuChk = 0;
        NumberBlockManegement.isPause = false;
        _retryPop.SetActive(false);
        _shadowPan.SetActive(false);
    }

    /// <summary>
    /// From state 2 (confirmation) or 3 (result), it clears the block list, zeroes every Cat_DB
    /// AMOUNT and reloads the game scene. Only the confirmation path counts retries. Once adsCount
    /// is above 2, every later retry requests an interstitial, because the counter is not reset
    /// here.
    /// </summary>
    public void RestartButtonPush2()
    {
        if (GM.menuChk == 2)
        {
            _retryPop.SetActive(false);
            GM.curScore = 0;
            totalMeter = 0;

          

            if(GM.adsCount > 2)
            {
                GoogleAds.InterstitialChk = true;
            }
            else
            {
                GM.adsCount++;
            }
         

            GM.BlockNum.Clear();

            for (int i = GM.Cat_DB.Count - 1; i >= 0; i--)
            {
                GM.Cat_DB[i].AMOUNT = 0;

            }

            UnityEngine.SceneManagement.SceneManager.LoadScene("2_Game");

        }
        else if(GM.menuChk == 3)
        {
            _bonusPop.SetActive(false);
            GM.curScore = 0;
            totalMeter = 0;
            GM.BlockNum.Clear();
            for (int i = GM.Cat_DB.Count - 1; i >= 0; i--)
            {
                GM.Cat_DB[i].AMOUNT = 0;

            }
            UnityEngine.SceneManagement.SceneManager.LoadScene("2_Game");
        }
        // Whatever the state was, the menu returns to play and the board is unpaused.
        GM.menuChk = 0;
        NumberBlockManegement.isPause = false;

    }
    /// <summary>
    /// Sets GoogleAds.AdsNum to 1 and raises the reward-video request flag, but only while
    /// dubbleBonusChk is false.
    /// </summary>
    public void AdsRestartBtn()
    {
        if (!dubbleBonusChk)
        {
            GoogleAds.AdsNum = 1;
            GoogleAds.googleRewardVideoShow = true;
        }
    }
    /// <summary>
    /// Clears the end-of-round flags, the score, the block list and every Cat_DB AMOUNT, then
    /// reloads the game scene for a fresh round.
    /// </summary>
    public void AdsRewardResultEnd()
    {
        
        GM.menuChk = 0;
        _bonusPop.SetActive(false);
        BgMove.endChk = false;
        GM.endpopChk = false;
        GM.curScore = 0;

        GM.BlockNum.Clear();
        for (int i = GM.Cat_DB.Count - 1; i >= 0; i--)
        {
            GM.Cat_DB[i].AMOUNT = 0;

        }
        UnityEngine.SceneManagement.SceneManager.LoadScene("2_Game");
       
    }

    /// <summary>
    /// The same score feeds the round score, the scroll distance in BgMove.meter and the lifetime
    /// stage total. The background therefore scrolls one unit per point.
    /// </summary>
    public void AddScore(int score)
    {
        GM.curScore += score;
      
        BgMove.meter += score;

        if(GM.stageChkNum == 1)
        {
            GM.totalScore_s1 += score;
        }
        else if(GM.stageChkNum == 2)
        {
            GM.totalScore_s2 += score;
        }

      

        // A score of exactly 16384 counts as a clear. The isClear flag makes the clear popup,
        // best-score update and save run only once.
        if (score == 16384 && !NumberBlockManegement.isClear)
        {
            GM.endpopChk = true;
            NumberBlockManegement.isClear = true;
            OverUI.SetActive(true);
            gameOverPopScore.text = GM.curScore.ToString()+ " m";

            if (GM.bestScore < GM.curScore)
            {
                GM.bestScore = GM.curScore;
                bestScoreText.text = GM.bestScore.ToString() + " m";
            }
            DataManager.saveData = true;
        }


        // Requests a save on every call, including scores that do not clear.
        GMDBMgr.saveData = true;


    }

    /// <summary>
    /// Menu states 0 and 5 end the round the same way. countTimeChk = curScore / 3 drains any
    /// score in about 3 seconds; a score of 0 gives a rate of 0, and the count-downs end at once,
    /// as they end at 0.
    /// </summary>
    public void Pause()
    {
        if (GM.menuChk == 0)
        {
            _shadowPan.SetActive(true);
            NumberBlockManegement.isPause = true;
            BgMove._speed = 0;
            BgMove.meter = 0;
            BgMove.endChk = true;

            OverUI.SetActive(true);
            gameOverPopScore.text = GM.curScore.ToString() + " m";
            countScore = GM.curScore;
            bonusScore = GM.curScore;
            countTimeChk = GM.curScore / 3f;


            if (GM.bestScore < GM.curScore)
            {
                GM.endpopChk = true;
                GM.bestScore = GM.curScore;
                bestScoreText.text = GM.bestScore.ToString() + " m";

            }

            GMDBMgr.saveData = true;
            DataManager.saveData = true;
            GM.menuChk = 3;
        }
        else if(GM.menuChk == 5)
        {
            _shadowPan.SetActive(true);
            NumberBlockManegement.isPause = true;
            BgMove._speed = 0;
            BgMove.meter = 0;
            BgMove.endChk = true;

            OverUI.SetActive(true);
            gameOverPopScore.text = GM.curScore.ToString() + " m";
            countScore = GM.curScore;
            bonusScore = GM.curScore;
            countTimeChk = GM.curScore / 3f;


            if (GM.bestScore < GM.curScore)
            {
                GM.endpopChk = true;
                GM.bestScore = GM.curScore;
                bestScoreText.text = GM.bestScore.ToString() + " m";

            }

            GMDBMgr.saveData = true;
            DataManager.saveData = true;
            GM.menuChk = 3;
        }
    }


    /// <summary>
    /// Reports the best score, then opens the leaderboard. The report's result is ignored.
    /// </summary>
    public void RankingBtn()
    {
        Social.ReportScore(GM.bestScore, "YOUR_LEADERBOARD_ID", success => { });
        Social.ShowLeaderboardUI();
    }
    public void QuitPopClose()
    {
        _QuitPop.SetActive(false);
    }

    public void QuitYes()
    {
        Application.Quit();
    }

    public void MorePopOpen()
    {
        _MorePop.SetActive(true);
    }

    public void MorePopClose()
    {
        _MorePop.SetActive(false);
    }

    /// <summary>
    /// These store buttons each pass a fixed market: URI to Application.OpenURL.
    /// </summary>
    public void HamsterBtn()
    {
        Application.OpenURL("market://details?id=com.EvleNex.HamsterAttack");
     }
    public void ThisCellBtn()
    {
        Application.OpenURL("market://details?id=com.EvleNex.ThisCell");
    }

    public void DoodleDogBtn()
    {
        Application.OpenURL("market://details?id=com.EvleNex.doodledog");
    }

    public void DoodleCatBtn()
    {
        Application.OpenURL("market://details?id=com.Company.doodlecat");
    }

    public void CatBtn()
    {
        Application.OpenURL("market://details?id=com.EvleNex.CatCliker");
    }

    /// <summary>
    /// During play, and only with a cleaner item left, it uses one item and removes every block
    /// numbered 2 or 4. The loop runs backwards so RemoveAt does not shift unvisited entries. The
    /// item is used even if no such block exists.
    /// </summary>
    public void DeleteLowNumBlock()
    {
        if (GM.menuChk == 0)
        {
            
            if (GM.item_Cleaner > 0)
            {
                GM.item_Cleaner -= 1;

                for (int i = GM.BlockNum.Count - 1; i >= 0; i--)
                {
                   
                    if (GM.BlockNum[i].GetComponent<NumBlock>().blockNumber == 2 || GM.BlockNum[i].GetComponent<NumBlock>().blockNumber == 4)
                    {

                        DestroyImmediate(GM.BlockNum[i]);
                        GM.BlockNum.RemoveAt(i);

                    }
                }
                DataManager.saveData = true;
                NumberBlockManegement.isPause = false;

            }


            
        }

    }


    /// <summary>
    /// With an item left, it uses one, sets GM.item_UsingChk, pauses the board and hides the move
    /// panel. menuChk becomes 1 whether or not an item was available.
    /// </summary>
    public void BlockUpgrade()
    {
        if (GM.menuChk == 0)
        {
            if (GM.item_Upgrade > 0)
            {
                GM.item_Upgrade -= 1;

                GM.item_UsingChk = true;

                NumberBlockManegement.isPause = true;


                _movePan.SetActive(false);
                
            }
            GM.menuChk = 1;


        }
    }

    /// <summary>
    /// State 10 enables the sound, number, help and language buttons below.
    /// </summary>
    public void OptionPopBtn()
    {
        _opotionPop.SetActive(true);
        NumberBlockManegement.isPause = true;
        GM.menuChk = 10;

    }
    public void OptionPopClose()
    {
        _opotionPop.SetActive(false);
        GM.menuChk = 0;
        NumberBlockManegement.isPause = false;

    }

    /// <summary>
    /// The "on" icon is the one shown while sound is on, so pressing it turns sound off and stops
    /// the music. SoundOffBtn does the reverse.
    /// </summary>
    public void SoundOnBtn()
    {
        if(GM.menuChk == 10)
        {
            _soundOff.SetActive(true);
            _soundOn.SetActive(false);
            GM.soundOnChk = false;
            SoundMgr.bgmStop = true;
            DataManager.saveData = true;
        }
    }
    public void SoundOffBtn()
    {
        if(GM.menuChk == 10)
        {
            _soundOff.SetActive(false);
            _soundOn.SetActive(true);
            GM.soundOnChk = true;
            SoundMgr.titleBgmOn = true;
            DataManager.saveData = true;
        }
    }
    /// <summary>
    /// Turning numbers off hides the number overlay on every block in GM.BlockNum. NumberOffBtn
    /// shows them again.
    /// </summary>
    public void NumberOnBtn()
    {
        if (GM.menuChk == 10)
        {
            _numberOff.SetActive(true);
            _numberOn.SetActive(false);
            GM.numberOnChk = false;

            for (int i = 0; i < GM.BlockNum.Count; i++)
            {
                GM.BlockNum[i].GetComponent<NumBlock>()._numObj.SetActive(false);

            }
            DataManager.saveData = true;
        }
    }
    public void NumberOffBtn()
    {
        if (GM.menuChk == 10)
        {
            _numberOff.SetActive(false);
            _numberOn.SetActive(true);
            GM.numberOnChk = true;

            for (int i = 0; i < GM.BlockNum.Count; i++)
            {
                GM.BlockNum[i].GetComponent<NumBlock>()._numObj.SetActive(true);

            }
            DataManager.saveData = true;
        }
    }

    /// <summary>
    /// Help and language popups are nested in the options state. Opening moves to state 12 or 11,
    /// and closing returns to 10.
    /// </summary>
    public void HelpPopOpen()
    {
        if (GM.menuChk == 10)
        {
            _helpPop.SetActive(true);
            GM.menuChk = 12;

        }
    }

    public void HelpPopClose()
    {
        if (GM.menuChk == 12)
        {
            _helpPop.SetActive(false);
            GM.menuChk = 10;
        }
    }

    public void LanguagePopOpen()
    {
        if(GM.menuChk == 10)
        {
            _languagePop.SetActive(true);
            GM.menuChk = 11;
        }
    }
    public void LanguagePopClose()
    {
        if(GM.menuChk == 11)
        {
            _languagePop.SetActive(false);
            GM.menuChk = 10;
        }
    }
    /// <summary>
    /// Records the press position and arms the timer. DragEndPosition then runs from Update about
    /// 0.1 seconds later, not on release.
    /// </summary>
    public void DragStartPosition()
    {
        if(GM.menuChk == 0)
        {
            NumberBlockManegement.startPos = Input.mousePosition;
            moveChk = true;
        }

    }

    /// <summary>
    /// Moves shorter than 10 pixels are ignored. After normalising, a swipe counts as up or down
    /// when abs(x) is below 0.5, within 30 degrees of vertical, and as left or right when abs(y) is
    /// below 0.5. For example, (0.3, 0.95) sets upChk, while a diagonal (0.7, 0.7) sets no flag.
    /// </summary>
    public void DragEndPosition()
    {
        NumberBlockManegement.movePos = Input.mousePosition;

        Vector2 dir = NumberBlockManegement.movePos - NumberBlockManegement.startPos;

        dir.Normalize();
        float Dist = Vector2.Distance(NumberBlockManegement.startPos, NumberBlockManegement.movePos);
      
        if (Dist > 10)
        {
            if (dir.y > 0 && dir.x > -0.5f && dir.x < 0.5f)
            {
                NumberBlockManegement.upChk = true;

            }
            else if (dir.y < 0 && dir.x > -0.5f && dir.x < 0.5f)
            {
                NumberBlockManegement.downChk = true;

            }
            else if (dir.x > 0 && dir.y > -0.5f && dir.y < 0.5f)
            {
                NumberBlockManegement.rightChk = true;

            }
            else if (dir.x < 0 && dir.y > -0.5f && dir.y < 0.5f)
            {
                NumberBlockManegement.leftChk = true;

            }
        }
    }

    public void NoAdsPopClose()
    {
        _noadsPop.SetActive(false);
    }
}
