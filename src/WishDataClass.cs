/*
 * Builds one lottery wish entry from the GameData row for its id. The row is split on commas and
 * paired by index with lotteryInfoTitle to name each column. While activesViewInfoDic holds key
 * 27, the sell price list and stored discount apply; otherwise the normal price and a discount of
 * 0.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class WishDataClass
{
	public WishDataClass(string wid)
	{
		Id = int.Parse (wid);
		string[] array = GameData.lotteryInfoList [wid].Split (',');
		Dictionary<string, string> _dic = new Dictionary<string, string> ();
		for (int i = 0; i < GameData.lotteryInfoTitle.Count; i++) {
			// The row needs at least as many columns as there are titles; fewer throws, and extra
			// columns are ignored.
			_dic.Add (GameData.lotteryInfoTitle [i], array [i]);
		}
		WishBuy = costClass.GetList (_dic ["goods"]);
		_wishCost = costClass.GetList (_dic ["price"]);
		_wishCostActivity = costClass.GetList (_dic ["sell_price"]);
		_discount = int.Parse (_dic ["discount"]);
		specialAwardName = _dic ["award_info"];
	}
		
	private int _discount = 0;

	public int Id {
		get;
		set;
	}

	public int Discount {
		get { 
			if (AttributeData.GetIns.activesViewInfoDic.ContainsKey (27))
				return _discount; 
			return 0;
		}
	}
		
	public string specialAwardName;

	private List<costClass> _wishCost = new List<costClass> ();

	private List<costClass> _wishCostActivity = new List<costClass> ();

	public List<costClass> WishCost {
		get {
			if (AttributeData.GetIns.activesViewInfoDic.ContainsKey (27)) {
				return _wishCostActivity;
			} else {
				return _wishCost;
			}
		}
	}

	public List<costClass> WishBuy {
		get;
		set;
	}
}

/// <summary>
/// Display data for one award: icon, frame, count, name and a light flag.
/// </summary>
public class AwardShow
{
	public string _icon;
	public string _frame;
	public int count;
	public string _name;
	public bool _light;
}
