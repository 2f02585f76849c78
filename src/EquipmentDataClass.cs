/*
 * Builds one equipment item from comma-separated table rows in GameData, pairing each field with
 * its column title in the shared temp dictionary. The constructor reads name, slot, base
 * attributes, default setup, unlock flag and activation tasks. SetLevel, SetQuality and SetStar
 * each reload temp from their own table and refill the matching cost and attribute lists.
 * MathEquipValue then merges all attribute sources by id and computes the force, so it must run
 * after the three setters. SetEquipValue and InitDefaultData run them in that order.
 */
using System;
using System.Collections.Generic;
public class EquipmentDataClass : BagItemBase
{
    #region 变量
    //等级最大值
    private int _levelMax;
    //品质最大值
    private int _qualityMax;
    //进化
    private int _starMax;
    //战力
    private int _force;
    //等级
    private int _level = 1;
    //星级
    private int _star = 1;
    //是否解锁
    private bool _unlock;
    //激活条件任务
    private List<int> _taskList = new List<int>();
    //属性
    private List<EquipmentAttribute> equAttribute;
    /// <summary>
    /// This indexes the same EquipmentAttribute instances as equAttribute by id, so adding to a
    /// Value through the dictionary also updates the list entry.
    /// </summary>
    private Dictionary<int, EquipmentAttribute> equAttributeDic;
    //策划表数据
    private Dictionary<string, string> temp;
    //等级属性
    private List<EquipmentAttribute> levelAttr = new List<EquipmentAttribute>();
    //升级消耗
    private string lvUpCostId;
    /// <summary>
    /// This holds the initial_condition fields in the order star, quality, level, which is how
    /// InitDefaultData reads them.
    /// </summary>
    private string[] _default_data;
    private List<costClass> _levelCost = new List<costClass>();
    //品质加成属性
    private List<EquipmentAttribute> qualityAttr = new List<EquipmentAttribute>();
    //品质消耗
    private List<costClass> qualityCost = new List<costClass>();
    //星级属性成长
    private List<EquipmentAttribute> _starRatio = new List<EquipmentAttribute>();

    /// <summary>
    /// These are flat star bonuses. _starRatio, by contrast, is per-level growth scaled by (_level
    /// - 1).
    /// </summary>
    private List<EquipmentAttribute> _starAttr = new List<EquipmentAttribute>();
    //进化消耗
    private List<costClass> _starCost = new List<costClass>();

    public EquipmentPartName Part { get; set; }
    //模型数据
    public string model;
    #endregion

    #region 构造
    public EquipmentDataClass(int id)
    {
        // If the id is missing, only an error is logged. temp and the attribute collections stay
        // null, so the later setters and MathEquipValue depend on a found id.
        this.Id = id;
        if (GameData.equipDataList.ContainsKey(id.ToString()))
        {
            temp = new Dictionary<string, string>();
            equAttribute = new List<EquipmentAttribute>();
            equAttributeDic = new Dictionary<int, EquipmentAttribute>();
            string[] sArray = GameData.equipDataList[id.ToString()].Split(',');
            // The row needs at least as many fields as there are titles, and the titles must be
            // unique, because Add throws on a repeated key.
            for (int i = 0; i < GameData.equipDataTitel.Count; ++i)
            {
                temp.Add(GameData.equipDataTitel[i], sArray[i]);
            }
            this.Type = BagItemType.Other;
            this.Name = TextInfo.GetIns.GetText(temp["name_id"]);
            this.Detail = TextInfo.GetIns.GetText(temp["explain_id"]);
            // position is 1-based in the table, while the enum is 0-based, so position 1 becomes
            // enum value 0.
            this.Part = (EquipmentPartName)(int.Parse(temp["position"]) - 1);
            this.lvUpCostId = temp["cost_type"];
            levelAttr.Clear();

            // base_nature has the form "attrId|value;attrId|value", and each pair becomes one
            // level attribute.
            string[] base_nature = temp["base_nature"].Split(';');
            this._default_data = temp["initial_condition"].Split('|');
            this.Unlock = temp["is_open"] == "1";
            for (int i = 0; i < base_nature.Length; ++i)
            {
                string[] sinfo = base_nature[i].Split('|');
                levelAttr.Add(new EquipmentAttribute { AttributeId = int.Parse(sinfo[0]), Value = float.Parse(sinfo[1]) });
            }

            // The quality and star caps come from the global config. _levelMax is set only later,
            // in SetQuality.
            _qualityMax = int.Parse(GameData.baseConfig["equi_max_quality"]);
            _starMax = int.Parse(GameData.baseConfig["equi_max_star"]);

            // "0" means there are no activation tasks; any other value is a ';'-separated list of
            // task ids.
            if (temp["activate_task"] != "0")
            {
                string[] taskList = temp["activate_task"].Split(';');
                _taskList.Clear();
                for (int i = 0; i < taskList.Length; i++)
                {
                    int task = int.Parse(taskList[i]);
                    _taskList.Add(task);//激活条件
                }
            }
            this.Count = 1;
        }
        else
        {
            Debuger.LogError("there is no data in table,please check");
        }
    }
    #endregion

    #region 基础信息属性

    public int Level
    {
        get { return _level; }
    }

    public int LevelMax
    {
        get { return _levelMax; }
    }

    public int QualityMax
    {
        get { return _qualityMax; }
    }

    public int Star
    {
        get { return _star; }
    }

    public bool Unlock
    {
        get { return _unlock; }
        set { _unlock = value; }
    }

    public int Force
    {
        get { return _force; }
    }

    public int StarMax
    {
        get { return _starMax; }
    }

    public override string Border
    {
        // The border sprite index is the star count minus one, so star 1 uses sprite 0.
        get { return GameLogic.Client.GetItemBorderSpriteName(_star - 1); }
    }

    public string QualityName
    {
        // For example, quality 3 gives "Name+3", while quality 0 or below shows the plain name.
        get { return Name + (Quality <= 0 ? string.Empty : "+" + Quality); }
    }

    #endregion

    #region 激活信息属性

    public List<EquipmentAttribute> EquAttribute
    {
        get { return equAttribute; }
    }

    public List<int> TaskList
    {
        get { return _taskList; }
    }
    #endregion

    #region 等级信息

    public List<costClass> LevelCost
    {
        get { return _levelCost; }
    }

    public void SetLevel(int level)
    {
        temp.Clear();
        _levelCost.Clear();

        this._level = level;
        // The key is the cost type plus a 3-digit level: cost type "20" at level 7 reads "20007".
        // Level does not touch levelAttr; it affects attributes only through the star ratio in
        // MathEquipValue.
        string[] lvUpCostData = GameData.equipDataLvList[lvUpCostId + _level.ToString("D3")].Split(',');
        for (int i = 0; i < GameData.equipDataLvTitel.Count; ++i)
        {
            temp.Add(GameData.equipDataLvTitel[i], lvUpCostData[i]);
        }
        this._levelCost.AddRange(costClass.GetList(temp["cost"]));
    }
    #endregion

    #region 品阶
    public List<costClass> QualityCost
    {
        get { return qualityCost; }
    }


    public void SetQuality(int quality)
    {
        temp.Clear();
        qualityAttr.Clear();
        qualityCost.Clear();

        this.Quality = quality;
        // The key is the equipment id plus a 2-digit quality, so id 3001 at quality 2 reads
        // "300102". This row also sets _levelMax.
        string[] sArray = GameData.equipDataStageList[this.Id + quality.ToString("D2")].Split(',');
        for (int i = 0; i < GameData.equipDataStageTitel.Count; ++i)
        {
            temp.Add(GameData.equipDataStageTitel[i], sArray[i]);
        }
        _levelMax = int.Parse(temp["max_level"]);
        string[] award = temp["award"].Split(';');
        foreach (var item in award)
        {
            string[] alist = item.Split('|');
            this.qualityAttr.Add(new EquipmentAttribute { AttributeId = int.Parse(alist[0]), Value = float.Parse(alist[1]) });
        }
        this.qualityCost.AddRange(costClass.GetList(temp["cost"]));
    }
    #endregion

    #region 星级信息

    public List<costClass> StarCost
    {
        get { return _starCost; }
    }

    public void SetStar(int star)
    {
        temp.Clear();
        _starCost.Clear();
        _starAttr.Clear();
        _starRatio.Clear();

        this._star = star;
        string[] sArray = GameData.equipDataStarList[this.Id + star.ToString("D2")].Split(',');
        for (int i = 0; i < GameData.equipDataStarTitel.Count; ++i)
        {
            temp.Add(GameData.equipDataStarTitel[i], sArray[i]);
        }
        // This assigns a new list rather than refilling the old one, so a StarCost reference taken
        // before the call keeps the previous costs.
        this._starCost = costClass.GetList(temp["cost"]);
        string[] attr_ratio = temp["nature_rate"].Trim().Split(';');
        foreach (var item in attr_ratio)
        {
            string[] alist = item.Split('|');
            this._starRatio.Add(new EquipmentAttribute { AttributeId = int.Parse(alist[0]), Value = float.Parse(alist[1]) });
        }
        this.Icon = temp["icon"];
        string[] award = temp["award"].Split(';');
        this.model = temp["model"];
        foreach (var item in award)
        {
            string[] alist = item.Split('|');
            this._starAttr.Add(new EquipmentAttribute { AttributeId = int.Parse(alist[0]), Value = float.Parse(alist[1]) });
        }
    }
    #endregion

    #region 计算战力和属性
    public void SetEquipValue(int level, int quality, int star)
    {
        // The order matters only in that MathEquipValue comes last, because it reads _level and
        // every list these setters fill. Afterwards temp holds the star row.
        SetLevel(level);
        SetQuality(quality);
        SetStar(star);
        MathEquipValue();
    }

    public EquipmentDataClass InitDefaultData()
    {
        SetEquipValue(int.Parse(_default_data[2]), int.Parse(_default_data[1]), int.Parse(_default_data[0]));
        return this;
    }

    public void MathEquipValue()
    {
        EquAttribute.Clear();
        equAttributeDic.Clear();
        _force = 0;
        // Each source adds into any existing entry with the same id or creates one. Example: level
        // {1:100}, quality {1:20}, star ratio {1:5} at level 10, star {1:10} gives 100 + 20 + 5 ×
        // 9 + 10 = 175.
        for (int i = 0; i < levelAttr.Count; i++)
        {
            if (equAttributeDic.ContainsKey(levelAttr[i].AttributeId))
                equAttributeDic[levelAttr[i].AttributeId].Value +=  levelAttr[i].Value;
            else
            {
                EquipmentAttribute attr = new EquipmentAttribute { AttributeId = levelAttr[i].AttributeId, Value = levelAttr[i].Value };
                equAttributeDic.Add(attr.AttributeId, attr);
                EquAttribute.Add(attr);
            }
        }
        for (int i = 0; i < qualityAttr.Count; i++)
        {
            if (equAttributeDic.ContainsKey(qualityAttr[i].AttributeId))
                equAttributeDic[qualityAttr[i].AttributeId].Value +=  qualityAttr[i].Value;
            else
            {
                EquipmentAttribute attr = new EquipmentAttribute { AttributeId = qualityAttr[i].AttributeId, Value = qualityAttr[i].Value };
                equAttributeDic.Add(attr.AttributeId, attr);
                EquAttribute.Add(attr);
            }
        }

        for (int i = 0; i < _starRatio.Count; i++)
        {
            if (equAttributeDic.ContainsKey(_starRatio[i].AttributeId))
                equAttributeDic[_starRatio[i].AttributeId].Value +=  _starRatio[i].Value * (_level - 1);
            else
            {
                EquipmentAttribute attr = new EquipmentAttribute { AttributeId = _starRatio[i].AttributeId, Value = _starRatio[i].Value * (_level - 1) };
                equAttributeDic.Add(attr.AttributeId, attr);
                EquAttribute.Add(attr);
            }
        }

        for (int i = 0; i < _starAttr.Count; i++)
        {
            if (equAttributeDic.ContainsKey(_starAttr[i].AttributeId))
                equAttributeDic[_starAttr[i].AttributeId].Value +=  _starAttr[i].Value;
            else
            {
                EquipmentAttribute attr = new EquipmentAttribute { AttributeId = _starAttr[i].AttributeId, Value = _starAttr[i].Value };
                equAttributeDic.Add(attr.AttributeId, attr);
                EquAttribute.Add(attr);
            }
        }

        // The ids are already unique after the merge, so these Add calls cannot collide.
        Dictionary<int, float> DAttr = new Dictionary<int, float>();
        for (int i = 0; i < EquAttribute.Count; ++i)
        {
            DAttr.Add(EquAttribute[i].AttributeId, EquAttribute[i].Value);
        }
        this._force = GameLogic.Client.MathForceByAttribute(DAttr);
    }

    #endregion
}

public class EquipmentAttribute : IEquatable<EquipmentAttribute>
{
    public int AttributeId { get; set; }
    public float Value { get; set; }
    public string Name
    {
        get { return GameLogic.Client.GetAttributeName(AttributeId, false); }
    }
    public string Icon
    {
        get { return GameLogic.Client.GetAttributeDataById(AttributeId).Icon; }
    }

    /// <summary>
    /// Equality compares only AttributeId and ignores Value.
    /// </summary>
    public bool Equals(EquipmentAttribute other)
    {
        return AttributeId == other.AttributeId;
    }
}
