using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Loads asset bundles by URL and counts the data bundles asked for and done, for the progress bar.
/// </summary>
public static class AssetBundleManager
{
    static int finished;

    public static int Count { get; private set; }

    public static bool IsFinish
    {
        get { return finished >= Count; }
    }

    public static float Process
    {
        get { return Count == 0 ? 0f : (float)finished / Count; }
    }

    public static void ClearAll()
    {
        Count = 0;
        finished = 0;
    }

    /// <summary>
    /// Hands the bundle to onFinish, or null when the load failed.
    /// </summary>
    public static IEnumerator DownloadAssetBundle(string url, Action<AssetBundle> onFinish)
    {
        WWW www = new WWW(url);
        yield return www;
        onFinish(string.IsNullOrEmpty(www.error) ? www.assetBundle : null);
    }

    /// <summary>
    /// Counted load of a data bundle of the given version; onFinish gets the bundle (null when the
    /// load failed), the url and the version.
    /// </summary>
    public static IEnumerator DownloadAssetBundleWithCatch(string url, int ver, Action<AssetBundle, string, int> onFinish)
    {
        Count++;
        AssetBundle ab = null;
        yield return DownloadAssetBundle(url, (bundle) => { ab = bundle; });
        finished++;
        onFinish(ab, url, ver);
    }
}
