/*
 * Loads assets asynchronously and lets a subclass build its 3D model once they arrive. The loader
 * object returned by AsynGetAsset is kept until the next load completes, then destroyed. Both
 * loaders are destroyed along with this component.
 */
using UnityEngine;

public abstract class UI_Create3DBase : MonoBehaviour
{
    [SerializeField]
    protected GameObject spawnPoint;

    GameObject lastLoader, newLoader;

    protected abstract void OnCanCreate();

    protected void AskAsset(params string[] assetArray)
    {
        // The callback swaps loaders before OnCanCreate, so the subclass builds while the new
        // loader is the current one.
        newLoader = AssetsGetter.Instance.AsynGetAsset(() =>
       {
           UpdateAssetLoader();
           OnCanCreate();
       }, assetArray);
    }

    void OnDestroy()
    {
        if (lastLoader != null)
        {
            Destroy(lastLoader);
        }
        lastLoader = null;

        if (newLoader != null)
        {
            Destroy(newLoader);
        }
        newLoader = null;
    }

    void UpdateAssetLoader()
    {
        if (lastLoader != null)
        {
            Destroy(lastLoader);
        }
        lastLoader = newLoader;
    }
}
