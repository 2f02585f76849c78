using UnityEngine;

/// <summary>
/// Scales this effect by particleScale, relative to the scale it started with; a change is applied
/// on the next frame.
/// </summary>
public class ParticleScaler : MonoBehaviour
{
    public float particleScale = 1f;

    private float appliedScale = 1f;
    private Vector3 baseScale;

    void Start()
    {
        baseScale = transform.localScale;
    }

    void Update()
    {
        if (particleScale != appliedScale)
        {
            appliedScale = particleScale;
            transform.localScale = baseScale * particleScale;
        }
    }
}
