/*
 * Runs one monster skill cast as a timed coroutine. SetObject expects the Enemy at index 1, takes
 * its spawn point (falling back to its transform) and its animator, and may attach this object to
 * one of its skill spawn points before starting StartReleaseSkill. The coroutine spawns the effect
 * under the spawn point, waits delaytime when beforePlay is set, and fires the skillName trigger.
 * It then waits phaseTime and destroys the effect and this object.
 */
using UnityEngine;
using System.Collections;

public class MonsterSkill : MonoBehaviour
{
    public string skillName;
    public Animator ani;
    public int indexPos;
    public GameObject effect;
    public float delaytime;
    public bool isChild = true;
    public float phaseTime = 5f;
    public bool beforePlay;
    [HideInInspector]
    public Enemy enemy;
    private Transform spawnPos;
    private GameObject barrage;
    private GameObject go;

    public virtual void SetObject(object[] array)
    {
        enemy = array[1] as Enemy;
        spawnPos = enemy.spawnPoint;
        spawnPos = spawnPos != null ? spawnPos : enemy.transform;
        ani = enemy.Ani;
        if (enemy.skillSpawnPoints != null && enemy.skillSpawnPoints.Length > 0)
        {
            if (isChild)
            {
                // With isChild set, this object is parented to the spawn point and follows it.
                // Otherwise it is only placed there once. indexPos must be a valid index into
                // skillSpawnPoints.
                transform.parent = enemy.skillSpawnPoints[indexPos];
                transform.localPosition = Vector3.zero;
            }
            else
            {
                transform.position = enemy.skillSpawnPoints[indexPos].position;
            }
        }

        StartCoroutine(StartReleaseSkill());
    }

    public IEnumerator StartReleaseSkill()
    {
        barrage = null;
        go = null;
        if (effect != null)
        {
            go = GameObject.Instantiate(effect) as GameObject;
            go.transform.parent = spawnPos;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }
        if (beforePlay)
        {
            yield return new WaitForSeconds(delaytime);
        }


        if (ani != null && !string.IsNullOrEmpty(skillName))
        {
            ani.SetTrigger(skillName);
        }

        yield return new WaitForSeconds(phaseTime);
        if (go != null)
        {
            GameObject.Destroy(go);
        }
        GameObject.Destroy(gameObject);
    }
}
