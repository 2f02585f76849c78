/*
 * Spawns the effect prefab, if one is set, at this object's position when the object is destroyed.
 */
using UnityEngine;

public class Bullet_AttIce : MonoBehaviour
{
    public GameObject effect;

    void CreateEffect()
    {
        // create effect
        if (effect != null)
        {
            Instantiate(effect, transform.position, Quaternion.identity);
        }
    }

    void OnDestroy()
    {
        CreateEffect();
    }
}
