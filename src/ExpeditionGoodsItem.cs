/*
 * Shows one expedition shop entry from the malls table for goodsId, which must be set before
 * RefreshUI is called. The icon, name and price come from turning cost strings into item classes.
 * The preview and exchange buttons copy the id into static panel fields and then open those
 * panels.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ExpeditionGoodsItem : MonoBehaviour {
	[SerializeField]
	private UILabel goodsName;
	[SerializeField]
	private UISprite goodsIcon;
	[SerializeField]
	private UISprite iconBack;
	[SerializeField]
	private UISprite food;
	[SerializeField]
	private UISprite numBack;
	[SerializeField]
	private UILabel numVal;
	[SerializeField]
	private UISprite costIcon;
	[SerializeField]
	private UILabel costVal;
	[SerializeField]
	private UISprite sellBack;

	[HideInInspector]
	public int goodsId;

	private List<costClass> showList;
	/// <summary>
	/// 刷新界面
	/// </summary>
	public void RefreshUI () {
		MallsGoodsTable data = AttributeData.GetIns.MallsGoods (goodsId);  //mall
		// Builds a cost string with a count of one from the goods' type and id, so the cost parser
		// can resolve it into an item class; only the first result is used.
		string callItem = data.itemType + "|" + data.itemId + "|1";
		showList = costClass.GetList(callItem);
		List<ItemClassBase> tmpList = AttributeData.GetIns.GetItemClassByCostStr(showList);
		string spriteName = tmpList[0].Icon;
		iconBack.spriteName = tmpList[0].Border;
		UISprite tmpIcon = goodsIcon.GetComponent<UISprite>();
		// The name returned by getSprName picks the atlas and is also used as the sprite name.
		string needAtlas = CPermanentUI.getPerInstance.getSprName(spriteName);
		tmpIcon.atlas = CPermanentUI.getPerInstance.getAtlas(needAtlas);
		tmpIcon.spriteName = needAtlas;
		goodsName.text = tmpList[0].Name;
		if ( tmpList[0].Type == BagItemType.Item ) {
			ItemDataClass item = tmpList[0] as ItemDataClass;
			if( item.Use_type == ItemUseType.DragonStuff ) {
				NGUITools.SetActive(food.gameObject, true);
			}
		}
		// Only the first price entry sets the cost icon and the amount.
		List <costClass> priceList = costClass.GetList (data.price);
		int type = Convert.ToInt32(priceList[0].type);
		int id= priceList[0].id;
		List<ItemClassBase> priceListClass = AttributeData.GetIns.GetItemClassByCostStr(priceList);
		costIcon.spriteName = priceListClass[0].Icon;
		costVal.text = costClass.GetList(data.price)[0].count.ToString();
		//判断数量为1的时候，数量框不让显示
		if (data.itemNum == 1) {
			NGUITools.SetActive(numBack.gameObject, false);
			NGUITools.SetActive(numVal.gameObject, false);
		}else{
			NGUITools.SetActive(numBack.gameObject, true);
			NGUITools.SetActive(numVal.gameObject, true);
			numVal.text = data.itemNum.ToString();
		}
	}

	public void ButtonPreview () {
		PreviewSinglePanel.goodsId = goodsId; //item id
		PreviewSinglePanel.isResidenShop = EMallsType.malls_expedition;  //商币类型
		GameLogic.CreatePreviewSinglePanel();
	}

	public void ButtonChange () {
		MallsSellPanel.goodsId = goodsId; //item id
		// unid also receives goodsId, and goldNum is reset to an empty string.
		MallsSellPanel.unid = goodsId;
		MallsSellPanel.goodsType = EMallsType.malls_expedition;  //商币类型
		MallsSellPanel.goldNum = string.Empty;
		GameLogic.CreateMallsSellPanel();
	}
}
