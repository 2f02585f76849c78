/*
 * Registers each requested asset name with the shared AssetsGetter as a weak asset, then polls
 * until every name returns a non-null asset and calls the caller's callback. BeginLoad supplies
 * the names and callback that the polling coroutine reads. Each poll that finds a missing asset
 * waits five fixed-update steps and starts a new check. On destruction the component unregisters
 * itself from AssetsGetter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssetsGetter_AsynLoader :MonoBehaviour 
{
    
    [SerializeField]
    private string[] assetnames;

    public string[] AssetNames
    {
        get { return assetnames; }
    }

	public void BeginLoad (string[] assetnames, OnFinish onfinish)
    {
        Debug.Log("AssetsGetter_AsynLoader --- BeginLoad");
        this.assetnames = assetnames;

        AddAsset();
        // The callback must be stored before StartCoroutine, which runs Check up to its first
        // yield at once; with an empty array or all assets present, onfinish fires inside this
        // call.
        this.onfinish = onfinish;

        StartCoroutine(Check());
	}

    public delegate void OnFinish();
    
    
    

    private void AddAsset()
    {
        for (int i = 0; i < assetnames.Length; i++)
        {
            AssetsGetter.Instance.AddAsset(assetnames[i],AssetsGetter.ObjectData.AssetType.Weak);
        }
        
    }

    private OnFinish onfinish;

    private IEnumerator Check()
    {
        bool isFinish = true;
        for (int i = 0; i < assetnames.Length; i++)
        {
            if (AssetsGetter.Instance.GetAsset(assetnames[i]) == null)
            {
                isFinish = false;
            }
        }

        if (!isFinish)
        {
            for (int i = 0; i < 5; i++)
            {
                yield return new WaitForFixedUpdate();
            }
            StartCoroutine(Check());
        }
        else
        {
            onfinish();
        }
    }

    public void OnDestroy()
    {
        if (AssetsGetter.Instance != null)
        {
            AssetsGetter.Instance.RemoveAsynLoader(this);
        }
    }
}
