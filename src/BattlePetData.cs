/*
 * Builds battle data for one equipped pet slot. It picks left or right attack values from the
 * server data, registers one bullet damage entry per pet gun in the shared
 * BattleDataClass.bulletDatas, and parses the pet skill's parameter string into buff entries.
 * SetEnemyAtkWithPetSkill then applies those entries to attack values for a given monster type,
 * and GetAssetsName lists the assets to load.
 */
using System;
using System.Collections.Generic;
using proto_file.game;

public class BattlePetData
{
    public DataObjectCalss_Pet petBaseData;               //Need pet data in save data when fight
    public DataTableClass_PetInfo petTableData;     //Need pet data in petitem table
    public int pos; //1 is left, otherwise right, use to know which pet equiped

    public float atk;
    public float eAtk;
    public string modName;

    public List<string> gunNames = new List<string>();
    public List<float> gunDamageRate = new List<float>();
    public List<string> bulletNames = new List<string>();

    private List<BuffDataStruct> skillInfoStruct = new List<BuffDataStruct>();

    public bool isEquiped;  //Using this value when choose active pet
    /// <summary>
    /// 装备宠物 1：左边 2:右边
    /// </summary>
    public BattlePetData(int p)
    {
        pos = p;
        petBaseData = GameData.me.activePet[pos];
        petTableData = petBaseData.petInfo;
        // Only slot 1 reads the left-pet values; any other slot number reads the right-pet values.
        if (p == 1)
        {
            atk = AttributeData.GetIns.mapToAtk_List.lpet_atk;
            eAtk = AttributeData.GetIns.mapToAtk_List.lpet_element;
        }
        else
        {
            atk = AttributeData.GetIns.mapToAtk_List.rpet_atk;
            eAtk = AttributeData.GetIns.mapToAtk_List.rpet_element;
        }
        modName = petTableData.model;

        gunNames = petTableData.petGunNameList;
        gunDamageRate = petTableData.petHurtRateList;
        for (int i = 0; i < gunNames.Count; i++)
        {
            // The key is "pet" + slot + gun index, e.g. slot 2 with gun 0 gives "pet20";
            // gunDamageRate needs at least as many entries as gunNames.
            string key = "pet" + pos + i;
            bulletNames.Add(key);
            BattleDataClass.bulletDatas.Add(key, new BulletDamageClass(key, atk, gunDamageRate[i], eAtk, petBaseData.petElementType));
        }
        //宠物技能_技能影响
        GetTempSkillParameter();
    }
    private void GetTempSkillParameter()
    {
        // Parameters are ';'-separated entries whose fields are '|'-separated, and each entry
        // becomes one BuffDataStruct.
        foreach (var item in petTableData.skill.m_sSkillParameter.Split(';'))
        {
            var temp = new List<string>(item.Split('|'));
            skillInfoStruct.Add(new BuffDataStruct(temp));
        }
    }


    public void SetEnemyAtkWithPetSkill(MonsterType mt, ref float atk, ref float eatk)
    {
        foreach (var item in skillInfoStruct)
        {
            if (mt == item.monsterType)
            {
                // Matching entries accumulate: two type-6 entries with values 5 and 3 raise atk by
                // 8; only the ref parameters change, not the fields.
                if (item.attType == 6)
                {
                    atk += item.attVal;
                }
                if (item.attType == 7)
                {
                    eatk += item.attVal;
                }
            }
        }
    }
    public List<string> GetAssetsName()
    {
        List<string> list = new List<string>();
        list.Add(modName);
        list.AddRange(gunNames);
        // The skill type must parse as an int; only type 101 adds its flash IDs.
        int template = int.Parse(petTableData.skill.m_sSkillType);
        switch (template)
        {
            case 101:
                list.AddRange(petTableData.skill.flashIds);
                break;
        }
        return list;
    }
}
