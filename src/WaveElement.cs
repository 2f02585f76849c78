/*
 * Defines one wave entry and the monster-refresh row it points to. WaveElement stores the monster
 * id, time scale and pause flag, and loads that row as a MonsterRefreshTypeDb when the id is
 * nonzero and present in GameData.monsterRefreshDataList. MonsterRefreshTypeDb maps the row's
 * cells to column titles and parses the spawn type, path, parameter, drop id and member count. It
 * loads enemy data unless mob_id is "0".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WaveElement
{
    public int _monster;
    public float _timeScale;
    public bool _pause;

    public MonsterRefreshTypeDb monsterDataRef;

    public WaveElement(int monsterId, float timeScale, bool pause)
    {
        _monster = monsterId;
        _timeScale = timeScale;
        _pause = pause;
        // An id of 0 or an unknown id leaves monsterDataRef null; only the unknown id is logged.
        if (monsterId != 0)
        {
            if (!GameData.monsterRefreshDataList.ContainsKey(monsterId.ToString()))
            {
                Debuger.LogError("monsterRefreshId:    " + monsterId.ToString());
                return;
            }

            monsterDataRef = new MonsterRefreshTypeDb(monsterId.ToString());
        }
    }
}

[Serializable]
public class MonsterRefreshTypeDb
{
    public int id;
    public EnemyDataClass monsterData;
    public MonsterRefreshType type;
    //动画路径或其他路径
    public string animator;
    //模型路径
    public string monsterPfb;
    public string parameter;
    public string dropId;
    public int mob_count;

    Dictionary<string, string> temp = new Dictionary<string, string>();

    /// <summary>
    /// The id must exist in GameData.monsterRefreshDataList, since it is indexed without a check.
    /// </summary>
    public MonsterRefreshTypeDb(string mid)
    {
        temp.Clear();
        string[] strValue = GameData.monsterRefreshDataList[mid.ToString()].Split(',');
        for (int i = 0; i < GameData.monsterRefreshDataTitle.Count; i++)
        {
            temp.Add(GameData.monsterRefreshDataTitle[i], strValue[i]);
        }
        id = int.Parse(mid);
        string tempString = temp["mob_id"];
        // A mob_id of "0" leaves monsterData and monsterPfb null.
        if (tempString.Equals("0"))
        {
        }
        else
        {
            // Enemy level comes from the current level data, or 1 when none is loaded.
            if (BattleDataClass.levelData != null)
            {
                monsterData = new EnemyDataClass(temp["mob_id"], BattleDataClass.levelData.enemyLV);
            }
            else
            {
                monsterData = new EnemyDataClass(temp["mob_id"], 1);
            }

            monsterPfb = monsterData.mod;
        }
        // group_type is cast straight to MonsterRefreshType, so a number with no matching member
        // reaches RefreshMonster's default case and spawns nothing.
        type = (MonsterRefreshType)int.Parse(temp["group_type"]);
        dropId = temp["package_id"];
        animator = temp["path"];
        parameter = temp["parameter"];
        mob_count = int.Parse(temp["mon_count"]);
    }
}
