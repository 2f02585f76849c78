/*
 * Turns rows of the newbie guide table into read-only guide steps. The constructor pairs each
 * comma column with the header at the same index in GameData.NewbieGuideDataTitle. It parses stage
 * and order as ints and treats any flag other than "0" as true. It also swaps each "[n]" in the
 * content for a newline. GetNewbieGuideList builds every row and groups the steps by stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewbieGuideDataClass
{
    private int _stage;
    private bool _compulsory;
    private int _order;
    private string _role_name;
    private string _portrait;
    private string _content;
    private string _voice;
    private string _button_name;
    private bool _part_finish;

    public NewbieGuideDataClass(string data)
    {
        string[] temp = data.Split(',');
        Dictionary<string, string> tempDic = new Dictionary<string, string>();
        for (int i = 0; i < GameData.NewbieGuideDataTitle.Count; i++)
        {
            tempDic.Add(GameData.NewbieGuideDataTitle[i], temp[i]);
        }

        _stage = int.Parse(tempDic["stage"]);
        // Only the exact string "0" gives false. An empty cell counts as true.
        _compulsory = tempDic["compulsory"] == "0" ? false : true;
        _order = int.Parse(tempDic["order"]);
        _role_name = tempDic["role_name"];
        _portrait = tempDic["portrait"];
        _content = tempDic["content"].Replace("[n]","\n");
        _voice = tempDic["voice"];
        _button_name = tempDic["button_name"];
        _part_finish = tempDic["part_finished"] == "0" ? false : true;
    }

    public int Stage
    {
        get { return _stage; }
    }

    public bool Compulsory
    {
        get { return _compulsory; }
    }
    public int Order
    {
        get { return _order; }
    }
    public string Role_name
    {
        get { return _role_name; }
    }
    public string Portrait
    {
        get { return _portrait; }
    }
    public string Content
    {
        get { return _content; }
    }
    public string Voice
    {
        get { return _voice; }
    }
    public string Button_name
    {
        get { return _button_name; }
    }
    public bool Part_finish
    {
        get { return _part_finish; }
    }

    public static Dictionary<int, List<NewbieGuideDataClass>> GetNewbieGuideList()
    {
        Dictionary<int, List<NewbieGuideDataClass>> resultDic = new Dictionary<int, List<NewbieGuideDataClass>>();
        // Rows keep the enumeration order of NewbieGuideDataList within each stage. They are not
        // sorted by Order.
        foreach (var item in GameData.NewbieGuideDataList)
        {
            // The row whose key is "id" is skipped, so it never reaches int.Parse.
            if (item.Key != "id")
            {
                NewbieGuideDataClass tempData = new NewbieGuideDataClass(item.Value);
                if (resultDic.ContainsKey(tempData._stage))
                {
                    resultDic[tempData._stage].Add(tempData);
                }
                else
                {
                    resultDic.Add(tempData._stage, new List<NewbieGuideDataClass>() { tempData });
                }
            }
        }
        return resultDic;
    }
}
