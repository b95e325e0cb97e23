/*
 * Handles the title screen: the first press starts a white fade and loads build scene 2 two
 * seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleTrance : MonoBehaviour
{
    public static bool startBtnOn;
    public GameObject _bg1;
    public UISprite _title;
    private bool btn1Chk, pro1Chk, pro2Chk, pro3Chk;

    void Start()
    {
        btn1Chk = pro1Chk = pro2Chk = pro3Chk = false;
        _bg1.SetActive(true);                
    }

    // Update is called once per frame
    void Update()
    {     
    }

    void NextScene()
    {
        SceneManager.LoadScene(2);
    }

    public void Title()
    {
        // Later presses are ignored.
        if (!btn1Chk)
        {            
            btn1Chk = true;
            FadeEffect.fadeOut_white = true;
            // Invoke finds NextScene by its name, so renaming that method silently stops the scene
            // change.
            Invoke("NextScene", 2);
        }
    }
    public void LinkBtn()
    {        
        Application.OpenURL("market://details?id=com.example.game");
    }
}
