/// <summary>
/// Holds the asset list (CSVDB) of the data bundles once the main bundle is loaded.
/// </summary>
public static class AssetBundleURLManager
{
    public static DB_forAssetListCSVDB db;
}
