/*
 * After delay seconds, fires the Sm animator trigger; when OnPlayFinished is called, spawns the
 * explosion prefab at the first child's position.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 从岩浆中冲出子弹
/// </summary>
public class MissileHelper : MonoBehaviour
{

    public Animator ani;
    public float delay;
    public GameObject explosion;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);
        // The check lets the helper run without an Animator assigned.
        if (ani)
        {
            ani.SetTrigger("Sm");
        }
    }

    void OnPlayFinished()
    {
        if (explosion)
        {
            GameObject ex = GameObject.Instantiate(explosion) as GameObject;
            Transform t = transform.GetChild(0);
            t = t ? t : transform;

            ex.transform.position = t.position;
        }
    }

}
