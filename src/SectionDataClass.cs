/*
 * Loads one section row by id from sectionDataList, pairing cells with sectionDataTitle by index.
 * Six named columns are copied as strings, with no parsing or text lookup. The id is stored before
 * the row is looked up.
 */
using System.Collections.Generic;

public class SectionDataClass
{
    //- 副本ID
    public string id;

    //- 副本名称
    public string name;

    //- 解锁条件
    public string condition;

    //- 达成条件1
    public string quest1;

    //- 达成条件2
    public string quest2;

    //- 达成条件3
    public string quest3;

    //- 地图图片
    public string texture;

    //- 构造函数
    public SectionDataClass(string sid)
    {
        id = sid;

        Dictionary<string, string> vall = new Dictionary<string, string>();
        string[] sTem = GameData.sectionDataList[sid].Split(new char[] { (char)44 });
        // The row must have at least as many cells as there are titles.
        for (int i = 0; i < GameData.sectionDataTitle.Count; i++)
        {
            vall.Add(GameData.sectionDataTitle[i], sTem[i]);
        }
        name = vall["name"];
        condition = vall["condition"];
        quest1 = vall["quest1"];
        quest2 = vall["quest2"];
        quest3 = vall["quest3"];
        texture = vall["texture"];
    }
}
