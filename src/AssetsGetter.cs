using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the art assets a battle or screen needs, by name: AddAsset loads one through Resources,
/// GetAsset hands it out, ReleaseAllAsset drops them all.
/// </summary>
public class AssetsGetter
{
    private static AssetsGetter instance;

    public static AssetsGetter Instance
    {
        get
        {
            if (instance == null)
                instance = new AssetsGetter();
            return instance;
        }
    }

    /// <summary>
    /// One loaded asset and how long it is kept.
    /// </summary>
    public class ObjectData
    {
        public enum AssetType
        {
            Weak,
            Strong,
        }

        public Object asset;
        public AssetType type;
    }

    public delegate void CallBack_LoadAssetAsync(Object obj);

    private Dictionary<string, ObjectData> asset_Dic = new Dictionary<string, ObjectData>();
    // Asset name to the bundle that holds it, from the asset list DB.
    private Dictionary<string, string> assetLocDB_Dic = new Dictionary<string, string>();
    private List<AssetsGetter_AsynLoader> loader_List = new List<AssetsGetter_AsynLoader>();

    /// <summary>
    /// Number of names AddAssetAsyn has loaded so far.
    /// </summary>
    public int LoadCount;

    public void AddAssetLocDB(string name, string bundlename)
    {
        assetLocDB_Dic[name] = bundlename;
    }

    public void AddAsset(string name, ObjectData.AssetType type = ObjectData.AssetType.Strong)
    {
        if (asset_Dic.ContainsKey(name))
            return;
        ObjectData data = new ObjectData();
        data.asset = Resources.Load(name);
        data.type = type;
        asset_Dic.Add(name, data);
    }

    public Object GetAsset(string name)
    {
        ObjectData data;
        if (asset_Dic.TryGetValue(name, out data))
            return data.asset;
        return null;
    }

    public Object getUIAsset(string name)
    {
        return Resources.Load(name);
    }

    /// <summary>
    /// Loads one name a frame, then calls onFinish.
    /// </summary>
    public IEnumerator AddAssetAsyn(List<string> names, System.Action onFinish)
    {
        LoadCount = 0;
        for (int i = 0; i < names.Count; i++)
        {
            AddAsset(names[i]);
            LoadCount++;
            yield return null;
        }
        onFinish();
    }

    /// <summary>
    /// Starts a loader object for the names; it calls onFinish once all can be fetched.
    /// </summary>
    public GameObject AsynGetAsset(AssetsGetter_AsynLoader.OnFinish onFinish, params string[] names)
    {
        GameObject obj = new GameObject("AssetsGetter_AsynLoader");
        AssetsGetter_AsynLoader loader = obj.AddComponent<AssetsGetter_AsynLoader>();
        loader_List.Add(loader);
        loader.BeginLoad(names, onFinish);
        return obj;
    }

    public void RemoveAsynLoader(AssetsGetter_AsynLoader loader)
    {
        loader_List.Remove(loader);
    }

    public void ReleaseAllAsset()
    {
        asset_Dic.Clear();
        Resources.UnloadUnusedAssets();
    }

    public void ClearAllDataList()
    {
        ReleaseAllAsset();
        assetLocDB_Dic.Clear();
        loader_List.Clear();
    }
}
