/*
 * Builds an enemy's data from tables in two stages: base fields come from the row for the id in
 * GameData.enemyDataList, mapped onto column names from enemyDataTitel, and level stats come from
 * GameData.enemyLvDataList, keyed by naturetype plus the level padded to four digits.
 * SetEnemyLevel runs the whole chain in order: base fields, clearing temp, SetLevelAttribute, then
 * SetSkill. SetSkill resolves skill ids to buffs and registers one BulletDamageClass per skill in
 * the shared BattleDataClass.bulletDatas map. The id-only constructor reads base fields and drop
 * data but not level stats or skills.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
using UnityEngine;
public class EnemyDataClass
{
    public string id;
    public int lv;

    public string nameid;
    public string name;
    public string descriptionid;
    public string description;
    public string type;
    public MonsterType enemyType;
    public float kick_hurt;
    public int dataid;
    public float _current_hp;

    public float hp;
    public float atk;
    public float def;
    public int hpcount;

    public ElementType enemyElementType;
    public float elementAtk;
    public float elementDef;

    public int naturetype;
    public float waterAtk;
    public float waterResist;
    public float fireAtk;
    public float fireResist;
    public float windAtk;
    public float windResist;
    public float thunderAtk;
    public float thunderResist;
    public float lightAtk;
    public float lightResist;
    public float darkAtk;
    public float darkResist;
	public string[] skillids;
	public List<Buff_Role> enemySkills=new List<Buff_Role>();
    //额外技能
    public string[] extra_skillIds;
    public List<Buff_Role> extra_skills = new List<Buff_Role>();
    public string packid;
    public EnemyDropData enemyDropData;

    public float score;
    public string mod;
    public string soul_drop;

    public string monster_photo;//头像ID

    /// <summary>
    /// Column-name to cell-text scratch map shared by the constructors, SetEnemyLevel and
    /// SetLevelAttribute; its contents are only meaningful between a fill and the next Clear.
    /// </summary>
    Dictionary<string, string> temp = new Dictionary<string, string>();
    /// <summary>
    /// Placeholder enemy that reads no table: stats of 1, zero elemental values, and null skillids
    /// and packid, so SetSkill on it adds nothing.
    /// </summary>
    public EnemyDataClass()
    {
        id = "1";
        lv = 1;
        nameid = string.Empty;
        mod = string.Empty;

        type = "1";

        hp = 1;
        atk = 1;
        def = 1;
        dataid = 0;

        waterAtk = 0;
        waterResist = 0;
        fireAtk = 0;
        fireResist = 0;
        windAtk = 0;
        windResist = 0;
        thunderAtk = 0;
        thunderResist = 0;
        lightAtk = 0;
        lightResist = 0;
        darkAtk = 0;
        darkResist = 0;

        skillids = null;

        enemySkills = new List<Buff_Role>();
        extra_skills = new List<Buff_Role>();

        packid = null;
        enemyDropData = null;

        score = 1;
        mod = string.Empty;

        elementAtk = 0;
        elementDef = 0;
        enemyElementType = ElementType.none;
    }
    public EnemyDataClass(string id)
    {
        this.id = id;
        string[] data = GameData.enemyDataList[id].Split(',');
        for (int i = 0; i < GameData.enemyDataTitel.Count; i++)
        {
            // Only the first occurrence of a repeated column name is kept, so duplicate headers do
            // not make Add throw.
            if (!temp.ContainsKey(GameData.enemyDataTitel[i]))
            {
                temp.Add(GameData.enemyDataTitel[i], data[i]);
            }
        }
        nameid = temp["nameid"];
        descriptionid = temp["descriptionid"];
        type = temp["type"];
        // The type column's number must line up with the MonsterType values: 0 none, 1 cannonfodder,
        // 2 barbette, 3 captain, 4 general, 5 boss, 6 parkour, 7 activity, 8 pet_use (9 all).
        enemyType = (MonsterType)int.Parse(temp["type"]);
        kick_hurt = float.Parse(temp["kick_hurt"]);
        hpcount = int.Parse(temp["hp_layer"]);
        // A skillid cell of "-1" yields an empty array rather than null; otherwise ids are split
        // on semicolons, so "101;102" gives two ids.
        if (temp["skillid"] != "-1")
        {
            skillids = temp["skillid"].Split(';');
        }
        else
        {
            skillids = new string[0];
        }
        // The extra_skill column uses "0", not "-1", for an empty list.
        if (temp["extra_skill"] != "0")
        {
            extra_skillIds = temp["extra_skill"].Split(';');
        }
        else
        {
            extra_skillIds = new string[0];
        }
        packid = temp["packid"];
        score = float.Parse(temp["score"]);
        mod = temp["mod"];
        soul_drop = temp["soul_drop"];
        // This constructor has no try block around element_type and nature_type, so a non-integer
        // cell throws here.
        enemyElementType = (ElementType)(int.Parse(temp["element_type"]));
        naturetype = int.Parse(temp["nature_type"]);
        enemyDropData = new EnemyDropData(packid);

        monster_photo = temp["mon_photo"];
    }

    public EnemyDataClass(string eid, int lv)
    {
        id = eid;

        // Only id is set before SetEnemyLevel, which does all the table reading and skill setup.
        SetEnemyLevel(lv);
    }

    public float current_hp
    {
        get { return _current_hp; }
        set
        {
            _current_hp = value;
        }
    }

    public void SetEnemyLevel(int lv)
    {
        this.lv = lv;
        if (!GameData.enemyDataList.ContainsKey(id))
        {
            Debuger.LogError("no enemy:" + id);
        }
        string[] data = GameData.enemyDataList[id].Split(',');
        for (int i = 0; i < GameData.enemyDataTitel.Count; i++)
        {
            if (!temp.ContainsKey(GameData.enemyDataTitel[i]))
            {
                temp.Add(GameData.enemyDataTitel[i], data[i]);
            }
        }
        nameid = temp["nameid"];
        descriptionid = temp["descriptionid"];
        type = temp["type"];
        enemyType = (MonsterType)int.Parse(temp["type"]);
        kick_hurt = float.Parse(temp["kick_hurt"]);
        hpcount = int.Parse(temp["hp_layer"]);
        if (temp["skillid"] != "-1")
        {
            skillids = temp["skillid"].Split(';');
        }
        else 
        {
            skillids = new string[0];
        }
        if (temp["extra_skill"] != "0")
        {
            extra_skillIds = temp["extra_skill"].Split(';');
        }
        else
        {
            extra_skillIds = new string[0];
        }

        packid = temp["packid"];
        score = float.Parse(temp["score"]);
        mod = temp["mod"];
        soul_drop = temp["soul_drop"];
        monster_photo = temp["mon_photo"];
        // If either column is missing or not an integer, both fall back together: enemyElementType
        // becomes none even when only nature_type failed, and naturetype 201 is then used for the
        // level key.
        try
        {
            enemyElementType = (ElementType)(int.Parse(temp["element_type"]));
			naturetype = int.Parse(temp["nature_type"]);
        }
        catch
        {
            enemyElementType = ElementType.none;
            naturetype = 201;
        }
        enemyDropData = new EnemyDropData(packid);


        // Order matters: naturetype, set above, forms the level key, and SetSkill needs the atk
        // and elementAtk that SetLevelAttribute loads.
        SetDiscription();
        SetLevelAttribute();
        SetSkill();
    }

    void SetDiscription()
    {
        temp.Clear();
    }
    /// <summary>
    /// Each call appends to enemySkills and extra_skills without clearing them, so a second call
    /// lists every skill twice.
    /// </summary>
    public  void SetSkill()
    {
        if (skillids != null)
        {

            Buff_Role buff = null;
            bool petAtkApplied = false;
            string tempId = null; 
            foreach (string skill in skillids)
            {
                buff = AttributeData.GetIns.QueryBuffByID(skill);
                

                if(buff==null)
                {
                    Debuger.LogError("未识别的技能Id" + skill);
                    continue;
                }
                else
                {

                    enemySkills.Add(buff);
                    
                    // Bullet keys are the enemy id plus the skill id for bosses and id + "a" +
                    // skill id for others, so enemy "30" with skill "5" gives "305" or "30a5".
                    if (enemyType == MonsterType.boss)
                    {
                        tempId = id + skill;
                    }
                    else
                    {
                        tempId = id + "a" + skill;
                    }
                    
                    // Both branches build the same BulletDamageClass and differ only in Add versus
                    // overwrite, so the last enemy to set up a given key decides its damage
                    // values.
                    if (!BattleDataClass.bulletDatas.ContainsKey(tempId))
                    {
                        // Each pet applies its change to atk and elementAtk by ref, once per
                        // SetSkill call; later skills reuse the already-adjusted values.
                        if (!petAtkApplied && BattleDataClass.playerData.leftPet != null && BattleDataClass.playerData.rightPet != null)
                        {
                            BattleDataClass.playerData.leftPet.SetEnemyAtkWithPetSkill(enemyType,ref atk, ref elementAtk);
                            BattleDataClass.playerData.rightPet.SetEnemyAtkWithPetSkill(enemyType, ref atk, ref elementAtk);
                            petAtkApplied = true;
                        }
                        // The ref changes land on this object's fields, so atk and elementAtk keep
                        // them after SetSkill until SetLevelAttribute reads the table again.
                        BulletDamageClass data = new BulletDamageClass(tempId, atk, buff.hurt_fix,elementAtk,ElementType.none);

                        BattleDataClass.bulletDatas.Add(tempId, data);
                    }
                    else
                    {
                        if (!petAtkApplied && BattleDataClass.playerData.leftPet != null && BattleDataClass.playerData.rightPet != null)
                        {
                            BattleDataClass.playerData.leftPet.SetEnemyAtkWithPetSkill(enemyType,ref atk, ref elementAtk);
                            BattleDataClass.playerData.rightPet.SetEnemyAtkWithPetSkill(enemyType, ref atk, ref elementAtk);
                            petAtkApplied = true;
                        }
                        BulletDamageClass data = new BulletDamageClass(tempId, atk, buff.hurt_fix,elementAtk,ElementType.none);

                        BattleDataClass.bulletDatas[tempId] = data;
                    }
                  
                }
             }
            // Extra skills get no bullet entry, and a buff that is not found is still added, so
            // extra_skills can hold null entries.
            foreach (string extraskill in extra_skillIds)
            {
                buff = AttributeData.GetIns.QueryBuffByID(extraskill);
                if(buff == null)
                {
                    Debuger.Log(extraskill);
                }
                extra_skills.Add(buff);

            }
        }
	}

    public void SetLevelAttribute()
    {
        temp.Clear();
        // Key example: naturetype 201 and lv 15 give "201" + "0015" = "2010015".
        if (!GameData.enemyLvDataList.ContainsKey(naturetype + lv.ToString("D4")))
        {
            Debuger.LogError("怪物等级表里面没有id:" + naturetype + lv.ToString("D4") + "_找策划该表！！");
        }
        string[] data = GameData.enemyLvDataList[naturetype + lv.ToString("D4")].Split(',');
        for (int i = 0; i < GameData.enemyLvDataTitel.Count; i++)
        {
            // Unlike the base rows, level columns are added without a ContainsKey check, so a
            // repeated level column name makes Add throw.
            temp.Add(GameData.enemyLvDataTitel[i], data[i]);
        }
        atk = float.Parse(temp["atk"]);
        hp = float.Parse(temp["hp"]);
        def = float.Parse(temp["def"]);
        // A missing or non-numeric element or element_def cell sets both elemental values to 0,
        // even when only the second one failed.
        try
        {
            elementAtk = float.Parse(temp["element"]);
            elementDef = float.Parse(temp["element_def"]);
        }
        catch
        {
            elementAtk = 0;
            elementDef = 0;
        }
    }

    /// <summary>
    /// Rereads only level stats; bullet entries built for the old level keep their old atk until
    /// SetSkill runs again.
    /// </summary>
    public EnemyDataClass GetEnemyLevel(int elv)
    {
        lv = elv;
        SetLevelAttribute();
        return this;
    }

}
