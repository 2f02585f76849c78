/*
 * Parses comma-separated drop rows from GameData tables and picks an enemy's drop by weighted
 * random choice. Each row is split on commas and paired by index with that table's title list,
 * giving a name-to-value dictionary from which named columns are read. EnemyDropData keeps only
 * its table key until GetEnemyDropInfo reads the probability column, splits it into id|weight
 * pairs and lets GetDrop roll one id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public class DropPackageClass
{
    public string id;
    public string package_id;
    public int package_num;
    public int package_group;
    public ItemType i_type;
    public int item_id;
    public int item_num;
    /// <summary>
    /// proportion is read as a plain integer, with no range check.
    /// </summary>
    public int proportion;       //掉落的概率  0 100
    public int way;

    Dictionary<string, string> temp = new Dictionary<string, string>();

    /// <summary>
    /// The row must have at least as many fields as there are titles, and every numeric column must
    /// parse, or the constructor throws.
    /// </summary>
    public DropPackageClass(string id)
    {
        this.id = id;
        string[] array = GameData.dropPackageDataList[id].Split(',');

        for (int i = 0; i < GameData.dropPackageDataTitle.Count; ++i)
        {
            temp.Add(GameData.dropPackageDataTitle[i], array[i]);
        }

        package_id = temp["package_id"];
        package_num = int.Parse(temp["package_num"]);
        package_group = int.Parse(temp["package_group"]);
        i_type = (ItemType)int.Parse(temp["package_type"]);
        item_id = int.Parse(temp["item_id"]);
        item_num = int.Parse(temp["item_num"]);
        proportion = int.Parse(temp["proportion"]);
        way = int.Parse(temp["way"]);
    }
}

public class EnemyDropData
{
    public string did;

    public string dropInfo;

    Dictionary<string, string> temp = new Dictionary<string, string>();
    List<string> propList = new List<string>();
    List<int> rateList = new List<int>();

    public EnemyDropData(string id)
    {
        this.did = id;
        this.dropInfo = string.Empty;
    }

    //  使用权重比重  ItemID | rate;ItemID | rate

    public string GetEnemyDropInfo()
    {
        // Cleared before refilling, because Add throws on a repeated key when this method is
        // called again.
        temp.Clear();
        string[] array = GameData.enemyDropDataList[did].Split(',');
        for (int i = 0; i < GameData.enemyDropDataTitle.Count; ++i)
        {
            temp.Add(GameData.enemyDropDataTitle[i], array[i]);
        }
        // The column holds "id|weight;id|weight", e.g. "101|30;102|70"; each weight must parse as
        // an int.
        this.dropInfo = temp["probability"];

        foreach (string item in this.dropInfo.Split(';'))
        {
            string[] pair = item.Split('|');

            propList.Add(pair[0]);
            rateList.Add(int.Parse(pair[1]));
        }

        return GetDrop(propList, rateList);
    }
    
    /// <summary>
    /// Sums the weights, draws r in [0, total) and returns the first id whose running total exceeds
    /// r. With weights 30 and 70, r from 0 to 29 picks the first id and 30 to 99 the second. If
    /// every weight is 0, r is 0, no total exceeds it, and the result is empty.
    /// </summary>
    private string GetDrop(List<string> tgs, List<int> rgs){	///目标ID，近率  
        int tempb = 0;
        for (int i = 0; i < rgs.Count; tempb += rgs[i++]);
        int tempc = 0;
        int temp2 = UnityEngine.Random.Range(0, tempb);
        for (int i = 0; i < rgs.Count; ++i)
        {
            tempc += rgs[i]; 
            if (temp2 < tempc)
            {
                return tgs[i];
            }
        }
        return string.Empty;
    }
}
