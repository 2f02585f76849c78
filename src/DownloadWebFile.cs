using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fetches one URL and hands the finished request to the caller.
/// </summary>
public class DownloadWebFile : MonoBehaviour
{
    public WWW www;

    public void StartDownload(string url, Action<WWW> onFinish)
    {
        StartCoroutine(Download(url, onFinish));
    }

    IEnumerator Download(string url, Action<WWW> onFinish)
    {
        www = new WWW(url);
        yield return www;
        onFinish(www);
    }
}
