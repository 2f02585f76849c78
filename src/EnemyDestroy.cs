/*
 * Lets an outside trigger, such as an animation event or SendMessage, destroy this GameObject
 * through a private parameterless method.
 */
using UnityEngine;

public class EnemyDestroy : MonoBehaviour 
{
    private void DestroyMosnterWhenAnimationComplete()
    {
        Destroy(gameObject);
    }
}
