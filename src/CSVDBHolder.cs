using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Main asset of a data bundle: the CSV texts it carries, each with its name in the data base.
/// The bundle ships as plain text, so its main asset is that text: each CSV text follows a line
/// "[name]".
/// </summary>
public class CSVDBHolder
{
    public class CSVDBItem
    {
        public string name;
        public string info;
    }

    public CSVDBItem[] content;

    public static explicit operator CSVDBHolder(Object mainAsset)
    {
        TextAsset text = mainAsset as TextAsset;
        if (text == null)
        {
            return null;
        }
        List<CSVDBItem> items = new List<CSVDBItem>();
        CSVDBItem item = null;
        foreach (string line in text.text.Split('\n'))
        {
            string row = line.TrimEnd('\r');
            if (row.StartsWith("[") && row.EndsWith("]"))
            {
                item = new CSVDBItem { name = row.Substring(1, row.Length - 2), info = string.Empty };
                items.Add(item);
            }
            else if (item != null)
            {
                item.info += row + "\n";
            }
        }
        CSVDBHolder holder = new CSVDBHolder();
        holder.content = items.ToArray();
        return holder;
    }
}
