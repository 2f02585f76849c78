/*
 * Downloads the asset-list bundle, registers its CSV tables and game-object locations, then starts
 * one versioned download per distinct bundle named in the list and calls onfinish once
 * AssetBundleManager reports them all done. Begin retries every 2 s while there is no network. A
 * failed main download switches GameData.AssetbundleUrl to a random backup prefix and retries with
 * no limit. The db property reads and writes the static AssetBundleURLManager.db, so the loaded
 * list is shared outside this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameStartDataDownloadManager : MonoBehaviour
{
    public UISlider downloadSlider;
    public UILabel labelProcess;

    private DB_forAssetListCSVDB db { get { return AssetBundleURLManager.db; } set { AssetBundleURLManager.db = value; } }
    public delegate void OnFinish();
    public OnFinish onfinish;

    /// <summary>
    /// Invoke takes the method name as a string, so renaming Begin would stop the retry.
    /// </summary>
    public void Begin()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            DownMainDB();
            return;
        }
        else
        {
            Debuger.Log("没有网络，无法下载assetsbundle ，两秒后重试");
            Invoke("Begin", 2);
        }
    }

    public void DownMainDB()
    {
        // Only this first attempt uses MainDBUrl; retries in OnFinishDownladMainDB build the URL
        // from GameData.AssetbundleUrl directly.
        StartCoroutine(AssetBundleManager.DownloadAssetBundle(MainDBUrl + MainDBAssetBundleName, OnFinishDownladMainDB));
    }

    /// <summary>
    /// Mirrors AssetBundleManager.Process, from 0 to 1, every frame, e.g. 0.456 shows "45%" because
    /// the cast truncates; the slider and label are forced to full at the end.
    /// </summary>
    IEnumerator CheckDownLoadProcess()
    {
        while (AssetBundleManager.Process < 1)
        {
            if (downloadSlider)
            {
                downloadSlider.value = AssetBundleManager.Process;
            }

            if (labelProcess)
            {
                labelProcess.text = (int)(AssetBundleManager.Process * 100) + "%";
            }

            yield return null;
        }

        if (downloadSlider)
        {
            downloadSlider.value = 1;
        }

        if (labelProcess)
        {
            labelProcess.text = "100%";
        }
    }

    void OnFinishDownladMainDB(AssetBundle ab)
    {
        if (ab == null)
        {
            // Finds which known prefix the current URL contains, defaulting to the main one, with
            // the last matching backup winning. It then swaps that prefix for a random backup; the
            // int Random.Range excludes its upper bound, so any index can come up, including the
            // current one.
            string currentPrefix = GameData.AssetbundleMainUrlPrefix;
            for (int i = 0; i < GameData.AssetbundleBackupUrlPrefix.Length; i++)
            {
                if (GameData.AssetbundleUrl.Contains(GameData.AssetbundleBackupUrlPrefix[i]))
                {
                    currentPrefix = GameData.AssetbundleBackupUrlPrefix[i];
                }
            }
            GameData.AssetbundleUrl = GameData.AssetbundleUrl.Replace(currentPrefix, GameData.AssetbundleBackupUrlPrefix[Random.Range(0, GameData.AssetbundleBackupUrlPrefix.Length)]);
            PlayerPrefs.SetString("UrlPrefix", GameData.AssetbundleUrl);
            Debuger.Log("下载CSVDB.assetbundle 失败 --------- 从备用CDN下载 地址： " + GameData.AssetbundleUrl);
            StartCoroutine(AssetBundleManager.DownloadAssetBundle(GameData.AssetbundleUrl + MainDBAssetBundleName, OnFinishDownladMainDB));
            return;
        }

        // Each entry in the holder becomes a named table in DBReader, and the table named CSVDB
        // then builds the asset list.
        CSVDBHolder holder = (CSVDBHolder)ab.mainAsset;
        for (int i = 0; i < holder.content.Length; i++)
        {
            DBReader.AddCsvDB(holder.content[i].name, new TextFile(holder.content[i].info));
        }

        db = new DB_forAssetListCSVDB(3, DBReader.ReadArray("CSVDB"));

        string[] keys = db.GetKeys();

        // Only rows typed "gameobject" register their name-to-bundle mapping with AssetsGetter.
        for (int i = 0; i < keys.Length; i++)
        {
            if (db[keys[i], DB_forAssetListCSVDB.FieldName.type] != "gameobject")
            {
                continue;
            }

            AssetsGetter.Instance.AddAssetLocDB(db[keys[i], DB_forAssetListCSVDB.FieldName.name], db[keys[i], DB_forAssetListCSVDB.FieldName.bundlename]);
        }

        // Unloaded with its loaded objects only after every table and mapping has been registered.
        ab.Unload(true);

        DownOtherDB();
    }

    void DownOtherDB()
    {
        // Downloads every distinct bundle name in parallel. A name is recorded before the
        // ".assetbundle" test, so repeats of a skipped name are skipped too, and the ver column
        // must parse as an int.
        List<string> list = new List<string>();
        string[] keys = db.GetKeys();
        for (int i = 0; i < keys.Length; i++)
        {
            string bundlename = db[keys[i], DB_forAssetListCSVDB.FieldName.bundlename];
            if (list.Contains(bundlename))
            {
                continue;
            }

            list.Add(bundlename);

            if (!bundlename.Contains(".assetbundle"))
            {
                continue;
            }

            int index = int.Parse(db[keys[i], DB_forAssetListCSVDB.FieldName.ver]);
            Debuger.Log("开始下载assetbundle ---- url--:" + OtherDBUrl + bundlename + "--- version : " + db[keys[i], DB_forAssetListCSVDB.FieldName.ver]);
            StartCoroutine(AssetBundleManager.DownloadAssetBundleWithCatch(OtherDBUrl + bundlename, int.Parse(db[keys[i], DB_forAssetListCSVDB.FieldName.ver]), OnFinishDownloadDB));
        }

        StartCoroutine(CheckDownLoadProcess());
    }

    /// <summary>
    /// 下载资料库的回调;
    /// </summary>
    void OnFinishDownloadDB(AssetBundle ab, string url, int ver)
    {
        //添加CSVDB;
        if (url.Contains("DB2"))
        {
            // Only URLs containing "DB2" carry CSV tables; a missing bundle or main asset is
            // retried with the same URL and version, with no limit.
            if (ab == null || ab.mainAsset == null)
            {
                UnityEngine.Debug.Log("Download DB2 Faild. Retry.");
                StartCoroutine(AssetBundleManager.DownloadAssetBundleWithCatch(url, ver, OnFinishDownloadDB));
                return;
            }
            CSVDBHolder content = (CSVDBHolder)ab.mainAsset;
            if (content == null)
                return;
            for (int i = 0; i < content.content.Length; i++)
            {
                string key = content.content[i].name;
                // A table is added only when the asset list has that key with the same version and
                // a bundlename equal to this URL minus OtherDBUrl, e.g. OtherDBUrl +
                // "DB2_a.assetbundle" must match "DB2_a.assetbundle".
                if (db.ContainKey(key) && db[key, DB_forAssetListCSVDB.FieldName.ver] == ver.ToString()
                    && url.Replace(OtherDBUrl, string.Empty) == db[key, DB_forAssetListCSVDB.FieldName.bundlename])
                {
                    DBReader.AddCsvDB(content.content[i].name, new TextFile(content.content[i].info));
                }
            }
        }

        // Checked after every callback, DB2 or not; it needs at least one counted download, all
        // finished, and a listener set.
        if (AssetBundleManager.Count != 0 && AssetBundleManager.IsFinish && onfinish != null)
        {
            onfinish();
        }
    }

    /// <summary>
    /// A first_login of 0, or none stored, uses the bundled StreamingAssets copy; otherwise it uses
    /// the remote URL built from the status response.
    /// </summary>
    private string MainDBUrl
    {
        get
        {
            string url;
            if (PlayerPrefs.GetInt("first_login", 0) == 0)//首次登录;
            {
                url = Application.streamingAssetsPath + "/Android/";
            }
            else
            {
                url = GameData.AssetbundleUrl;
            }
            return url;
        }
    }

    private string MainDBAssetBundleName
    {
        get
        {
            return "CSVDB.assetbundle";
        }
    }

    /// <summary>
    /// Falls back to a single space when UrlPrefix has never been saved.
    /// </summary>
    static string OtherDBUrl
    {
        get
        {
            string url;
            if (PlayerPrefs.GetInt("first_login", 0) == 0)
            {
                url = Application.streamingAssetsPath + "/Android/";
            }
            else
            {
                url = PlayerPrefs.GetString("UrlPrefix", " ");
            }
            return url;
        }
    }
}
