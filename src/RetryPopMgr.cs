using UnityEngine;

public class RetryPopMgr : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Checked every frame: the label is white while the bonus flag is off and grey once it is
        // set.
        if (!BlockController.dubbleBonusChk)
        {
            _ads.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            _ads.color = new Color32(114, 114, 114, 255);
        }        
	}
    public UILabel _ads;
}
