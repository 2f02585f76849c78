/*
 * Grows the object linearly from startScale to endScale over scaleTime, then optionally fades the
 * sprite and sets any attached bullet's acceleration to afterAcceleration, destroying the object
 * at lifeTime.
 */
using UnityEngine;

public class FlameComponent : PausableObject
{
    float timer;

    public bool Fade;
    public float startScale = 0.3f;
    public float endScale = 1.4f;
    public float lifeTime = 1.8f;
    public float scaleTime = 1.4f;
    public float afterAcceleration = -1;

    // Use this for initialization
    protected void Start()
    {
        timer = 0;
        transform.localScale = Vector3.one * startScale;
    }

    protected override void UpdateProcess()
    {
        UpdateProcess(Time.deltaTime * speedRatio);
    }

    protected virtual void UpdateProcess(float deltaTime)
    {
        timer += deltaTime;
        if (timer < scaleTime)
        {
            // Example: start 0.3, end 1.4 and scaleTime 1.4 give scale 0.85 at 0.7 s.
            transform.localScale = Vector3.one * (startScale + timer * (endScale - startScale) / (scaleTime));
            // The sorting order climbs by 2 every frame in both phases.
            GetComponent<Renderer>().sortingOrder += 2;
        }
        else
        {
            SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer>();
            if (Fade && sr)
            {
                Color c = sr.color;
                // Alpha falls from 1 at scaleTime to 0 at lifeTime.
                c.a = 1 - (timer - scaleTime) / (lifeTime - scaleTime);
                sr.color = c;
            }

            BulletComponent bulletComp = gameObject.GetComponent<BulletComponent>();
            if (bulletComp)
            {
                bulletComp.SetSAcceleration(afterAcceleration);
            }
            GetComponent<Renderer>().sortingOrder += 2;
        }

        if (timer >= lifeTime)
        {
            Destroy(gameObject);
            
        }
    }
}
