/*
 * Builds a boss record from two tables. The constructor maps the row for the boss id in
 * GameData.bossDataList onto column names from bossDataTitel and reads the fixed fields.
 * SetLevelAttribute then fetches the level row, keyed by the id plus the level padded to three
 * digits, and fills hp, atk, def, the rewards and item. GetBossLevel reruns only that second step,
 * on the same object.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;


/// <summary>
/// 闯关 Boss
/// </summary>
public class BossDataClass
{
    public string id;
    public int lv;

    public string name;
    public string mod;
    public int init;
    public float time;
    public int style;
    public string difficulty;

	public float hp;
	public float atk;
	public float def;
	
	public float score;
	public float exp;
	public float gold;
	public string item;

    public string headicon;
    public string propert;
	/// <summary>
	/// Scratch map from column name to cell text, shared by both steps; SetLevelAttribute clears it
	/// first so the level table's column names can be added without duplicate-key errors.
	/// </summary>
	Dictionary<string,string> temp=new Dictionary<string, string>();
  	public  BossDataClass()
	{
		id="1";
		lv=1;

		name=string.Empty;
		mod=string.Empty;
		
		hp=1;
		atk=1;
		def=1;
		
		item=string.Empty;
		
		score=1;
		gold=1;
		exp=1;
	}
	public BossDataClass(string eid,int elv)
	{
		id=eid;
		lv=elv;
        Debuger.Log("Boss id :" + eid);
		string[] data=GameData.bossDataList[eid].Split(',');
		for (int i = 0; i < GameData.bossDataTitel.Count; i++) {
			temp.Add(GameData.bossDataTitel[i],data[i]);
		}
		
        name = temp["name"];
        mod = temp["mod"];

        init = int.Parse(temp["init"]);
        time = float.Parse(temp["time"]);
        style = int.Parse(temp["style"]);
        headicon = temp["headicon"];

        difficulty = temp["difficulty"];
		
		SetLevelAttribute();
	}
	
	void SetLevelAttribute()
	{
		temp.Clear();
		// Example: id "12" and lv 7 give the key "12" + "007" = "12007".
		string[] data=GameData.bossLvDataList[id + lv.ToString("D3")].Split(',');
		for (int i = 0; i < GameData.bossLvDataTitel.Count; i++) {
			temp.Add(GameData.bossLvDataTitel[i],data[i]);
		}

        hp = float.Parse(temp["hp"]);
        atk = float.Parse(temp["atk"]);
        def = float.Parse(temp["def"]);
		
		item = temp["item"];

        score = float.Parse(temp["score"]);
        gold = float.Parse(temp["gold"]);
        exp = float.Parse(temp["exp"]);
	}

	public BossDataClass GetBossLevel(int elv)
	{
		lv=elv;
		SetLevelAttribute();
		return this;
	}
}
