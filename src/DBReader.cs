using System.Collections.Generic;

/// <summary>
/// The data base of CSV texts, filled from the data bundles by name (AddCsvDB) and read by name.
/// </summary>
public static class DBReader
{
    static Dictionary<string, TextFile> csvDB = new Dictionary<string, TextFile>();

    public static void AddCsvDB(string name, TextFile file)
    {
        csvDB[name] = file;
    }

    /// <summary>
    /// Every row keyed by its first cell, the value is the whole row. The "id" row holds the
    /// column names. A name not in the data base gives an empty table.
    /// </summary>
    public static Dictionary<string, string> ReadAllCols(string name)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        TextFile file;
        if (csvDB.TryGetValue(name, out file))
        {
            foreach (string line in file.lines)
            {
                dic[line.Split(',')[0]] = line;
            }
        }
        return dic;
    }

    /// <summary>
    /// All rows split into cells.
    /// </summary>
    public static string[][] ReadArray(string name)
    {
        return csvDB[name].Cells;
    }
}
