/*
 * When ObjectAdapterManager's on flag is false at Start, turns off emission on the assigned
 * particle systems, or on all child systems if none were assigned.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour
{
    [SerializeField] ParticleSystem[] particles;

	void Awake () {
        if (particles.Length == 0)
        {
            particles = GetComponentsInChildren<ParticleSystem>();
        }
	}

    void Start()
    {
        if (!ObjectAdapterManager.GetIns().on)
        {
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].enableEmission = false;
            }

        }
    }
}
