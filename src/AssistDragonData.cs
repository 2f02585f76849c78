/*
 * Builds one assisting dragon's battle stats from a friend's dragon record and a side position.
 * The constructor picks left or right attack values, takes the last attack name and damage rate,
 * and registers a bullet damage entry whose name is derived from the position.
 */
using UnityEngine;
using System.Collections.Generic;
using MyData = BattleDataClass;

public class AssistDragonData
{

    public int pos;
    public float atk;
    public float eAtk;
    public string modName;
    public string gunName;
    public float gunDamageRate;
    public string bulletName;
    public ElementType element_type;
    public AssistDragonData(CFriends_DragonOrRole dragon, int p)
    {
        pos = p;
        if (p == 1)
        {
            atk = AttributeData.GetIns.mapToAtk_List.lhelper_atk;
            eAtk = AttributeData.GetIns.mapToAtk_List.lhelper_element;
        }
        else
        {
            atk = AttributeData.GetIns.mapToAtk_List.rhelper_atk;
            eAtk = AttributeData.GetIns.mapToAtk_List.rhelper_element;
        }
        modName = dragon.sMod_ID;
        // Only the last entries of the attack lists are used. The rate text must parse as a float.
        gunName = dragon.sDragon_AtkName_List[dragon.sDragon_AtkName_List.Count - 1];
        gunDamageRate = float.Parse(dragon.sDragon_AtkNum_List[dragon.sDragon_AtkNum_List.Count - 1]);
        BulletAssistDragonData();
    }


    void BulletAssistDragonData()
    {
        bulletName = "assistdragon" + pos;
        // Position 1 yields "assistdragon1". Dictionary.Add throws if the same position is
        // registered twice before the table is cleared.
        MyData.bulletDatas.Add(bulletName, new BulletDamageClass(bulletName, atk, gunDamageRate, ElementType.none));
    }

    public List<string> GetAssetsName()
    {
        List<string> list = new List<string> { };
        list.Add(modName);
        list.Add(gunName);
        return list;
    }
}
