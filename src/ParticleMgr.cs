using UnityEngine;

public class ParticleMgr : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Inactive children are skipped, and children added after Start keep their own sorting
        // order.
        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();        
        for (int i = 0; i < particles.Length; i++)
        {
            // All child particles share order 3100, set once here.
            particles[i].GetComponent<Renderer>().sortingOrder = 3100;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}
}
