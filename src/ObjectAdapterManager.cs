/*
 * Chooses which prefab to instantiate based on GameData.isHighQuality, through a singleton found
 * in the scene or created on first use. For a GameObj it spawns the high or the low variant and
 * returns null when that variant is unset. The GameObject overloads spawn, directly or from the
 * object pool, only in high quality and otherwise return null, so callers must handle a null
 * result.
 */
using UnityEngine;
public class ObjectAdapterManager : MonoBehaviour
{

    private static ObjectAdapterManager ins;

    public static ObjectAdapterManager GetIns()
    {
        if (ins == null)
        {
            ins = FindObjectOfType(typeof(ObjectAdapterManager)) as ObjectAdapterManager;
            if (ins == null)
            {
                ins = new GameObject("ObjectAdapterManager").AddComponent<ObjectAdapterManager>();
            }
        }
        return ins;
    }

    private void OnDestroy()
    {
        if (ins != null)
        {
            ins = null;
        }
    }

    public bool on
    {
        get { return GameData.isHighQuality; }
    }


    public GameObject AdapterInstantiate(GameObj gameObj, Vector3 position, Quaternion rotation)
    {
        GameObject go = null;
        if (!on)
        {
            if (gameObj.lowGo)
            {
                go = Instantiate(gameObj.lowGo, position, rotation) as GameObject;
            }
        }
        else
        {
            if (gameObj.hignGo)
            {
                go = Instantiate(gameObj.hignGo, position, rotation) as GameObject;
            }
        }
        return go;
    }
    public GameObject AdapterInstantiate(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject go = null;
        if (on)
        {
            go = Instantiate(prefab, position, rotation) as GameObject;
        }
        return go;
    }
    /// <summary>
    /// The pool is looked up by the prefab's name, so differently named copies of the same prefab
    /// are spawned as different entries.
    /// </summary>
    public GameObject AdapterPoolInstantiate(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject go = null;
        if (on)
        {
            go = ObjectPoolManager.instance.Spawner(prefab.name, position, rotation);
        }
        return go;
    }

}
/// <summary>
/// Holds the high-quality and low-quality prefabs of one object for AdapterInstantiate.
/// </summary>
[System.Serializable]
public class GameObj
{
    public GameObject hignGo;
    public GameObject lowGo;
}
