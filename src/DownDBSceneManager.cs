using UnityEngine;

/// <summary>
/// Loads the data bundles for the login scene; isFinsish turns true once all are in DBReader.
/// </summary>
public class DownDBSceneManager : MonoBehaviour
{
    public bool isFinsish;
    private GameStartDataDownloadManager downLoadManager;

    public void DownloadBegin()
    {
        isFinsish = false;
        if (downLoadManager == null)
        {
            downLoadManager = gameObject.AddComponent<GameStartDataDownloadManager>();
        }
        downLoadManager.onfinish = () => { isFinsish = true; };
        downLoadManager.Begin();
    }
}
