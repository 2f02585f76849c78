/*
 * Builds an item from a row of GameData.itemsDataList. The row's column map is kept in the
 * instance field temp. The fields read from it include name, model, icon, CD, quality, stack
 * limit, level, price and use target. The skill column is read in one of two ways: as a buff id
 * for skill-use items, or as a '|' cost list parsed by costClass.GetList. An unknown id only logs
 * an error and leaves every field at its default.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ItemDataClass : BagItemBase, IPetfeedInterface, IEquatable<ItemDataClass>
{
    private ItemUseType use_type;
    private string _other;
    private Dictionary<string, string> temp = new Dictionary<string, string>();
    public ItemDataClass(int id) : base()
    {
        this.Id = id;
        temp.Clear();
        if (GameData.itemsDataList.ContainsKey(id.ToString()))
        {
            // This local array hides the field temp, so the column map is reached as this.temp.
            string[] temp = GameData.itemsDataList[id.ToString()].Split(',');
            for (int i = 0; i < GameData.itemsDataTitle.Count; i++)
            {
                this.temp.Add(GameData.itemsDataTitle[i], temp[i]);
            }
            this.Name = TextInfo.GetIns.GetText(this.temp["item_name"]);
            this.Item_Model = this.temp["model_id"];
            this.Icon = this.temp["icon"];
            this.Type = BagItemType.Item;
            this.CD = int.Parse(this.temp["cd_time"]);
            this.Quality = int.Parse(this.temp["item_quality"]);
            this.StackMax = int.Parse(this.temp["overlay_num"]);
            this.LevelNeed = int.Parse(this.temp["use_lv"]);
            this.use_type = (ItemUseType)int.Parse(this.temp["use_type"]);
            this.SkillId = this.temp["skill_id"];
            // A skill is looked up only for skill-type items with a non-"0" id. For any other
            // item, an id containing '|' becomes Value instead. Otherwise both Skill and Value
            // stay null.
            if (SkillId != "0" && use_type == ItemUseType.Skill)
            {
                this.Skill = AttributeData.GetIns.QueryBuffByID(this.SkillId);
            }
            else if (SkillId.Contains("|"))//使用道具并不一定需要技能
            {
                Value = costClass.GetList(SkillId);
            }
            this.Price = int.Parse(this.temp["price"]);
            this.Link = this.temp["guid"];
            this.IType = (ItemType)int.Parse(this.temp["item_type"]);
            this.Detail = TextInfo.GetIns.GetText(this.temp["info_id"]);
            this.EquipFor = int.Parse(this.temp["use_for"]);
        }
        else
        {
            Debuger.LogError("no id in item table  -----  " + id);
        }

    }
    public int CD { get; set; }

    public Buff_Role Skill { get; set; }

    public string SkillId { get; set; }

    public int Price { get; set; }

    public ItemType IType { get; set; }

    public string Item_Model { get; set; }

    public List<costClass> Value { get; set; }

    public ItemUseType Use_type
    {
        get { return use_type; }
        set { use_type = value; }
    }
    /// <summary>
    /// 特殊物品的other字段，用于特殊用处
    /// </summary>
    public string Other
    {
        get
        {
            return _other;
        }
        set
        {
            _other = value;
        }
    }

    /// <summary>
    /// 服装专用，1=生命角色，2=攻击角色，0为默认服装，其他值不使用
    /// </summary>
    public int EquipFor { get; set; }

    /// <summary>
    /// Always returns NormalItem, whatever the item's own IType.
    /// </summary>
    public ItemType GetPetType
    {
        get { return ItemType.NormalItem; }
    }

    public override string Border
    {
        get
        {
            return base.Border;
        }
    }

    /// <summary>
    /// Equality depends only on BagId, so two instances with different Ids but the same BagId
    /// compare equal. A null argument throws.
    /// </summary>
    public bool Equals(ItemDataClass other)
    {
        return this.BagId == other.BagId;
    }
}
