/*
 * Value-type record of saved flags, settings and scores, with best and per-stage totals kept as
 * separate fields, marked serializable so it can be stored and restored as one unit.
 */
using UnityEngine;
using System;

[Serializable] // 이지식 직렬화
public struct SaveInfo
{
    public bool save_firstChk;
    public bool save_noAdsChk;
    public bool save_soundOnChk;

    public int save_bestScore;
    public int save_totalScore_st1;
    public int save_totalScore_st2;

    public bool save_numberChk;
    public bool savedogChangeChk;
    public int  save_stageChkNum;    
    public int save_languageNun;

    public bool save_renewalchk;
    public int save_item_clear;
    public int save_item_upgrade;

    public int save_animalmode;
}
