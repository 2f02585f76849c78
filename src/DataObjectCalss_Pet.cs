/*
 * Holds one owned pet's server state together with stats taken from tables. The constructor and
 * UpdatePetInfo follow the same order. They store the server values and copy base columns from
 * DataTableClass_PetInfo. They read the cumulative experience for the current level and build an
 * evolve id to read the evolve table. They then look up the cumulative experience at that tier's
 * max level and compute petForce. Upgrade-table experience is a running total, so the per-level
 * amounts are worked out by subtraction.
 */
using System.Collections.Generic;
public class DataObjectCalss_Pet : IPetfeedInterface
{
    public long uId;                  //持有宠物唯一id
    public int pId;                   //宠物id
    public string evolveId;           //宠物品质等级id
    public int level;                 //宠物当前等级
    public int quality_lv;            //品质等级 数值  ： 0 1 2 3 4 5 6 7 8 9 10 
    public int quality_MaxLv;         //宠物进阶最大等级限制
    public int equipPos;              //装备坑位 裝備欄位
    public int skillLevel;            //宠物技能等级

    /// <summary>
    /// A running total of experience, not the amount within the current level;
    /// petCurrentLvUpgradeGotExp subtracts the level's cumulative value from it.
    /// </summary>
    public int allExp_current;        //当前经验
    public string petName_id;         //宠物名称id
    public string petName;            //宠物名称
    public string petTextInfo_id;     //宠物描述文本id
    public string petDes;             //宠物描述

    public string quality_type;       //宠物属性品质类型
    public int quality_level;         //宠物品质
    public int attack;                //宠物初始攻击（物）
    public int element;               //宠物初始攻击（元素）
    public int attack_up;             //宠物升级增加物理攻击
    public int element_up;            //宠物升级增加元素攻击
    public int pet_element;           //宠物元素类型  火水土木
    public DragonSkillStrcutInfo skill;           //宠物技能
    public int skillCost;             //宠物技能消耗
    public string skillId;              //宠物拥有技能id
    public string petHeadInfo_id;     //宠物头像文本id
    public string view_id;              //宠物头像id
    public string model;                //宠物动画模型id
    public int exp;                     //宠物吞噬后增加经验
    public List<string> petGunNameList = new List<string>();   //宝宝技能配置
    public List<float> petHurtRateList = new List<float>();    //宝宝技能伤害配置
    //宠物升级（PetUpgrade.txt） 升级模拟（PetEvolve.txt 宠物的当前等级，的属性） 替代
    public int AllExpToThisLevel;                       //当前等级需要总经验
    public int maxLevel;                              //宠物最大等级
    public int petLevel;                              //宠物品质等级
    public int costPet;                               //进阶消耗宠物id
    public int cost;                                  //进阶消耗金币
    public int attack_award;                          //宠物进阶后奖励物理攻击
    public int element_award;                         //宠物进阶后奖励元素攻击
    /// <summary>
    /// Cumulative experience needed to reach maxLevel of the current evolve tier. It depends on
    /// maxLevel being read from the evolve table first.
    /// </summary>
    public int allExp_maxLv;                            //该阶级最大经验

    public ElementType petElementType;                //宠物元素类型  火水土木
    public DataTableClass_PetInfo petInfo;            // 宠物基础属性表格
    public DataTableClass_PetUpgradeInfo petUpgradeInfo; // 升级表格
    public DataTableClass_PetEvolveInfo petEvolveInfo; //进化表格
    public int petForce;                              //宠物战斗力

    /// <summary>
    /// 宠物数据构造
    /// </summary>
    /// <param name="petuid">宠物唯一id</param>
    /// <param name="petid">宠物id</param>
    /// <param name="qlv">品质等级 数值  ： 0 1 2 3 4 5 6 7 8 9 10 </param>
    /// <param name="maxqlv">宠物进阶最大等级限制</param>
    /// <param name="petlv">宠物当前等级</param>
    /// <param name="petexp">当前经验</param>
    /// <param name="pos">装备坑位 - -1未装备</param>
    /// <param name="skill_level">宠物技能等级</param>
    public DataObjectCalss_Pet(long petuid, int petid, int qlv, int maxqlv, int petlv, int petexp, int pos, int skill_level)
    {
        uId = petuid;
        pId = petid;
        level = petlv;
        allExp_current = petexp;
        quality_lv = qlv;
        quality_MaxLv = maxqlv;
        equipPos = pos;
        Debuger.Log("----------宠物类 构造函数 ----- petuid----：" + petuid + "----petid--:" + petid + "----level--:" + level + "----skill_level--:" + skill_level + "----petexp--:" + petexp + "宠物当前品阶是----：" + quality_lv);
        skillLevel = skill_level;
        petInfo = new DataTableClass_PetInfo(petid, skillLevel);
        petName_id = petInfo.petName_id; //宠物名称id
        petName = petInfo.petName;     //宠物名称
        petTextInfo_id = petInfo.petTextInfo_id;  //宠物描述文本id
        petDes = petInfo.petTextInfo; //宠物描述

        quality_type = petInfo.quality_type;     // 品质
        quality_level = petInfo.quality_level;      // 品质等级
        attack = petInfo.attack;    //宠物初始攻击（物）
        element = petInfo.element;  //宠物初始攻击（元素）
        attack_up = petInfo.attack_up; //宠物升级增加物理攻击
        element_up = petInfo.element_up; //宠物升级增加元素攻击
        pet_element = petInfo.pet_element; //宠物元素类型
        skillId = petInfo.skillId;       //技能id
        skill = petInfo.skill; //宠物技能
        skillCost = petInfo.skillCost; //宠物技能消耗

        petHeadInfo_id = petInfo.petHeadInfo_id; //宠物头像信息文本id
        view_id = petInfo.view_id; //宠物头像id
        model = petInfo.model; //宠物动画模型轨道名称 equipment table 中为0
        exp = petInfo.exp; //宠物吞噬后增加经验
        petGunNameList = petInfo.petGunNameList;//配置宝宝使用技能
        petHurtRateList = petInfo.petHurtRateList;//配置宝宝伤害加成

        petUpgradeInfo = new DataTableClass_PetUpgradeInfo(level); //升级表格 级别升级经验
        AllExpToThisLevel = petUpgradeInfo.Exp_upgrade;//当前等级需要总经验

        // Pet id followed by quality level padded to two digits, joined as text. Example: pId 1005
        // and quality_lv 3 give "100503".
        evolveId = pId + quality_lv.ToString("D2");
        petEvolveInfo = new DataTableClass_PetEvolveInfo(evolveId); //进化表格
        maxLevel = petEvolveInfo.maxLevel;      // 宠物最大等级
        petLevel = petEvolveInfo.petLevel;       //宠物品质等级
        costPet = petEvolveInfo.costPet;     //进阶消耗宠物id
        cost = petEvolveInfo.cost;   //进阶消耗金币
        attack_award = petEvolveInfo.attack_award;  //宠物进阶后奖励物理攻击
        element_award = petEvolveInfo.element_award; //宠物进阶后奖励元素攻击

        // Uses maxLevel from the evolve row just read, so this lookup must come after the evolve
        // table step.
        DataTableClass_PetUpgradeInfo infoUpgrade = new DataTableClass_PetUpgradeInfo(maxLevel);
        allExp_maxLv = infoUpgrade.Exp_upgrade;//当前等级本阶级需要经验
        PropertyDataClass physAcK = new PropertyDataClass(22);//出生生命值资质
        PropertyDataClass eleMagK = new PropertyDataClass(12);//资质值
       // For each stat, the value at a level is the base plus (level - 1) times the per-level gain
       // plus the evolve award, times that property's Ratio. The two products are added, truncated
       // to int, and the skill's fight value is added. Example: attack 100 + 2*10 + 5 = 125 at
       // ratio 2 gives 250. Element 50 + 2*5 + 0 = 60 at ratio 1.5 gives 90. The total is 340,
       // plus skill fight 20, making 360.
       petForce =(int)((attack + (level - 1) * attack_up + attack_award) * physAcK.Ratio + ((element + (level - 1) * element_up + element_award) * eleMagK.Ratio)) + skill.m_iSkillFight;
    }

    /// <summary>
    /// 当前等级升级所需剩余经验
    /// </summary>
    public int petUpgradeNeedExp
    {
        get
        {
            // The distance from the current total to the cumulative total at the tier's max level.
            // Example: 5000 - 3200 = 1800.
            return allExp_maxLv - allExp_current;
        }
    }

    /// <summary>
    /// 当前等级升级时所获经验
    /// </summary>
    public int petCurrentLvUpgradeGotExp
    {
        get
        {
            //注意：PetUpgrade表里面的经验值为升到该级的总经验
            return allExp_current - petUpgradeInfo.Exp_upgrade;
        }
    }

    /// <summary>
    /// Refreshes this same object in place from new server values, so code holding a reference sees
    /// the update. Unlike the constructor, it does not reassign quality_level or skillId.
    /// </summary>
    public void UpdatePetInfo(long petuid, int petid, int qlv, int maxqlv, int petlv, int petexp, int pos, int skill_level)
    {
        uId = petuid;
        pId = petid;
        level = petlv;
        allExp_current = petexp;
        quality_lv = qlv;
        quality_MaxLv = maxqlv;
        equipPos = pos;
        skillLevel = skill_level;
        petInfo = new DataTableClass_PetInfo(petid, skillLevel);
        petName_id = petInfo.petName_id; //宠物名称id
        petName = petInfo.petName;     //宠物名称
        petTextInfo_id = petInfo.petTextInfo_id;  //宠物描述文本id
        petDes = petInfo.petTextInfo; //宠物描述

        quality_type = petInfo.quality_type;     // 品质
        attack = petInfo.attack;    //宠物初始攻击（物）
        element = petInfo.element;  //宠物初始攻击（元素）
        attack_up = petInfo.attack_up; //宠物升级增加物理攻击
        element_up = petInfo.element_up; //宠物升级增加元素攻击
        pet_element = petInfo.pet_element; //宠物元素类型
        skill = petInfo.skill; //宠物技能
        skillCost = petInfo.skillCost; //宠物技能消耗

        petHeadInfo_id = petInfo.petHeadInfo_id; //宠物头像信息文本id
        view_id = petInfo.view_id; //宠物头像id
        model = petInfo.model; //宠物动画模型 equipment table 中为0
        exp = petInfo.exp; //宠物吞噬后增加经验
        petGunNameList = petInfo.petGunNameList;//配置宝宝使用技能
        petHurtRateList = petInfo.petHurtRateList;//配置宝宝伤害加成

        petUpgradeInfo = new DataTableClass_PetUpgradeInfo(level); //升级表格 级别升级经验
        AllExpToThisLevel = petUpgradeInfo.Exp_upgrade;

        evolveId = pId + quality_lv.ToString("D2");
        petEvolveInfo = new DataTableClass_PetEvolveInfo(evolveId); //进化表格
        maxLevel = petEvolveInfo.maxLevel;      // 宠物最大等级
        petLevel = petEvolveInfo.petLevel;       //宠物品质等级
        costPet = petEvolveInfo.costPet;     //进阶消耗宠物id
        cost = petEvolveInfo.cost;   //进阶消耗金币
        attack_award = petEvolveInfo.attack_award;  //宠物进阶后奖励物理攻击
        element_award = petEvolveInfo.element_award; //宠物进阶后奖励元素攻击

        DataTableClass_PetUpgradeInfo infoUpgrade = new DataTableClass_PetUpgradeInfo(maxLevel);
        allExp_maxLv = infoUpgrade.Exp_upgrade;//当前等级本阶级需要经验
        PropertyDataClass physAcK = new PropertyDataClass(22);//出生生命值资质
        PropertyDataClass eleMagK = new PropertyDataClass(12);//资质值
        petForce = (int)((attack + (level - 1) * attack_up + attack_award) * physAcK.Ratio + ((element + (level - 1) * element_up + element_award) * eleMagK.Ratio)) + skill.m_iSkillFight;
    }

    public ItemType GetPetType
    {
        get
        {
            return ItemType.Pet;
        }
    }

    /// <summary>
    /// Returns the evolve step quality_lv, not the table's quality_level.
    /// </summary>
    public int GetQuality
    {
        get
        {
            return quality_lv;
        }
    }

    public int GetLvUpNeedVal(int nowLv)
    {
        // Works from the level field: cumulative(level + 1) minus cumulative(level). Example: 3600
        // - 3000 = 600.
        DataTableClass_PetUpgradeInfo cout = new DataTableClass_PetUpgradeInfo(level + 1);
        DataTableClass_PetUpgradeInfo cur = new DataTableClass_PetUpgradeInfo(level);
        return cout.Exp_upgrade - cur.Exp_upgrade;
    }

    public int GetLvUpLastVal(int level)
    {
        // The parameter hides the level field. The result is the cumulative experience for the
        // level passed in.
        DataTableClass_PetUpgradeInfo cout = new DataTableClass_PetUpgradeInfo(level);
        return cout.Exp_upgrade;
    }
}
