/*
 * When destroyWhenOutOfScreen is set, combines the visibility of every listed renderer and logs
 * each value, plus the combined result when at least one is not visible.
 */
using UnityEngine;

public class BulletUtility : MonoBehaviour
{
    public bool destroyWhenOutOfScreen = true;
    public Renderer[] renderers;

    public void DeleteOutOfScreen()
    {
        if (destroyWhenOutOfScreen)
        {
            bool allinvisible = true;
            foreach (Renderer r in renderers)
            {
                Debuger.Log(r.isVisible);
                // The &= keeps allinvisible true only while every renderer reports visible; an
                // empty array leaves it true.
                allinvisible &= r.isVisible;
            }
            if (!allinvisible)
            {
                Debuger.Log(allinvisible);
            }
        }
    }
}
