/*
 * Spawns each prefab in array order at this object's position, one every interval seconds, and
 * gives each an Animation that plays the shared clip.
 */
using UnityEngine;
using System.Collections;

public class BatHelper : MonoBehaviour
{
    public GameObject[] prefabs;
    public float interval;
    public AnimationClip clip;

    private Animation ani;

    IEnumerator Start()
    {
        int count = prefabs.Length;
        for (int i = 0; i < count; i++)
        {
            var bat = Instantiate(prefabs[i]) as GameObject;
            bat.transform.position = transform.position;
            ani = bat.AddMissingComponent<Animation>();
            ani.AddClip(clip, clip.name);
            ani.clip = clip;
            ani.Play(clip.name);
            // The wait also follows the last spawn, so the coroutine ends interval seconds after
            // the final bat.
            yield return new WaitForSeconds(interval);
        }
    }
}
