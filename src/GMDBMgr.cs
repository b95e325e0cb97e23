/*
 * Saves and loads GM's Cat_DB item dictionary under the "MemStrGDB" PlayerPrefs key, carrying out
 * each request raised through its static flags on the next Update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

[Serializable]
public class GMDBMgr : MonoBehaviour
{
    Dictionary<int, ItemInfo> saveGDB = new Dictionary<int, ItemInfo>();

    public static bool saveData = false;
    public static bool loadData = false;
    public static bool ableSaveChk = false;

    void Awake()
    {
    }

    void OnEnable()
    {
    }

    void Start()
    {
        saveData = false;
        ableSaveChk = false;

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

    void LoadData()
    {
        // Without the key, saveGDB keeps its current contents. Otherwise it is replaced by the
        // decoded dictionary, and SaveDataBinder limits which types the stream may name.
        if (PlayerPrefs.HasKey("MemStrGDB"))
        {
            string MemStr = PlayerPrefs.GetString("MemStrGDB");

            byte[] bytes = Convert.FromBase64String(MemStr);
            MemoryStream ms = new MemoryStream(bytes);

            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();


            saveGDB = (Dictionary<int, ItemInfo>)bf.Deserialize(ms);
        }
    }
    void SaveData()
    {
        // Takes GM's dictionary by reference, so the bytes reflect Cat_DB as it stands at the
        // moment of saving.
        saveGDB = GM.Cat_DB;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();

        bf.Serialize(ms, saveGDB);
        string MemStr = Convert.ToBase64String(ms.GetBuffer());
        PlayerPrefs.SetString("MemStrGDB", MemStr);
        PlayerPrefs.Save();
    }

    void OnDisable()
    {
    }
}
