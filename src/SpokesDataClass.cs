/*
 * Reads one row of the spokesperson module table. The type is cast to SpokesModule, the explain
 * text is localized through TextClientInfo, and the icon and guide columns are kept as raw
 * strings.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
public class SpokesDataClass
{
    public SpokesModule module;
    public string icon;
    public string info;
    public string link;

    public SpokesDataClass(string id)
    {
        string[] temp = GameData.spokesModuleDataList[id].Split(',');
        Dictionary<string, string> tempDic = new Dictionary<string, string>();
        for (int i = 0; i < GameData.spokesModuleDataTitle.Count; i++)
        {

            // Headers are not filtered, so duplicate or repeated empty headers make Add throw.
            tempDic.Add(GameData.spokesModuleDataTitle[i], temp[i]);
        }

        module = (SpokesModule)int.Parse(tempDic["type"]);
        icon = tempDic["icon"];
        info = TextClientInfo.GetIns.GetText(tempDic["explain"]);
        link = tempDic["guide"];
    }
}
