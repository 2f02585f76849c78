/*
 * Collects the candidate bosses at one level. Every key of GameData.bossDataList except the "id"
 * header is fully built as a BossDataClass, level row included, before filtering. A boss is kept
 * when its style is 0 or equals the battle's parsed MonsterStyle. GetBossTurn then picks one at
 * random.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using UnityEngine;

public class BossTurn
{
	public string levelId;
	public List<BossDataClass> bossList;
	public BossDataClass bossDataClass;

	public BossTurn(string id,int lv)
	{
		levelId=id;
		bossList=new List<BossDataClass>();
		foreach(string i in GameData.bossDataList.Keys)
		{
            if (i == "id")
            {
                continue;
            }
            BossDataClass newBoss = new BossDataClass(i, lv);
            if (newBoss.style == int.Parse(GameData.me.battleProvisionalData.MonsterStyle) || newBoss.style == 0)
            {
                bossList.Add(newBoss);
            }
		}	
	}

	public BossDataClass GetBossTurn()
	{
		return bossList[UnityEngine.Random.Range(0,bossList.Count)];

	}
}
