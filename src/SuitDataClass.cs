/*
 * Loads a suit from its equipgroup row, mapped by column name: the name text comes through
 * TextInfo, and each nature column not equal to "0" becomes a buff list in buffs.
 */
using System.Collections.Generic;
using System;

public class SuitDataClass
{
	public string id;
	public string name;
	public string describe;
	public int[] EquipIdForSuit;
	
	public Dictionary<int,List <BuffDataClass>> buffs=new Dictionary<int, List <BuffDataClass>>();

	public SuitDataClass(string sid)
    {
        id = sid;
        
		Dictionary<string ,string> temp=new Dictionary<string, string>();
        string[] data = GameData.equipgroupDataList[sid].Split(',');
        
        for (int i = 0; i < GameData.equipgroupDataTitle.Count; ++i)
        {
            temp.Add(GameData.equipgroupDataTitle[i], data[i]);
        }

        name = TextInfo.GetIns.GetText(temp["group_equip_name"]); 
        
		// Keys are one above the column number, from nature1 under 2 to nature5 under 6, so a "0"
		// column leaves a gap rather than shifting later keys.
		if(temp["nature1"]!="0")
		{
			buffs.Add(2,BuffDataClass.CreateBuffList(temp["nature1"]));
		}
		if(temp["nature2"]!="0")
		{
			buffs.Add(3,BuffDataClass.CreateBuffList(temp["nature2"]));
		}
		if(temp["nature3"]!="0")
		{
			buffs.Add(4,BuffDataClass.CreateBuffList(temp["nature3"]));
		}
		if(temp["nature4"]!="0")
		{
			buffs.Add(5,BuffDataClass.CreateBuffList(temp["nature4"]));
		}
		if(temp["nature5"]!="0")
		{
			buffs.Add(6,BuffDataClass.CreateBuffList(temp["nature5"]));
		}
	}
}
