/*
 * Loads DropGoldDataList.csv as column strings keyed by id and builds one EndlessLvData for each
 * remaining key. The id entry holds the comma-separated field names. EndlessLvData pairs each
 * row's comma-separated values with those names, then parses the gold, level, power, mission and
 * boss wave fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EndlessLvList
{
	Dictionary<string,string> endlessDataList;

	public List<EndlessLvData> endlessList = new List<EndlessLvData>();

	List<string> endlessDataTitel;

	public EndlessLvList()
	{
		endlessDataList = DBReader.ReadAllCols("DropGoldDataList.csv");
		endlessDataTitel = new List<string>(endlessDataList["id"].Split(','));
		// Removed so the header row is not parsed as a level; int.Parse on every remaining key
		// requires numeric ids.
		endlessDataList.Remove("id");

		foreach(KeyValuePair<string,string> pair in endlessDataList)
		{
			EndlessLvData monster = new EndlessLvData(int.Parse(pair.Key),endlessDataList,endlessDataTitel);
			endlessList.Add(monster);
		}
	}
}
	
public class EndlessLvData
{
	public int id;
	public int gold_min;
	public int gold_max;
	public int monster_level;
	public int fightingCapacity;
	public string[] missionArray;
	public string[] hignMissionArray;
	public WaveDb waveDbEx;
	
	public EndlessLvData(int cid,Dictionary<string,string> dic,List<string> title)
	{	
		id = cid;
		
		Dictionary<string,string> tmp = new Dictionary<string,string>();
		
		string[] valueArr = dic[cid.ToString()].Split(',');
		
		// Values are matched to titles by position, so a row with fewer values than titles throws.
		for(int i = 0; i < title.Count; i ++)
		{
			tmp.Add(title[i],valueArr[i]);
		}
		
		gold_min = int.Parse(tmp["gold_min"]);
		gold_max = int.Parse(tmp["gold_max"]);
		monster_level = int.Parse(tmp["monster_level"]);
		fightingCapacity = int.Parse(tmp["power_min"]);
		missionArray = tmp["common_mission"].Split(';');
		hignMissionArray = tmp["cream_mission"].Split(';');

		try
		{
			string tmp2 = tmp["boss_monster"];
            waveDbEx = new WaveDb();
			waveDbEx.InitEles(tmp2);
		}
		catch(Exception)
		{
			// Fallback wave used when the boss_monster field is missing or InitEles throws on it.
			string tmp2 = "101113; 10; False | 101102; 10; False | 101201; 10; False | 101113; 10; False | 101102; 10; False | 101201; 10; True";
            waveDbEx = new WaveDb();
			waveDbEx.InitEles(tmp2);
		}
	}
}
