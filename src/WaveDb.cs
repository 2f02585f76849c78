/*
 * Holds one wave as an ordered list of WaveElement entries. The id constructor reads the wave's
 * row from GameData.waveRefreshDataList, maps its cells to column titles, and parses the
 * wave_order column. InitEles can also be called on an empty instance with order text directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 波次数据类
/// </summary>
public class WaveDb
{
    public int id;
    public List<WaveElement> eles = new List<WaveElement>();

    Dictionary<string, string> temp = new Dictionary<string, string>();

    public WaveDb()
    { }

    public WaveDb(string waveid)
    {
        temp.Clear();

        if (!GameData.waveRefreshDataList.ContainsKey(waveid.ToString()))
        {
            Debuger.LogError("id:    " + waveid.ToString());
        }
        string[] strValue = GameData.waveRefreshDataList[waveid.ToString()].Split(',');
        for (int i = 0; i < GameData.waveRefreshDataTitle.Count; i++)
        {
            temp.Add(GameData.waveRefreshDataTitle[i], strValue[i]);
        }
        // The id must also parse as an int; the row lookup above already uses it as text.
        id = int.Parse(waveid);
        InitEles(temp["wave_order"]);
    }

    /// <summary>
    /// Entries are separated by '|', and each is "monsterId;timeScale;pause", such as
    /// "1001;2.5;true". An entry that fails to parse is logged and skipped while the others are
    /// still added. Null text adds nothing, and each call appends to any entries already present.
    /// </summary>
    public void InitEles(string waveOrders)
    {
        if (waveOrders != null)
        {
            string[] eletemp = waveOrders.Split('|');
            foreach (var temp in eletemp)
            {
                string[] elestrs = temp.Split(';');
                try
                {
                    if (elestrs != null)
                    {
                        WaveElement ele = new WaveElement(
                            int.Parse(elestrs[0]),
                            float.Parse(elestrs[1]),
                            bool.Parse(elestrs[2])
                            );

                        eles.Add(ele);
                    }

                }
                catch (Exception ex)
                {
                    Debug.LogError("Error code :" + waveOrders + ex.ToString());
                }

            }
        }
    }
}
