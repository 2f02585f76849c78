/*
 * Keeps pools keyed by prefab name. Each PoolLibrary pre-creates up to startAmount inactive copies
 * under a holder object, hands them out with Spawner and takes them back with Release, creating no
 * more than maxAmount in all. ObjectPoolManager sets instance in Awake, builds and registers every
 * pool in Start, and finds a released clone's pool by stripping "(Clone)" from its name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PoolLibrary
{
    [Range(0, 200)]
    public int startAmount;
    [Range(0, 500)]
    public int maxAmount;
    public GameObject prefab;

    private Queue<GameObject> objectActiveQueue;
    private Queue<GameObject> objectUnActiveQueue;
    /// <summary>
    /// Pre-created copies sit at y = 10000 while inactive.
    /// </summary>
    private Vector3 fpos = new Vector3(0,10000,0);

    private Transform p;
    /// <summary>
    /// sum counts every copy this pool has instantiated; releasing does not lower it, so it bounds
    /// the pool's total size.
    /// </summary>
    private int sum;

    public void Init()
    {
        sum = 0;
        objectActiveQueue = new Queue<GameObject>();
        objectUnActiveQueue = new Queue<GameObject>();

        // Init reads ObjectPoolManager.instance, so it must run after the manager's Awake, as
        // calling it from Start ensures.
        p = new GameObject(prefab.name).transform;
        p.parent = ObjectPoolManager.instance.transform;
        p.localPosition = Vector3.zero;
        p.localRotation = Quaternion.identity;
        p.localScale = Vector3.one;

        for (int i = 0; i < startAmount; i++)
        {
            // If startAmount exceeds maxAmount, pre-creation stops at maxAmount; for example, 10
            // and 6 give 6 copies.
            if(sum >= maxAmount)
            {
                return;
            }
        
            GameObject obj = GameObject.Instantiate(prefab, fpos, Quaternion.identity) as GameObject;
            obj.transform.parent = p;
            sum++;

            obj.SetActive(false);
            objectUnActiveQueue.Enqueue(obj);
        }
    }
    public GameObject Spawner(Vector3 position, Quaternion rotation)
    {
        GameObject go = null;
        if (objectUnActiveQueue.Count != 0)
        {
            go = objectUnActiveQueue.Dequeue();
           
            // The copy is activated before it is moved, so its OnEnable runs while it is still at
            // its old position.
            go.SetActive(true);
            go.transform.position = position;
            go.transform.rotation = rotation;

            objectActiveQueue.Enqueue(go);
           
            return go;
        }
        else
        {
            // With no idle copy and maxAmount copies already made, the caller gets null.
            if(sum >= maxAmount)
            {
                return null;
            }
            else
            {

            // New copies are created active at the requested position and rotation.
            go = GameObject.Instantiate(prefab, position, rotation) as GameObject;
            sum++;

            go.transform.parent = p;
            objectActiveQueue.Enqueue(go);
            return go;
            }
        }
    }
    public void Release(GameObject obj)
    {
        obj.SetActive(false);
        objectUnActiveQueue.Enqueue(obj);
    }
}
public class ObjectPoolManager : MonoBehaviour
{
    public PoolLibrary[] pools;
    public static ObjectPoolManager instance;


    public Dictionary<string, PoolLibrary> objectPools;

    #region unity3d function
    void Awake()
    {
        instance = this;
        objectPools = new Dictionary<string, PoolLibrary>();
    }

    void OnDestroy()
    {
        if (instance != null)
        {
            instance = null;
        }
    }

    void Start()
    {
        foreach (PoolLibrary item in pools)
        {
            item.Init();
            // Dictionary.Add throws on a second pool with the same prefab name, which stops Start
            // before the remaining pools.
            objectPools.Add(item.prefab.name, item);
        }
    }
    #endregion

    public GameObject Spawner(string name, Vector3 position, Quaternion rotation)
    {
        if(objectPools.ContainsKey(name))
        {
            return objectPools[name].Spawner(position, rotation);
        }
        else
        {
            Debuger.LogError("对象池中没有关键字：" + name);
            return null;
        }
    }

    public bool Release(GameObject obj)
    {
        string name = obj.name;
        // Instantiate appends "(Clone)" to names, so "Bat(Clone)" maps back to pool "Bat"; an
        // object renamed otherwise is not found and Release returns false.
        if (name.Contains("(Clone)"))
        {
            name = name.Replace("(Clone)", string.Empty);
        }
        if (objectPools.ContainsKey(name))
        {
            objectPools[name].Release(obj);
            return true;
        }
        return false;
    }

    public void DelayRelease(GameObject obj, float time)
    {
        StartCoroutine(IeRelease(obj, time));
    }

    /// <summary>
    /// The wait runs on the manager, so it continues even if obj is deactivated before it ends.
    /// </summary>
    IEnumerator IeRelease(GameObject obj,float time)
    {
        yield return new WaitForSeconds(time);
        Release(obj);
    }

}
