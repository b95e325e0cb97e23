/*
 * Turns on up to ten objects according to the current stage's total score, both when the scene
 * starts and whenever GM.themeChangeChk is raised. Thresholds step by 10000 for stage 1 and by
 * 20000 for stage 2, and each object only needs its own threshold, so objects turn on
 * cumulatively. This class only enables objects and never disables them.
 */
using UnityEngine;

public class StageObjMgr : MonoBehaviour
{
    /// <summary>
    /// Slots are ordered by threshold, with _Obj1 needing the lowest score and _Obj10 the highest;
    /// a slot left unassigned raises an error once its threshold is reached.
    /// </summary>
    public GameObject _Obj1, _Obj2, _Obj3, _Obj4, _Obj5;
    public GameObject _Obj6, _Obj7, _Obj8, _Obj9, _Obj10;
    // Use this for initialization
    void Start () 
    {
        // Stage numbers other than 1 and 2 enable nothing.
        if (GM.stageChkNum == 1)
        {
            // The checks are separate ifs, not else-ifs: a stage 1 total of 35000 passes the first
            // three and enables _Obj1 to _Obj3.
            if (GM.totalScore_s1 >= 10000)
            {
                _Obj1.SetActive(true);
            }
            if (GM.totalScore_s1 >= 20000)
            {
                _Obj2.SetActive(true);
            }
            if (GM.totalScore_s1 >= 30000)
            {
                _Obj3.SetActive(true);
            }
            if (GM.totalScore_s1 >= 40000)
            {
                _Obj4.SetActive(true);
            }
            if (GM.totalScore_s1 >= 50000)
            {
                _Obj5.SetActive(true);
            }
            if (GM.totalScore_s1 >= 60000)
            {
                _Obj6.SetActive(true);
            }
            if (GM.totalScore_s1 >= 70000)
            {
                _Obj7.SetActive(true);
            }
            if (GM.totalScore_s1 >= 80000)
            {
                _Obj8.SetActive(true);
            }
            if (GM.totalScore_s1 >= 90000)
            {
                _Obj9.SetActive(true);
            }
            if (GM.totalScore_s1 >= 100000)
            {
                // At 100000 or more, all ten stage 1 objects are on.
                _Obj10.SetActive(true);
            }
        }
        else if (GM.stageChkNum == 2)
        {
            // Stage 2 thresholds are doubled, so 35000 here enables only _Obj1, while 200000
            // enables all ten.
            if (GM.totalScore_s2 >= 20000)
            {
                _Obj1.SetActive(true);
            }
            if (GM.totalScore_s2 >= 40000)
            {
                _Obj2.SetActive(true);
            }
            if (GM.totalScore_s2 >= 60000)
            {
                _Obj3.SetActive(true);
            }
            if (GM.totalScore_s2 >= 80000)
            {
                _Obj4.SetActive(true);
            }
            if (GM.totalScore_s2 >= 100000)
            {
                // At the halfway mark, 100000 in stage 2 enables five objects, the same score that
                // turns on all of stage 1.
                _Obj5.SetActive(true);
            }
            if (GM.totalScore_s2 >= 120000)
            {
                _Obj6.SetActive(true);
            }
            if (GM.totalScore_s2 >= 140000)
            {
                _Obj7.SetActive(true);
            }
            if (GM.totalScore_s2 >= 160000)
            {
                _Obj8.SetActive(true);
            }
            if (GM.totalScore_s2 >= 180000)
            {
                _Obj9.SetActive(true);
            }
            if (GM.totalScore_s2 >= 200000)
            {
                _Obj10.SetActive(true);
            }
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Repeats the Start logic when the flag is set, so newly reached thresholds show without
        // reloading the scene.
        if (GM.themeChangeChk)
        {
            // Clearing the flag before the checks makes each raise run the pass once instead of
            // every frame.
            GM.themeChangeChk = false;

            // Since nothing here calls SetActive(false), objects turned on earlier, under a higher
            // score or another stage, stay on after this pass.
            if (GM.stageChkNum == 1)
            {
                if (GM.totalScore_s1 >= 10000)
                {
                    _Obj1.SetActive(true);
                }
                if (GM.totalScore_s1 >= 20000)
                {
                    _Obj2.SetActive(true);
                }
                if (GM.totalScore_s1 >= 30000)
                {
                    _Obj3.SetActive(true);
                }
                if (GM.totalScore_s1 >= 40000)
                {
                    _Obj4.SetActive(true);
                }
                if (GM.totalScore_s1 >= 50000)
                {
                    _Obj5.SetActive(true);
                }
                if (GM.totalScore_s1 >= 60000)
                {
                    _Obj6.SetActive(true);
                }
                if (GM.totalScore_s1 >= 70000)
                {
                    _Obj7.SetActive(true);
                }
                if (GM.totalScore_s1 >= 80000)
                {
                    _Obj8.SetActive(true);
                }
                if (GM.totalScore_s1 >= 90000)
                {
                    _Obj9.SetActive(true);
                }
                if (GM.totalScore_s1 >= 100000)
                {
                    // These are the same 10000-step thresholds as in Start; change both places
                    // together.
                    _Obj10.SetActive(true);
                }
            }
            else if (GM.stageChkNum == 2)
            {
                // These are the same doubled stage 2 thresholds as in Start; keep both copies in
                // step.
                if (GM.totalScore_s2 >= 20000)
                {
                    _Obj1.SetActive(true);
                }
                if (GM.totalScore_s2 >= 40000)
                {
                    _Obj2.SetActive(true);
                }
                if (GM.totalScore_s2 >= 60000)
                {
                    _Obj3.SetActive(true);
                }
                if (GM.totalScore_s2 >= 80000)
                {
                    _Obj4.SetActive(true);
                }
                if (GM.totalScore_s2 >= 100000)
                {
                    _Obj5.SetActive(true);
                }
                if (GM.totalScore_s2 >= 120000)
                {
                    _Obj6.SetActive(true);
                }
                if (GM.totalScore_s2 >= 140000)
                {
                    _Obj7.SetActive(true);
                }
                if (GM.totalScore_s2 >= 160000)
                {
                    _Obj8.SetActive(true);
                }
                if (GM.totalScore_s2 >= 180000)
                {
                    _Obj9.SetActive(true);
                }
                if (GM.totalScore_s2 >= 200000)
                {
                    _Obj10.SetActive(true);
                }
            }
        }
    }
}
