using UnityEngine;

/// <summary>
/// Splash timing: the white fade-out starts at 2.5 seconds and scene index 1 loads at 5 seconds.
/// </summary>
public class CiTrance : MonoBehaviour
{
    float timer;
    float timer2;
    bool start_fade;
    bool start2_fade;
    void Start()
    {
        start2_fade = false;
        start_fade = false;
        timer = 0;
        timer2 = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(!start_fade)
        {
            timer += Time.deltaTime;

            if (!start2_fade)
            {
                timer2 += Time.deltaTime;
                if (timer2 > 2.5f)
                {
                    start2_fade = true;
                    FadeEffect.fadeOut_white = true;
                }
            }
            
            if (timer > 5)
            {
                timer = 0;
                UnityEngine.SceneManagement.SceneManager.LoadScene(1);
                // Set after LoadScene so the load is requested only once.
                start_fade = true;
            }
        }
	}
}
