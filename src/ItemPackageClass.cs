/*
 * Reads one package row by id and keeps its icon and num columns as parallel ';'-separated lists.
 */
using System;
using System.Collections.Generic;

public class ItemPackageClass
{
    private string _id;
    public ItemPackageClass(string pid)
    {
        _id = pid;
        Dictionary<string, string> itemDataDict = new Dictionary<string, string>();
        // An id without a row in GameData.itemPackageDataList throws KeyNotFoundException.
        string[] itemData = GameData.itemPackageDataList[pid].Split(',');
        for (int i = 0; i < GameData.itemPackageDataTitle.Count; ++i)
        {
            itemDataDict.Add(GameData.itemPackageDataTitle[i], itemData[i]);
        }
        // Icon[i] pairs with nums[i]; the counts stay as strings and are not parsed.
        Icon = itemDataDict["icon"].Split(';');
        nums = itemDataDict["num"].Split(';');
    }

    public string Id
    {
        get { return _id; }
    }

    /// <summary>
    /// 碎片的图标
    /// </summary>
    public string[] Icon 
    { get; set; }
    /// <summary>
    /// 碎片的数量
    /// </summary>
    public string[] nums
    {
        get;
        set;
    }
}
