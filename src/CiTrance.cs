/*
 * Times a splash screen: 2.5 seconds in, it requests a white fade-out, and at 5 seconds it loads
 * build index 1. loadChk then stops further counting.
 */
using UnityEngine;

public class CiTrance : MonoBehaviour
{
    float loadTimer;
    float fadeTimer;
    bool loadChk;
    bool fadeChk;
    void Start()
    {
        fadeChk = false;
        loadChk = false;
        loadTimer = 0;
        fadeTimer = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(!loadChk)
        {
            loadTimer += Time.deltaTime;

            if (!fadeChk)
            {
                fadeTimer += Time.deltaTime;
                if (fadeTimer > 2.5f)
                {
                    fadeChk = true;
                    FadeEffect.fadeOut_white = true;
                }
            }
            
            if (loadTimer > 5)
            {
                loadTimer = 0;
                UnityEngine.SceneManagement.SceneManager.LoadScene(1);
                loadChk = true;
            }
        }
	}
}
