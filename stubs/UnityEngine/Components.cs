// Stand-in for the Unity engine: the built-in components that the scripts use.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal string trigger;

        /// <summary>
        /// Only the last name is kept, and no state machine reacts to it, unlike Unity's Animator.
        /// </summary>
        public void SetTrigger(string name) { trigger = name; }
    }

    public class AudioClip : Object { }

    /// <summary>Prints what it plays, so that a run shows what sounds.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        internal bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound: play " + clip.name);
        }

        public void Stop()
        {
            if (isPlaying) Debug.Log("sound: stop " + clip.name);
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot) { Debug.Log("sound: " + oneShot.name); }
    }

    public class ParticleSystem : Component { }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 1;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get
            {
                return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>
        /// Treats the camera as orthographic and unrotated; Unity uses the camera's real rotation
        /// and projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float w = rect.width * Screen.width, h = rect.height * Screen.height;
            Vector3 d = position - transform.position;
            return new Vector3(
                rect.x * Screen.width + (0.5f + d.x * h / (2 * orthographicSize * w)) * w,
                rect.y * Screen.height + (0.5f + d.y / (2 * orthographicSize)) * h,
                d.z);
        }
    }
}
