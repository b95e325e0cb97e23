/*
 * Walks an animal sprite into its resting spot and switches its Animator between walk and stop.
 * While newAnimalStartChk is set, Update moves the object each frame by the speeds Start chose. It
 * then checks limits on localPosition that depend on animalNum: passing the y limit stops the
 * descent, and passing the x limit ends the walk. Once the flag is off, the animation follows
 * BgMove.meter instead.
 */
using UnityEngine;

public class AnimalMgr : MonoBehaviour {

    /// <summary>
    /// Setting this true starts the walk-in. Update clears it when the slot's x limit is passed,
    /// and nothing in this class sets it true again.
    /// </summary>
    public bool newAnimalStartChk;
    public int animalNum;
    /// <summary>
    /// Horizontal and vertical speeds in units per second, scaled by Time.deltaTime in Update; at
    /// 60 frames per second the −0.5 descent is about 0.0083 units per frame.
    /// </summary>
    float xSpeed;
    float ySpeed;
    public UISprite body1;
    public UISprite body2;


    void Start () {
        // Every animal starts by moving down. Update sets this to zero once the y limit is passed
        // and nothing restores it, so any later movement is horizontal only.
        ySpeed = -0.5f;

        // Odd numbers drift right (+0.1/s) and even numbers drift left, so odd slots use x > limit
        // and even slots use x < limit. A negative odd animalNum gives -1 here, matches neither
        // branch and leaves xSpeed at 0.
        if (animalNum % 2 == 1)
        {
            xSpeed = 0.1f;
        }

        else if (animalNum % 2 == 0)
        {
            xSpeed = -0.1f;
        }

    }
	
	
	void Update () {
	
        if(newAnimalStartChk)
        {
            // Translate with three floats moves along the object's own axes, while the limits
            // below read localPosition in the parent's space. The walk trigger is set again on
            // every frame of the walk.
            gameObject.transform.Translate(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, 0);
            GetComponent<Animator>().SetTrigger("walk");

            // Each slot has its own y and x limit. The y check only stops the descent, and the x
            // check alone ends the walk, so if x is passed first the animal stops above its y
            // limit. An animalNum outside 1 to 14 matches no branch, so the object keeps moving.
            if (animalNum == 1)
            {
                if (gameObject.transform.localPosition.y < -51)
                {
                    ySpeed = 0;
                }

                // Odd slots move right, so arriving means x rising past the limit; for slot 1 the
                // walk ends once x exceeds −40.
                if (gameObject.transform.localPosition.x > -40)
                {
                    // Clearing the flag hands control to the else branch from the next frame on;
                    // in this frame stop is set after walk.
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if(animalNum == 2)
            {
                if (gameObject.transform.localPosition.y < -16)
                {
                    ySpeed = 0;
                }

                // Even slots move left, so the test becomes x falling below the limit, here 48.
                if (gameObject.transform.localPosition.x < 48)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 3)
            {
                if (gameObject.transform.localPosition.y < -80)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x > -103)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 4)
            {
                if (gameObject.transform.localPosition.y < -80)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x < 53)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 5)
            {
                if (gameObject.transform.localPosition.y < -8)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x > -123)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 6)
            {
                if (gameObject.transform.localPosition.y < -63)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x < 142)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 7)
            {
                if (gameObject.transform.localPosition.y < -55)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x > -185)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 8)
            {
                if (gameObject.transform.localPosition.y < -6)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x < 211)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 9)
            {
                if (gameObject.transform.localPosition.y < -80)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x > -245)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 10)
            {
                if (gameObject.transform.localPosition.y < -81)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x < 226)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 11)
            {
                if (gameObject.transform.localPosition.y < -10)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x > -263)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 12)
            {
                if (gameObject.transform.localPosition.y < -20)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x < 309)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 13)
            {
                if (gameObject.transform.localPosition.y < -61)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x > -322)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }

            else if (animalNum == 14)
            {
                if (gameObject.transform.localPosition.y < -81)
                {
                    ySpeed = 0;
                }

                if (gameObject.transform.localPosition.x < 318)
                {
                    newAnimalStartChk = false;
                    GetComponent<Animator>().SetTrigger("stop");
                }
            }


        }

        else
        {
            // Once settled, the animal keeps pace with the background: it plays walk while the
            // static BgMove.meter is positive and stop at zero or below, again triggered every
            // frame.
            if (BgMove.meter > 0)
            {
                GetComponent<Animator>().SetTrigger("walk");
            }

            else
            {
                GetComponent<Animator>().SetTrigger("stop");
            }
        }
        
	}
}
