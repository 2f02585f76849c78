/*
 * One backpack cell that shows a single stack of an item. UpdateUI(long,int) records the bag id
 * and the stack index, then UpdateUI() looks the item up in the player's bag and draws the icon,
 * border, type markers and the count for that stack. Clicking opens an item tips layer, and
 * destroying the cell removes it from the backpack screen's list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Bagpack_Item : MonoBehaviour {
	
	[SerializeField] private UISprite icon;
	[SerializeField] private UISprite border;
	
	//肉
	[SerializeField] private UISprite meat;
	
	//道具数量
	[SerializeField] private UILabel count;

	//道具强化等级
	[SerializeField] private UILabel lvStrengthen;

	[SerializeField] private GameObject Fracture;

	//滚动条
	[SerializeField]
	private UIScrollView scviewAll;
	
	//滚动条
	[SerializeField]
	private UIScrollView scviewOther;
	
	[HideInInspector]
	public long bagitemId;
	
	public BagItemBase item;

	/// <summary>
	/// Which StackMax-sized chunk of the item this cell shows, counted from 0.
	/// </summary>
	[HideInInspector]
	public int stackIndex;

	int itemCount;
	
	private GameObject _objthis;
	public new GameObject objthis
	{
		get
		{
			// Caches the GameObject on first use and returns the same reference afterwards.
			if(!_objthis)
			{
				_objthis = this.gameObject;
			}
			return _objthis;
		}
	}
	
	private Transform _trthis;
	public new Transform trthis
	{
		
		get
		{
			if(!_trthis)
			{
				_trthis = transform;
			}
			return _trthis;
		}
	}
	
	//根据信息刷新数据
	public void UpdateUI(long bagid,int Index)
	{
		stackIndex = Index;
		bagitemId = bagid;
		if(GameData.me.Bag.ContainsKey(bagid))
		{
			item = GameData.me.Bag[bagid];
		}
	}
	
	public void UpdateUI()
	{
		FullBagItem(bagitemId);
	}
	
	void OnDestroy()
	{
		if(UI_Bagpack_Script.instance)
			UI_Bagpack_Script.instance.baglist.Remove(this);
	}
	
	private void FullBagItem(long bagid)
	{	
		if(GameData.me.Bag.ContainsKey(bagid))
		{
			item = GameData.me.Bag[bagid];		
			// The count is what remains after the earlier stacks, capped at StackMax. With Count
			// 25 and StackMax 10, stacks 0 and 1 show 10 and stack 2 shows 5.
			itemCount = (item.Count - stackIndex * item.StackMax) <= item.StackMax ? (item.Count - stackIndex * item.StackMax):item.StackMax;
			
			icon.atlas = CPermanentUI.getPerInstance.getAtlas(item.Icon);
			icon.spriteName = CPermanentUI.getPerInstance.getSprName(item.Icon);
			icon.transform.localScale = Vector3.one * 0.9f;
			border.spriteName = item.Border;

			ItemDataClass  bagitem = item as ItemDataClass;
			if(bagitem.Use_type == ItemUseType.DragonStuff)
			{
				meat.gameObject.SetActive(true);
				Fracture.SetActive(false);
			}
			else if(bagitem.Use_type == ItemUseType.Chest || bagitem.Use_type == ItemUseType.ExchangeProps || bagitem.Use_type == ItemUseType.ExchangePropsAdvance)
			{
				//碎片指示
				meat.gameObject.SetActive(false);
				Fracture.SetActive(true);
			}
			else
			{
				meat.gameObject.SetActive(false);
				Fracture.SetActive(false);
			}
			NGUITools.SetActive(lvStrengthen.gameObject, false);

			//物品数量
			if(itemCount > 1)
			{
				// Only counts above 1 show a number, so a single item shows none.
				count.text = itemCount.ToString();
				NGUITools.SetActive(count.gameObject,true);
			}
			else
			{
				count.text = string.Empty;
				NGUITools.SetActive(count.gameObject,false);
			}
		}
		else
		{
			return;
		}
	}
	
	private void OnClick()
	{
		GameObject go = CPermanentUI.getPerInstance.newDynamicLayer("UI_Item_Tips", false, null, null);
		go.GetComponent<UI_Item_Tips_Script>().OpenTips((ItemClassBase)item, true);
	}
}
