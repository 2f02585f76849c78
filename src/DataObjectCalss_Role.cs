/*
 * Holds one job's role data. The constructor loads the profession row through upRoleBaseData. It
 * then collects the cumulative experience for every level up to role_max_level into exp_List,
 * sorted in ascending order. upRoleData fills the per-level stamina and experience fields for a
 * given level and returns the same object. Stamina and experience are not stored here: their
 * properties read and write the shared AttributeData coin counts. Level changes and equipment
 * recalculation notify listeners through AttributeData callbacks.
 */
using System;
using System.Collections.Generic;
using static GameLogic;

public class RoleData
{
    //- 体力初始最大值
    public int iUse_PhysicalMax;

    //- 职业名
    public string sJob;

    //- 职业描述
    public string sTxtSm;

    //- 职业介绍
    public string info_id;

    //- 头像ID
    public string head_id;

    //- 预览图ID
    public string view_id;

    //- 3D模型名
    public string model;

    //- 基础攻击力
    public int iRole_Atk;

    //- 奖励体力
    public int iRole_physical_award;

    //- 体力上限
    private int _irole_maxphy;

    //- 当级需要的所有经验
    public int iRole_NewExp;

    //- 职业解锁状态
    public int unlockState;

    //- 试用时间
    public int duration;

    /// <summary>
    /// Rebuilt from zero on every MathEquipmentForce call.
    /// </summary>
    public int equipmentForce;

    //- 职业解锁条件允许存在多条条件
    public Dictionary<string, string> unlock_condition = new Dictionary<string, string>();

    //- 扩张属性
    public Dictionary<int, float> pros_extend = new Dictionary<int, float>();

    //- 职业解锁花费列表
    public List<RoleUnLockClass> unlock_cost = new List<RoleUnLockClass>();

    //- 等级经验列表
    public List<int> exp_List = new List<int>();

    //- 角色装备列表
    public List<EquipmentDataClass> equipList = new List<EquipmentDataClass>();

    //- 角色装备总属性集
    public Dictionary<long, float> equipmentAttrAll = new Dictionary<long, float>();

    //- 构造函数
    public RoleData(string sId)
    {
        Debuger.Log("登录或注册或等级提升时：" + sId);
        upRoleBaseData(sId);

        int limitLevel = int.Parse(BaseConfig.GetIns.role_max_level);
        // Keys are "101" plus the level padded to three digits, so level 7 gives "101007". Every
        // level from 1 to the limit must have a row.
        for (int i = 1; i <= limitLevel; i++)
        {
            upRoleExpAll("101" + i.ToString("D3"));
        }

        exp_List.Sort();
    }

    #region variable

    //_param int job_id
    //_点命名空间内部数据缓存
    public int job_id = -1;

    //_param int 非战斗体力上限
    //_超过体力上限时，不恢复
    public int iUse_Physical
    {
        get
        {
            //这个是玩家的体力是从服务器取得数据
            int maxPhysical = Convert.ToInt32(BaseConfig.GetIns.vitality_max);
            // Reading clamps the shared vitality count down to vitality_max and writes the clamp
            // back, so the getter has a side effect. Example: a count of 130 with a max of 120 is
            // stored and returned as 120. The setter does not clamp.
            if (AttributeData.GetIns.Coins[CoinType.Vitality].Count >= maxPhysical)
            {
                AttributeData.GetIns.Coins[CoinType.Vitality].Count = maxPhysical;
            }
            return AttributeData.GetIns.Coins[CoinType.Vitality].Count;
        }
        set
        {
            AttributeData.GetIns.Coins[CoinType.Vitality].Count = value;
        }
    }

    //_param int 当前等级
    private int _iLevel = 1;

    public int iLevel
    {
        get
        {
            return _iLevel;
        }
        set
        {
            // Listeners run only when the level actually changes; assigning the same level fires
            // nothing.
            if (_iLevel != value)
            {
                _iLevel = value;
                if (AttributeData.GetIns.OnRoleLevelChange != null)
                {
                    AttributeData.GetIns.OnRoleLevelChange();
                }
            }
        }
    }

    //_param int 战斗体力上限
    public int iRole_MaxPhy
    {
        get
        {
            //基础体力上限加上VIP时间上限(开通时长+时长上限) 
            int time_up = 0;
            // Adds time_up from vipDic for the current VIP level; a level with no entry adds 0.
            if (AttributeData.GetIns.vipDic.ContainsKey(AttributeData.GetIns.VipLevel))
            {
                time_up = AttributeData.GetIns.vipDic[AttributeData.GetIns.VipLevel].time_up;
            }
            return _irole_maxphy + time_up;
        }
        set
        {
            _irole_maxphy = value;
        }
    }

    //_param int 当前Exp
    public int iRole_Exp
    {
        get
        {
            return AttributeData.GetIns.Coins[CoinType.Experience].Count;
        }
        set
        {
            AttributeData.GetIns.Coins[CoinType.Experience].Count = value;
        }
    }

    #endregion variable end

    //_更新角色常量数值
    public void upRoleBaseData(string sId)
    {
        //_基础属性
        job_id = int.Parse(sId);
        Dictionary<string, string> vall = new Dictionary<string, string>();
        string[] sTem = GameData.roleProffessionDataList[sId].Split(new Char[] { (char)44 });
        for (int i = 0; i < GameData.roleProffessionDataTitle.Count; i++)
        {
            vall.Add(GameData.roleProffessionDataTitle[i], sTem[i]);
        }

        sJob = vall["role_name_id"];
        info_id = vall["info_id"];
        head_id = vall["head_id"];
        view_id = vall["view_id"];
        model = vall["model"];

        string[] vEqu = vall["equipment"].Split(new char[] { (char)(';') });

        //职业解锁条件
        unlock_condition.Clear();
        // Each reload resets unlockState to 1 and duration to -1, and clears unlock_condition.
        unlockState = 1;
        duration = -1;
        if (vall["unlock_condition"] != "0")
        {
            // The cell must be "key|value"; only that one pair is stored. A cell without '|'
            // throws on index 1.
            unlock_condition.Add(vall["unlock_condition"].Split('|')[0], vall["unlock_condition"].Split('|')[1]);
        }

        //扩张属性
        pros_extend.Clear();
        // The format is "id|value;id|value". The dictionary is cleared first; a repeated id throws
        // on Add.
        string[] sPros = vall["pros_extend"].Split(new char[] { (char)(';') });
        for (int i = 0; i < sPros.Length; i++)
        {
            string[] vPros = sPros[i].Split('|');
            pros_extend.Add(int.Parse(vPros[0]), float.Parse(vPros[1]));
        }

        //职业解锁花费列表
        string sCost = vall["unlock_cost"];
        // "0" means no unlock cost. unlock_cost and equipList are appended to, not cleared, so
        // each call adds entries.
        if (!sCost.Trim().Equals("0"))
        {
            string[] sCost_2 = sCost.Split(new char[] { (char)(';') });
            for (int i = 0; i < sCost_2.Length; i++)
            {
                int index = sCost_2[i].IndexOf('|');
                string key = sCost_2[i].Substring(0, index);
                // Substring(index) keeps the '|', so "2|1|100" gives key "2" and value "|1|100"
                // for costClass.GetList.
                string value = sCost_2[i].Substring(index);
                List<costClass> cost = costClass.GetList(value);
                RoleUnLockClass role = new RoleUnLockClass();
                role.Type = int.Parse(key);
                role.Cost.AddRange(cost);
                unlock_cost.Add(role);
            }
        }

        //角色装备列表
        for (int i = 0; i < vEqu.Length; i++)
        {
            EquipmentDataClass equipmentData = new EquipmentDataClass(int.Parse(vEqu[i]));
            EquipmentDataClass equ = equipmentData.InitDefaultData();
            equipList.Add(equ);
        }

        //_Dic数据转换
        sTxtSm = TextInfo.GetIns.GetText(info_id);
        sJob = TextInfo.GetIns.GetText(sJob);
    }

    //_当前角色按等级升级处理
    //_只存在GameData中的全局数据用的Range值,再为每个roleData对每个其实值
    public void upRoleExpAll(string sLevel)
    {
        Dictionary<string, string> vall = new Dictionary<string, string>();
        string[] sTem = GameData.roleUpgradeDataList[sLevel].Split(new char[] { (char)44 });
        for (int i = 0; i < GameData.roleUpgradeDataTitle.Count; i++)
        {
            vall.Add(GameData.roleUpgradeDataTitle[i], sTem[i]);
        }

        string e = vall["exp"];
        // Only the exp column is used, and each call appends one value.
        exp_List.Add(int.Parse(e));
    }

    //_当前角色按等级升级处理
    public RoleData upRoleData(int level)
    {
        iLevel = level; //等级

        #region 等级信息
        // The level string comes from getrolelevelstr; a key missing from roleUpgradeDataList
        // throws.
        string key = "101" + CPermanentUI.getPerInstance.getrolelevelstr(level);
        //把战士表格中101开头的数据拿出来
        Dictionary<string, string> vall = new Dictionary<string, string>();

        string[] sTem = GameData.roleUpgradeDataList[key].Split(new Char[] { (char)44 });
        for (int i = 0; i < GameData.roleUpgradeDataTitle.Count; i++)
        {
            vall.Add(GameData.roleUpgradeDataTitle[i], sTem[i]);
        }
        string e = vall["max_physical"];
        iUse_PhysicalMax = int.Parse(e);

        e = vall["physical_award"];
        iRole_physical_award = int.Parse(e);

        //角色需要的经验
        e = vall["exp"];
        iRole_NewExp = int.Parse(e);

        #endregion
        // Returning this lets callers assign the result directly, as LockRole does.
        return this;
    }

    /// <summary>
    /// 锁定职业
    /// </summary>
    public void LockRole()
    {
        // Only state 0 moves to 2. Whatever the state, the current role data then switches to
        // roleDataDic entry 103 at the current level.
        if (unlockState == 0)
        {
            unlockState = 2;
        }
        GameData.me.useRoleData = GameData.me.roleDataDic[103].upRoleData(GameData.me.useRoleData.iLevel);
    }

    /// <summary>
    /// 通过装备属性计算装备战斗力
    /// </summary>
    public void MathEquipmentForce()
    {
        equipmentAttrAll.Clear();
        equipmentForce = 0;
        for (int i = 0; i < equipList.Count; i++)
        {
            EquipmentDataClass equipmentData = equipList[i];
            // Locked equipment adds neither force nor attributes.
            if (!equipmentData.Unlock)
            {
                continue;
            }
            for (int j = 0; j < equipmentData.EquAttribute.Count; j++)
            {
                EquipmentAttribute equAttr = equipmentData.EquAttribute[j];
                // Force is added once per attribute. Totals are summed by attribute id across all
                // equipment: two items each with attribute 5 at 10 give equipmentAttrAll[5] = 20.
                equipmentForce += Client.MathForceByAttribute(equAttr.AttributeId, equAttr.Value);
                if (equipmentAttrAll.ContainsKey(equAttr.AttributeId))
                {
                    equipmentAttrAll[equAttr.AttributeId] += equAttr.Value;
                }
                else
                {
                    equipmentAttrAll.Add(equAttr.AttributeId, equAttr.Value);
                }
            }
        }
        // Runs after the totals are complete, so listeners see the new values.
        if (AttributeData.GetIns.OnRoleBaseValueChange != null)
        {
            AttributeData.GetIns.OnRoleBaseValueChange();
        }
    }
}
/// <summary>
/// One unlock cost option: a type and the list of costs. The constructor creates Cost so AddRange
/// can be called on it right away.
/// </summary>
public class RoleUnLockClass
{
    public RoleUnLockClass()
    {
        Cost = new List<costClass>();
    }
    public int Type { get; set; }
    public List<costClass> Cost { get; set; }
}
