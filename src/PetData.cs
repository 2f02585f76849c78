/*
 * Builds pet data from three tables: base info, level-up experience and evolution. Each
 * constructor pairs the comma columns of its row with the table's headers, then parses the columns
 * by name. The base-info constructor builds the skill id from the table value plus a two-digit
 * level. It reads the skill's learn cost and splits the gun ids and damage rates on ';'. The
 * level-up constructor catches and logs any failure, while the other two constructors let
 * exceptions propagate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//宠物信息表数据
public class DataTableClass_PetInfo
{
    public int pet_id;
    public string petName_id;
    public string petName;
    public string petTextInfo_id;
    public string petTextInfo;
    public string quality_type;
    public int quality_level;
    public int attack;
    public int element;
    public int attack_up;
    public int element_up;
    public int pet_element;
    public List<string> petGunNameList = new List<string>();
    public List<float> petHurtRateList = new List<float>();
    public DragonSkillStrcutInfo skill;
    public int skillCost;
    public string skillId;

    public string petHeadInfo_id;
    public string view_id;
    public string model;
    public int exp;

    public DataTableClass_PetInfo(int petid, int skillLevel)
    {
        Dictionary<string, string> tempDic = new Dictionary<string, string>();


        string[] temp = GameData.petInfoList[petid.ToString()].Split(',');
        for (int i = 0; i < GameData.petInfoListTitle.Count; i++)
        {
            tempDic.Add(GameData.petInfoListTitle[i], temp[i]);
        }
        pet_id = petid;
        petName_id = tempDic["name_id"];
        petName = TextInfo.GetIns.GetText(petName_id);
        petTextInfo_id = tempDic["info_id"];
        petTextInfo = TextInfo.GetIns.GetText(petTextInfo_id);
        quality_type = tempDic["quality_type"];
        quality_level = int.Parse(tempDic["quality_level"]);
        attack = int.Parse(tempDic["attack"]);
        element = int.Parse(tempDic["element"]);
        attack_up = int.Parse(tempDic["attack_up"]);
        element_up = int.Parse(tempDic["element_up"]);
        pet_element = int.Parse(tempDic["pet_element"]);
        skillId = tempDic["skill_id"];
        // The level is padded to two digits. For example, skill_id "5001" at level 3 gives
        // "500103", and levels of 100 or more add a third digit.
        skill = new DragonSkillStrcutInfo(tempDic["skill_id"] + skillLevel.ToString("D2"));
        string[] cost = skill.m_sLearnCost.ToString().Split('|');
        // Only a three-part "a|b|c" learn cost sets skillCost, from c. Any other shape leaves it
        // at 0.
        if (cost.Length == 3)
        {
            skillCost = int.Parse(cost[2]);
        }

        petHeadInfo_id = tempDic["head_id"];
        view_id = tempDic["view_id"];
        model = tempDic["model"];

        exp = int.Parse(tempDic["exp"]);

        petGunNameList = new List<string>(tempDic["gun_id"].Split(';'));

        // Every ';' part must parse as a float, so an empty field throws.
        string[] hurt_fix = tempDic["hurt_fix"].Split(';');
        petHurtRateList.Clear();
        for (int i = 0; i < hurt_fix.Length; i++)
        {
            petHurtRateList.Add(float.Parse(hurt_fix[i]));
        }
    }
}

//宠物升级表
public class DataTableClass_PetUpgradeInfo
{
    public int pet_LvUpId;
    public int Exp_upgrade;

    public DataTableClass_PetUpgradeInfo(int petLevel)
    {
        Dictionary<string, string> tempDic = new Dictionary<string, string>();
        // A missing level or a bad number is logged here and not rethrown. pet_LvUpId may already
        // be set while Exp_upgrade stays 0.
        try
        {
            var id = petLevel.ToString();
            string[] temp = GameData.petLvInfoList[id].Split(',');
            for (int i = 0; i < GameData.petLvInfoListTitle.Count; i++)
            {
                tempDic.Add(GameData.petLvInfoListTitle[i], temp[i]);
            }
            pet_LvUpId = int.Parse(id);
            Exp_upgrade = int.Parse(tempDic["exp"]);
        }
        catch(Exception ex)
        {
            Debuger.LogError(ex);
        }
    }
}

//宠物进阶表
public class DataTableClass_PetEvolveInfo
{
    public string evolveId;
    public int maxLevel;
    public int petLevel;
    public int costPet;
    public int cost;
    public int attack_award;
    public int element_award;

    public DataTableClass_PetEvolveInfo(string evolveId)
    {
        Dictionary<string, string> tempDic = new Dictionary<string, string>();
        string[] temp = GameData.petElInfoList[evolveId].Split(',');

        for (int i = 0; i < GameData.petElInfoListTitle.Count; i++)
        {
            tempDic.Add(GameData.petElInfoListTitle[i], temp[i]);
        }
        this.evolveId = evolveId;
        maxLevel = int.Parse(tempDic["level_max"]);
        petLevel = int.Parse(tempDic["pet_level"]);
        string[] evolveType = tempDic["cost_pet"].Split('|');
        // costPet is set only for a two-part "a|b" field, from b. Otherwise it stays 0.
        if (evolveType.Length == 2)
        {
            costPet = int.Parse(evolveType[1]);
        }
        string[] evolve = tempDic["cost"].Split('|');
        // cost is read from the third part of a three-part field. Any other shape leaves it 0.
        if (evolve.Length == 3)
        {
            cost = int.Parse(evolve[2]);
        }
        attack_award = int.Parse(tempDic["attack_award"]);
        element_award = int.Parse(tempDic["element_award"]);

    }
}
