/*
 * Defines the base shape of a bag item: id, name, icon, quality, count, type, detail text and
 * link. The border sprite name comes from Quality. CoinDataClass fills these from a row of the
 * coin table and keeps every ';' source link. Whenever its Count is assigned, it raises
 * GameLogic.Delegate.OnBaseMoneyChange before storing the new value.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using static GameLogic;
/// <summary>
/// 物品基类
/// </summary>
public abstract class ItemClassBase
{
    protected string _name;


    protected ItemClassBase()
    {

    }

    public int Id { get; set; }

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public string Icon { get; set; }

    public int Quality { get; set; }
    public virtual String Border
    {
        get
        {
            // The sprite name comes from Quality alone, so setting Quality changes Border.
            return Client.GetItemBorderSpriteName(this.Quality);
        }
    }

    public virtual int Count { get; set; }

    public BagItemType Type { get; set; }
    //页面中的详细信息
    public string Detail { get; set; }
    //获取方法
    public string Link { get; set; }
}

public class CoinDataClass : ItemClassBase
{
    public CoinDataClass(int id) : base()
    {
        this.Id = id;

        Dictionary<string, string> tempDic = new Dictionary<string, string>();

        // Unlike the chapter and stage tables, empty headers are not skipped here, so every header
        // must be unique and non-empty.
        string[] temp = GameData.coinDataList[id.ToString()].Split(',');
        for (int i = 0; i < GameData.coinDataTitle.Count; i++)
        {

            tempDic.Add(GameData.coinDataTitle[i], temp[i]);
        }

        this.Icon = tempDic["currency_icon"];
        this._name = TextInfo.GetIns.GetText(tempDic["currency_name"]);
        this.Detail = TextInfo.GetIns.GetText(tempDic["info_id"]);
        this.Type = BagItemType.Coin;
        // Split always returns at least one element, so LinkList[0] exists even for an empty
        // from_id.
        this.LinkList = new List<string>(tempDic["from_id"].Split(';'));
        this.Link = this.LinkList[0];
    }

    public List<string> LinkList { get; set; }


    //The number count.该字段会维护性的发生改变
    public override int Count
    {
        get
        {
            return base.Count;
        }

        set
        {
            // 属性发出修改的事件
            if (GameLogic.Delegate.OnBaseMoneyChange != null)
            {
                UIEventArgs arg = new UIEventArgs();
                arg.Arg.Add("type", (CoinType)this.Id);
                arg.Arg.Add("change", value - base.Count);
                arg.Arg.Add("sum", value);
                GameLogic.Delegate.OnBaseMoneyChange(arg, null);
            }

            // The value is stored whether or not anyone is listening.
            base.Count = value;
        }
    }
}
