using UnityEngine;

/// <summary>
/// Plays its clip when CiSoundPlay is called by name, for example from an animation event.
/// </summary>
public class CiSound : MonoBehaviour
{
    public AudioClip _catSound;
    void Start ()
    {
	}

    // Update is called once per frame
    void Update()
    {

    }
    void CiSoundPlay()
    {
        // The AudioSource must be on the same object.
        GetComponent<AudioSource>().clip = _catSound;
        GetComponent<AudioSource>().Play();
    }
}
