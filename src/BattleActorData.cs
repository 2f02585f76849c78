/*
 * Builds one dragon's battle stats, gun list and skill list, either from a newbie config string or
 * from server attribute data for the dragon's ID. The constructor runs CreateActor, which
 * registers one bullet damage entry per gun in the shared static BattleDataClass.bulletDatas.
 * UpdateActorDamageDic later pushes attribute changes into those same entries through the recorded
 * bullet names, and GetAssetsName collects the model and effect names the battle needs loaded.
 */
using System;
using System.Collections.Generic;
using proto_file.game;
using proto_file.game.dragon;

public class BattleActorData {
    public string dragonID;
    public string dragonIcon;
    public float atk;
    public float element_atk;
    public float maxHP;
    public float currentHP;
    public int def;
    public ElementType element_type;
    public string dragon_name;

    public string modName_role;
    public string modName_dragon;

    public float star1_CoodTime;

    public float back_hp;

    //Dragon Info
    public List<DragonSkillStrcutInfo> dragonSkillInfoList = new List<DragonSkillStrcutInfo>();

    public List<String> gunNames_master = new List<string>();
    public List<float> gunDamageRate_master = new List<float>();
    public List<string> bulletNames_master = new List<string>();

    /// <summary>
    /// Attribute values keyed by owner * 100 + type, filled by SetActorDic; CreateActor reads keys
    /// 5001, 5002 and 5012 from it.
    /// </summary>
    public Dictionary<int, AttributeValue> actorAttributeDic = new Dictionary<int, AttributeValue>();

    public BattleActorData(string dragonid) {
        dragonID = dragonid;
        CreateActor();
    }
    public void CreateActor() {
        modName_role = AttributeData.GetIns.useRoleData.model;
        string key = null;
        float rata = 0;
        List<DragonSkillInfo> skillIds = null;

        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Newbie) {
            // Fields are split on '|': index 0 is the dragon name, indexes 1 to 3 go to the
            // DragonDataClass constructor, 4 is max HP (parsed as int), 5 is attack and 6 is
            // defence; a missing index or a non-numeric field throws.
            var tempData = GameData.baseConfig["new_guide_dragoninfo"].Split('|');
            var dd = new DragonDataClass(tempData[0], int.Parse(tempData[3]), int.Parse(tempData[1]), int.Parse(tempData[2]), false, false, false,null);
            maxHP = int.Parse(tempData[4]);
            currentHP = maxHP;
            atk = float.Parse(tempData[5]);
            def =int.Parse(tempData[6]);
            modName_dragon = dd.modelId;

            gunNames_master = dd.gun_id;
            for (int i = 0; i < dd.hurt_fix.Count; i++) {
                rata = float.Parse(dd.hurt_fix[i]);
                gunDamageRate_master.Add(rata);
                
                // Gun index 0 gives "gun_master0"; the same name is kept in bulletNames_master so
                // UpdateActorDamageDic can find the entry later.
                key = "gun_master" + i;
                bulletNames_master.Add(key);
                BattleDataClass.bulletDatas.Add(key, new BulletDamageClass(key, atk, rata, ElementType.none));
            }
            skillIds = dd.curSkillId;
            dragon_name = tempData[0];
        }
        else {
            //Expedition Dragon Current HP
            DragonProperty dp = null;
            // The loop does not stop at a match, so if several entries share the ID the last one
            // wins.
            foreach (var item in AttributeData.GetIns.mapToAtk_List.dragonprodict) {
                if (item.dragonid.ToString() == dragonID)
                {
                    dp = item;
                }
            }
            if (dp == null)
            {
                Debuger.LogError("Server BattleData is not Content DragonData. ID is : " + dragonID);
            }

            // Cleared first so SetActorDic starts from an empty map; the keys below are read with
            // the indexer, which throws KeyNotFoundException if the server list lacks one.
            actorAttributeDic.Clear();
            SetActorDic(dp.bulletlist);
            maxHP = actorAttributeDic[5001].sumData;
            atk = actorAttributeDic[5002].sumData;
            element_atk = actorAttributeDic[5012].sumData;
            element_type = (ElementType)AttributeData.GetIns.GetCurrentDragon(dragonID).dragon_element;
            // In expedition, HP carries over from the server's expedition record; if no record
            // matches, currentHP keeps its default of 0.
            if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition) {
                foreach (var item in AttributeData.GetIns.mapToAtk_List.expedition_info.dragon_list) {
                    if (item.id.ToString() == dragonID) {
                        currentHP = item.cur_hp;
                    }
                }
            }
            else {
                currentHP = maxHP;
            }
            

            dragonIcon = AttributeData.GetIns.GetCurrentDragon(dragonID).headId;
            modName_dragon = AttributeData.GetIns.GetCurrentDragon(dragonID).modelId;
            gunNames_master = AttributeData.GetIns.GetCurrentDragon(dragonID).gun_id;
            for (int i = 0; i < AttributeData.GetIns.GetCurrentDragon(dragonID).hurt_fix.Count; i++)
            {
                rata = float.Parse(AttributeData.GetIns.GetCurrentDragon(dragonID).hurt_fix[i]);
                gunDamageRate_master.Add(rata);
                // Here the key includes the dragon ID, e.g. dragon 12 with gun index 1 gives
                // "gun_master121".
                key = "gun_master" + dragonID + i;
                bulletNames_master.Add(key);
                // The rate at index i pairs with gun i; attack and element values are passed in
                // now, and later changes arrive through UpdateActorDamageDic.
                BattleDataClass.bulletDatas.Add(key, new BulletDamageClass(key, atk, rata, element_atk, element_type));
            }
            skillIds = AttributeData.GetIns.GetCurrentDragon(dragonID).curSkillId;
            dragon_name = AttributeData.GetIns.GetCurrentDragon(dragonID).name;
        }
        dragonSkillInfoList.Clear();
        foreach (var item in skillIds) {
            // The skill key is the skill ID followed by the level padded to two digits, e.g. level
            // 3 appends "03".
            DragonSkillStrcutInfo dssi = new DragonSkillStrcutInfo(item.skillID + item.skillLv.ToString("D2"));
            if (dssi != null) {
                dragonSkillInfoList.Add(dssi);
            }
        }
    }


    /// <summary>
    /// Forwards one attribute change to every bullet entry this actor registered; names no longer
    /// in bulletDatas are skipped.
    /// </summary>
    public void UpdateActorDamageDic(EAttributeType attType, float val) {
        for (int i = 0; i < bulletNames_master.Count; i++) {
            if (BattleDataClass.bulletDatas.ContainsKey(bulletNames_master[i])) {
                BattleDataClass.bulletDatas[bulletNames_master[i]].UpdateValue(attType, val);
            }
        }
    }
    public void Reset() {
        currentHP = maxHP;
    }
    public void SetActorDic(List<PropertyNode> dragonatts) {
        int key = 0;
        foreach (var item in dragonatts) {
            // Owner 50 and type 1 give key 5001; a repeated key overwrites the base data of the
            // existing AttributeValue rather than adding a second one.
            key = item.owner * 100 + item.type;
            if (actorAttributeDic.ContainsKey(key)) {
                actorAttributeDic[key].SetBaseData(item.val);
            }
            else {
                actorAttributeDic.Add(key, new AttributeValue());
                actorAttributeDic[key].SetBaseData(item.val);
            }
        }
    }
    public List<string> GetAssetsName() {
        List<string> list = new List<string>();
        list.Add(modName_role);
        list.Add(modName_dragon);
        list.AddRange(gunNames_master);
        // If equipList is too short, the indexer throws ArgumentOutOfRangeException, which is
        // logged; any name already added before the throw stays in the list.
        try
        {
            list.Add(AttributeData.GetIns.useRoleData.equipList[4].model + "_zd");
            list.Add(AttributeData.GetIns.useRoleData.equipList[5].model + "_zd");
        }
        catch (ArgumentOutOfRangeException e)
        {
            Debuger.Log("The role do not equiped wing or sword!---" + e);
        }
        foreach (var item in dragonSkillInfoList) {
            list.AddRange(item.GetAllFlashId());
        }

        return list;
    }
}
