/*
 * Scrolls a layered background and runs a timed bonus balloon every frame, and spawns one newly
 * unlocked animal on request. Other scripts steer it through static fields. Adding to meter starts
 * the scroll: BlockController.AddScore adds each score there, Update drains it at _speed per
 * second, and gometer adds up the distance scrolled. Setting newAnimalChk queues one spawn for the
 * next Update, and ballonTouchChk hides the balloon. Start resets all of these and shows only the
 * background for GM.stageChkNum.
 */
using UnityEngine;

public class BgMove : MonoBehaviour {


    /// <summary>
    /// Per-second rate at which meter drains and the layers move. Update sets it to 1 while meter
    /// is positive and to 0 once meter runs out, and BlockController zeroes it when a round ends.
    /// </summary>
    public static float _speed;

    public GameObject Stage1_Slow;
    public GameObject Stage1_Mid;
    public GameObject Stage1_Fast;
    public GameObject Stage1_Stop;

    public GameObject Stage2_Slow;
    public GameObject Stage2_Mid;
    public GameObject Stage2_Fast;
    public GameObject Stage2_Stop;

    public GameObject Stage1Bg;
    public GameObject Stage2Bg;

    public GameObject _adsBallon;

    public GameObject AnimalPool;
    public GameObject animalObj;

    /// <summary>
    /// Distance still to scroll. With _speed at 1, a score of 8 added here keeps the background
    /// moving for about 8 seconds.
    /// </summary>
    public static float meter = 0;

    public static float gometer ;
    public static float gometer2;

    public static bool endChk;

    /// <summary>
    /// One-shot request for NewAnimalSet. Update clears it before the call, so each request places
    /// at most one animal.
    /// </summary>
    public static bool newAnimalChk;

    /// <summary>
    /// bonusTime counts hidden seconds until the balloon appears, and ballonTime counts how long it
    /// has been shown. bonusballonChk is true while it is out.
    /// </summary>
    float bonusTime;
    float ballonTime;
    bool bonusballonChk;

    public static bool ballonTouchChk;
    /// <summary>
    /// Static fields keep their values across scene loads, and BlockController reloads the game
    /// scene to restart. Every run therefore resets them here.
    /// </summary>
    void Start () {
        ballonTouchChk = false;
        ballonTime = 0;
        bonusballonChk = false;
        bonusTime = 0;

        _speed = 0;
        meter = 0;
        gometer = 0;
        gometer2 = 0;
        endChk = false;
        newAnimalChk = false;

        // Only stages 1 and 2 are handled. Any other value leaves both backgrounds as the scene
        // set them.
        if (GM.stageChkNum == 1)
        {
            Stage1Bg.SetActive(true);
            Stage2Bg.SetActive(false);
        }
        else if(GM.stageChkNum == 2)
        {
            Stage1Bg.SetActive(false);
            Stage2Bg.SetActive(true);
        }

    }
	
	// Update is called once per frame
	void Update ()
    {
        // After 20 seconds hidden, the balloon is placed at the local origin and shown for up to
        // 60 seconds, then hidden. The 20-second count then starts again.
        if(!bonusballonChk)
        {
            bonusTime += Time.deltaTime;
            if (bonusTime > 20.0f)
            {
                bonusTime = 0.0f;
                _adsBallon.SetActive(true);
                _adsBallon.transform.localPosition = new Vector3(0, 0, 0);
                bonusballonChk = true;
            }
        }
        // The flag may have been set in the block above, so ballonTime starts counting in the same
        // frame the balloon appears.
        if(bonusballonChk)
        {
            ballonTime += Time.deltaTime;
            if(ballonTime > 60.0f)
            {
                ballonTime = 0;
                _adsBallon.SetActive(false);
                bonusballonChk = false;
            }
        }
        // This runs after both timers, so a touch hides the balloon and zeroes both counters. The
        // next balloon then comes a full 20 seconds later.
        if(ballonTouchChk)
        {
            ballonTouchChk = false;
            _adsBallon.SetActive(false);
            bonusballonChk = false;
            bonusTime = 0;
            ballonTime = 0;
        }

        if (BgMove.meter > 0)
        {
            // The drain uses _speed as it was before the assignment below. On the first frame
            // after a stop it is still 0, so meter starts shrinking one frame later.
            BgMove.meter -= Time.deltaTime * BgMove._speed;
            BgMove.gometer += Time.deltaTime * BgMove._speed;
            _speed = 1;
        
            // The far, middle and near layers move at 0.005, 0.02 and 0.2 times _speed, a 1:4:40
            // ratio. The balloon moves with the middle layer, so it drifts with that scenery.
            if (GM.stageChkNum == 1)
            {
                Stage1_Slow.transform.Translate(-_speed * 0.005f * Time.deltaTime, 0, 0);
                Stage1_Mid.transform.Translate(-_speed * 0.02f * Time.deltaTime, 0, 0);
                _adsBallon.transform.Translate(-_speed * 0.02f * Time.deltaTime, 0, 0);
                Stage1_Fast.transform.Translate(-_speed * 0.2f * Time.deltaTime, 0, 0);
   
                // When a layer passes its left limit, it jumps back to a fixed start on the right,
                // so the same artwork loops.
                if(Stage1_Slow.transform.localPosition.x < -360)
                {
                    Stage1_Slow.transform.localPosition = new Vector3(367, 42.7f, 0);
                }
                if (Stage1_Mid.transform.localPosition.x < -355)
                {
                    Stage1_Mid.transform.localPosition = new Vector3(367, 18.2f, 0);
                }
                if(Stage1_Fast.transform.localPosition.x < -220)
                {
                    Stage1_Fast.transform.localPosition = new Vector3(200.3f, -100, 0);
                }
            }
            else if(GM.stageChkNum == 2)
            {
                Stage2_Slow.transform.Translate(-_speed * 0.005f * Time.deltaTime, 0, 0);
                Stage2_Mid.transform.Translate(-_speed * 0.02f * Time.deltaTime, 0, 0);
                Stage2_Fast.transform.Translate(-_speed * 0.2f * Time.deltaTime, 0, 0);
                _adsBallon.transform.Translate(-_speed * 0.02f * Time.deltaTime, 0, 0);

                if (Stage2_Slow.transform.localPosition.x < -360)
                {
                    Stage2_Slow.transform.localPosition = new Vector3(367, 42.7f, 0);
                }
                if (Stage2_Mid.transform.localPosition.x < -355)
                {
                    Stage2_Mid.transform.localPosition = new Vector3(367, 18.2f, 0);
                }
                if (Stage2_Fast.transform.localPosition.x < -220)
                {
                    Stage2_Fast.transform.localPosition = new Vector3(200.3f, -100, 0);
                }

            }

        }
        else
        {
            // Clamping to 0 stops a small negative overshoot from the last drain carrying into the
            // next score. A zero _speed also keeps the balloon still.
            meter = 0;
            _speed = 0;
        }



        if (newAnimalChk)
        {
            newAnimalChk = false;

            NewAnimalSet();
         
        }

    }
    /// <summary>
    /// GM.AnimalChangeChk picks the set: 0 scans Cat_DB entries 0 to 13 and uses "cat" sprites, 1
    /// scans entries 14 to 27 and uses "dog" sprites. The first entry whose AMOUNT is 1 is
    /// instantiated under AnimalPool and marked 2, so a later call does not spawn it again. The
    /// break limits each call to one animal, and nothing is spawned if no entry is 1.
    /// </summary>
    void NewAnimalSet()
    {
        if (GM.AnimalChangeChk == 0)
        {
            for (int i = 0; i < 14; i++)
            {
                if (GM.Cat_DB[i].AMOUNT == 1)
                {

                    GameObject animal = NGUITools.AddChild(AnimalPool.gameObject, animalObj);
                    animal.SetActive(true);
                    // Odd animal numbers start at x = -480 and even ones at 480. For example, i =
                    // 0 gives animal 1 on the left.
                    if ((i + 1) % 2 == 1)
                    {
                        animal.transform.localPosition = new Vector3(-480, 0, 0);
                    }
                    else if ((i + 1) % 2 == 0)
                    {
                        animal.transform.localPosition = new Vector3(480, 0, 0);
                    }
                    animal.GetComponent<AnimalMgr>().newAnimalStartChk = true;
                    animal.GetComponent<AnimalMgr>().animalNum = i + 1;

                    
                    // The panel depth is 4 plus the animal number, so higher-numbered animals draw
                    // above lower ones. For example, i = 2 gives depth 7.
                    animal.GetComponent<UIPanel>().depth = 4 + i + 1;
                    // For i = 2 the sprites become "cat3_w_1" and "cat3_w_2". MakePixelPerfect
                    // then resizes both widgets to their new sprites.
                    animal.GetComponent<AnimalMgr>().body1.spriteName = "cat" + (i + 1) + "_w_1";
                    animal.GetComponent<AnimalMgr>().body2.spriteName = "cat" + (i + 1) + "_w_2";
                    animal.GetComponent<AnimalMgr>().body1.MakePixelPerfect();
                    animal.GetComponent<AnimalMgr>().body2.MakePixelPerfect();
                  
                    GM.Cat_DB[i].AMOUNT = 2;
                   

                    break;
                }
            }
        }
        else if (GM.AnimalChangeChk == 1)
        {
            for (int i = 14; i < 28; i++)
            {
                if (GM.Cat_DB[i].AMOUNT == 1)
                {

                    GameObject animal = NGUITools.AddChild(AnimalPool.gameObject, animalObj);
                    animal.SetActive(true);
                    if ((i + 1) % 2 == 1)
                    {
                        animal.transform.localPosition = new Vector3(-480, 0, 0);
                    }
                    else if ((i + 1) % 2 == 0)
                    {
                        animal.transform.localPosition = new Vector3(480, 0, 0);
                    }
                    animal.GetComponent<AnimalMgr>().newAnimalStartChk = true;
                    // Entries 14 to 27 map to animal numbers 1 to 14. For example, i = 15 gives
                    // animal 2, sprites "dog2_w_1" and "dog2_w_2", depth 6, and x = 480 because i
                    // + 1 = 16 is even.
                    animal.GetComponent<AnimalMgr>().animalNum = i - 13;

                  
                    animal.GetComponent<UIPanel>().depth = 4 + i - 13;
                    animal.GetComponent<AnimalMgr>().body1.spriteName = "dog" + (i - 13) + "_w_1";
                    animal.GetComponent<AnimalMgr>().body2.spriteName = "dog" + (i - 13) + "_w_2";
                    animal.GetComponent<AnimalMgr>().body1.MakePixelPerfect();
                    animal.GetComponent<AnimalMgr>().body2.MakePixelPerfect();
                 
                    GM.Cat_DB[i].AMOUNT = 2;
                  

                    break;
                }
            }
        }

    }
}
