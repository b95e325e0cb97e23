/*
 * Saves a snapshot of the static game state held in GM to PlayerPrefs and restores it, and keeps
 * its object alive across scene loads. Other scripts ask for work by setting the static saveData
 * or loadData flag. Update carries out the request on its next frame and then clears the flag. A
 * save copies GM fields into a SaveInfo, serializes it with BinaryFormatter, Base64-encodes the
 * bytes and stores the text under the "GameData" key. OnDisable writes the same snapshot without
 * waiting for a request. LoadData reverses these steps through SaveDataBinder and copies the
 * fields back into GM, adjusting two values on the way.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Purchasing;

public class DataManager : MonoBehaviour
{
    /// <summary>
    /// Other scripts set this to ask for one save. Update clears it only after SaveData returns, so
    /// if SaveData throws, the flag stays set and the save runs again next frame.
    /// </summary>
    public static bool saveData = false;
    public static bool loadData = false;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void OnEnable()
    {
        // Runs when the component is enabled. For objects loaded together in a scene this comes
        // before every Start, so GM.Start can already read loaded values such as firstChk and
        // renewalPopChk.
        LoadData();
    }

    void Start()
    {
        
    }

    void Update()
    {
        if (saveData == true)
        {
            SaveData();
            saveData = false;
        }

        if (loadData == true)
        {
            LoadData();
            loadData = false;
        }
    }

    void SaveData()
    {
        SaveInfo saveInfo = new SaveInfo();
        

        // curScore is not part of the snapshot; only the fields copied below survive a restart.
        saveInfo.save_bestScore = GM.bestScore;
        saveInfo.save_stageChkNum = GM.stageChkNum;

        saveInfo.save_firstChk = GM.firstChk;

        saveInfo.save_noAdsChk = GM.noAdsChk;
        saveInfo.save_soundOnChk = GM.soundOnChk;
        saveInfo.save_numberChk = GM.numberOnChk;

        saveInfo.savedogChangeChk = GM.dogChangeChk;       
        saveInfo.save_totalScore_st1 = GM.totalScore_s1;
        saveInfo.save_totalScore_st2 = GM.totalScore_s2;

        saveInfo.save_languageNun = GM.languageNum;
        
        saveInfo.save_renewalchk = GM.renewalPopChk;

        saveInfo.save_item_clear = GM.item_Cleaner;
        saveInfo.save_item_upgrade = GM.item_Upgrade;

        saveInfo.save_animalmode = GM.AnimalChangeChk;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();

        bf.Serialize(ms, saveInfo);
        string MemStr = Convert.ToBase64String(ms.GetBuffer());
        PlayerPrefs.SetString("GameData", MemStr);
        PlayerPrefs.Save();
    }

    void OnDisable()
    {
        SaveInfo saveInfo = new SaveInfo();
        

        saveInfo.save_bestScore = GM.bestScore;
        saveInfo.save_stageChkNum = GM.stageChkNum;

        saveInfo.save_firstChk = GM.firstChk;

        saveInfo.save_noAdsChk = GM.noAdsChk;
        saveInfo.save_soundOnChk = GM.soundOnChk;
        saveInfo.save_numberChk = GM.numberOnChk;

        saveInfo.savedogChangeChk = GM.dogChangeChk;        
        saveInfo.save_totalScore_st1 = GM.totalScore_s1;
        saveInfo.save_totalScore_st2 = GM.totalScore_s2;

        saveInfo.save_languageNun = GM.languageNum;
        saveInfo.save_renewalchk = GM.renewalPopChk;

        saveInfo.save_item_clear = GM.item_Cleaner;
        saveInfo.save_item_upgrade = GM.item_Upgrade;

        saveInfo.save_animalmode = GM.AnimalChangeChk;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();

        bf.Serialize(ms, saveInfo);
        string MemStr = Convert.ToBase64String(ms.GetBuffer());
        PlayerPrefs.SetString("GameData", MemStr);
        PlayerPrefs.Save();
    }

    void LoadData()
    {
        // With no saved key nothing changes and GM keeps its defaults. A malformed string, or a
        // type the binder rejects, throws before any GM field is assigned.
        if (PlayerPrefs.HasKey("GameData"))
        {
            string MemStr = PlayerPrefs.GetString("GameData");
            
            byte[] bytes = Convert.FromBase64String(MemStr);
            MemoryStream ms = new MemoryStream(bytes);

            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            SaveInfo saveInfo = (SaveInfo)bf.Deserialize(ms);
        
            GM.bestScore = saveInfo.save_bestScore;
            GM.totalScore_s1 = saveInfo.save_totalScore_st1;
            GM.totalScore_s2 = saveInfo.save_totalScore_st2;
            GM.numberOnChk = saveInfo.save_numberChk;
            GM.firstChk = saveInfo.save_firstChk;
            GM.noAdsChk = saveInfo.save_noAdsChk;
            GM.soundOnChk = saveInfo.save_soundOnChk;
            GM.dogChangeChk = saveInfo.savedogChangeChk;

            // A stored stage of 0 becomes 1, which matches GM's default. Any other value,
            // negatives included, is copied as is.
            if (saveInfo.save_stageChkNum == 0)
            {
                saveInfo.save_stageChkNum = 1;
                GM.stageChkNum = saveInfo.save_stageChkNum;
            }
            else
            {
                GM.stageChkNum = saveInfo.save_stageChkNum;
            }

            // Only 0 and 1 are kept; for example, a stored 2 or -1 resets the mode to 0.
            if(saveInfo.save_animalmode == 0 || saveInfo.save_animalmode == 1)
            {
                GM.AnimalChangeChk = saveInfo.save_animalmode;
            }
            else
            {
                GM.AnimalChangeChk = 0;
            }

            GM.languageNum = saveInfo.save_languageNun;

            GM.renewalPopChk = saveInfo.save_renewalchk;
            
            GM.item_Cleaner = saveInfo.save_item_clear;
            GM.item_Upgrade = saveInfo.save_item_upgrade;
        }
    }
}
