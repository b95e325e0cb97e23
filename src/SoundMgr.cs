/*
 * Keeps one audio object alive across scene loads; it plays the title clip when a static flag
 * requests it and stops playback while sound is off or when a stop is requested.
 */
using UnityEngine;

public class SoundMgr : MonoBehaviour
{
    public AudioClip _titleBgm;

    public static bool robyBgmOn, titleBgmOn, houseBgmOn, bgmStop;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {
        if (GM.soundOnChk)
        {
            // A title request made while sound is off stays set, so the clip plays once sound is
            // turned back on.
            if (titleBgmOn)
            {
                TitleSound();
                titleBgmOn = false;
            }
        }
        else
        {
            BgmStop();
        }

        if (bgmStop)
        {
            bgmStop = false;
            BgmStop();
        }
    }
    void TitleSound()
    {
        GetComponent<AudioSource>().clip = _titleBgm;
        GetComponent<AudioSource>().Play();
    }    
    void BgmStop()
    {
        GetComponent<AudioSource>().Stop();
    }
}
