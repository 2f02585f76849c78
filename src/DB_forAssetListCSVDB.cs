using System.Collections.Generic;

/// <summary>
/// The asset list of the data bundles (the "CSVDB" text): one row an asset, keyed by its first
/// cell, with the columns of FieldName after it. The first rows (column names, types, notes) are
/// not data; the constructor is told how many.
/// </summary>
public class DB_forAssetListCSVDB
{
    public enum FieldName
    {
        type,
        name,
        bundlename,
        ver,
    }

    Dictionary<string, string[]> rows = new Dictionary<string, string[]>();
    List<string> keys = new List<string>();

    public DB_forAssetListCSVDB(int headRows, string[][] data)
    {
        for (int i = headRows; i < data.Length; i++)
        {
            if (!rows.ContainsKey(data[i][0]))
            {
                keys.Add(data[i][0]);
            }
            rows[data[i][0]] = data[i];
        }
    }

    public string[] GetKeys()
    {
        return keys.ToArray();
    }

    public bool ContainKey(string key)
    {
        return rows.ContainsKey(key);
    }

    public string this[string key, FieldName field]
    {
        get { return rows[key][(int)field + 1]; }
    }
}
