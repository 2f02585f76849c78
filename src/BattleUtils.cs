using UnityEngine;

/// <summary>
/// Helpers shared by the battle scripts.
/// </summary>
public static class BattleUtils
{
    /// <summary>
    /// Appends a value to a '|' separated record, e.g. "12.5" then 30 gives "12.5|30". An empty
    /// record takes the value alone.
    /// </summary>
    public static string AppendFloatStr(string str, float val)
    {
        if (string.IsNullOrEmpty(str))
        {
            return val.ToString();
        }
        return str + "|" + val.ToString();
    }

    /// <summary>
    /// Instantiates prefab under parent at the parent's origin, keeping the prefab's local
    /// rotation and scale and taking the parent's layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = prefab.transform.localRotation;
        t.localScale = prefab.transform.localScale;
        go.layer = parent.layer;
        return go;
    }

    /// <summary>
    /// Instantiates prefab at a world position and rotation, with no parent.
    /// </summary>
    public static GameObject AddChild(Vector3 position, Quaternion rotation, GameObject prefab)
    {
        return Object.Instantiate(prefab, position, rotation) as GameObject;
    }
}
