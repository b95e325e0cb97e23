/*
 * Plays one-shot sound effects on this object's AudioSource when other scripts raise the static
 * hitSound or moveSound flag, and keeps the object alive across scene loads.
 */
using UnityEngine;

public class EftSoundMgr : MonoBehaviour
{
    public AudioClip _hitEft = null;
    public AudioClip _moveEft = null;
    public static bool hitSound = false;
    public static bool moveSound = false;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
        
    }

    void Update()
    {
        // While sound is off the flags are not cleared, so a request made then still plays once
        // sound is switched back on.
        if(GM.soundOnChk)
        {
            if (hitSound == true)
            {
                Hit();
                hitSound = false;
            }

            if (moveSound == true)
            {
                Move();
                moveSound = false;
            }
        }         
    }

    void Hit()
    {
        GetComponent<AudioSource>().PlayOneShot(_hitEft);
    }

    void Move()
    {
        GetComponent<AudioSource>().PlayOneShot(_moveEft);
    }
}
