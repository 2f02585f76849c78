/*
 * Fills an item tip popup with the item's icon, border, name, detail, count and action buttons,
 * then activates it. Open looks the item up in the bag by an id string. OpenTips takes the item
 * directly and, when canUse is set, shows use buttons for exchange or chest items. UseOne and
 * UseAll send use requests for the stored item. The subscribed success event closes the top layer
 * and shows the rewards, either in a chest panel or in a reward warning.
 */
using UnityEngine;

using System.Collections.Generic;
public class UI_Item_Tips_Script : MonoBehaviour {
	[SerializeField]
	private UISprite icon;
	[SerializeField]
	private UISprite border;
	[SerializeField]
	private UILabel Name;
	[SerializeField]
	private UILabel Info;
	[SerializeField]
	private UILabel Count;
	[SerializeField]
	private UILabel btnlabL;
	[SerializeField]
	private UILabel btnlabR;
	[SerializeField]
	private UILabel btnlabRD;
	[SerializeField]
	private GameObject container;


	[SerializeField]
	private GameObject Tip;

	[SerializeField]
	private GameObject Meat;

	[SerializeField]
	private GameObject buttonOne;
	[SerializeField]
	private GameObject buttonAll;
	[SerializeField]
	private GameObject buttonDisable;

	private ItemClassBase itembase;



	void Start () {
		GameLogic.Delegate.MoneyItemUseSuccess += OnItemUseSuccess;
	}


	
	public void Open(string bid){
		// long.Parse throws on a non-numeric id before any lookup happens.
		long iid = long.Parse (bid);
		BagItemBase bag;
		bag = GameData.me.Bag [iid];
		// A null entry logs a warning and closes the top permanent layer instead of opening the
		// tip.
		if (bag == null) {
			Debuger.LogWarning("输入装备Id有误");
			CPermanentUI.getPerInstance.backDeletLayer();
			return;

		}
		itembase=bag;
		string sprName = CPermanentUI.getPerInstance.getSprName (bag.Icon);
		icon.atlas = CPermanentUI.getPerInstance.getAtlas (sprName);
		icon.spriteName = sprName;
		border.spriteName = bag.Border;
		Name.text = bag.Name;
		Info.text = bag.Detail;
		if (bag.Count > 0) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Text 100009 is used as a format string, with the count as its first argument.
			Count.text=	sb.AppendFormat(TextClientInfo.GetIns.GetText("100009"),bag.Count).ToString();
		}else{
			Count.text=string.Empty;
		}

		if(bag.Type == BagItemType.Item)
		{
			ItemDataClass item = (ItemDataClass)bag;
			if(item.Use_type == ItemUseType.DragonStuff){
				Meat.SetActive(true);
			}else{
				Meat.SetActive(false);
			}
		}else{
			Meat.SetActive(false);
		}



		NGUITools.SetActive (gameObject, true);
	}
	public void OpenTips(ItemClassBase item){
		OpenTips (item, false);
	}
	public void OpenTips(ItemClassBase item,bool canUse){
		itembase=item;
		string sprName = CPermanentUI.getPerInstance.getSprName (item.Icon);
		icon.atlas = CPermanentUI.getPerInstance.getAtlas (sprName);
		icon.spriteName = sprName;
		border.spriteName = item.Border;
		Name.text = item.Name;
		Info.text = item.Detail;
		if (item.Count > 0) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			Count.text=	sb.AppendFormat(TextClientInfo.GetIns.GetText("100009"),item.Count).ToString();
		}else{
			Count.text=string.Empty;
		}
		
		if(item.Type == BagItemType.Item)
		{
			ItemDataClass i = (ItemDataClass)item;
			if(i.Use_type==ItemUseType.DragonStuff){
				Meat.SetActive(true);
			}else{
				Meat.SetActive(false);
			}
			// Use buttons appear only for exchange props, advanced exchange props and chests, and
			// only when canUse is true; otherwise all three buttons are hidden.
			if((i.Use_type==ItemUseType.ExchangeProps||i.Use_type==ItemUseType.ExchangePropsAdvance||i.Use_type==ItemUseType.Chest)&&canUse){
				if(i.Use_type==ItemUseType.Chest){
					btnlabL.text = TextClientInfo.GetIns.GetText("110104");
					// The use-all button needs at least 10 chests in stock; below that, a disabled
					// button with the same label is shown instead.
					if(i.Count >= 10){
						btnlabR.text = TextClientInfo.GetIns.GetText("110105");
						buttonAll.SetActive(true);
						buttonDisable.SetActive(false);
					}else{
						btnlabRD.text = TextClientInfo.GetIns.GetText("110105");
						buttonAll.SetActive(false);
						buttonDisable.SetActive(true);
					}
				}else{
					btnlabL.text = TextClientInfo.GetIns.GetText("110106");
					btnlabR.text = TextClientInfo.GetIns.GetText("110107");
					buttonDisable.SetActive(false);
					buttonAll.SetActive(true);
				}
				buttonOne.SetActive(true);
			}else{
				buttonOne.SetActive(false);
				buttonAll.SetActive(false);
				buttonDisable.SetActive(false);
			}

		}else{
			Meat.SetActive(false);
			buttonOne.SetActive(false);
			buttonAll.SetActive(false);
			buttonDisable.SetActive(false);
		}
		
		NGUITools.SetActive (gameObject, true);
	}

	public void UseOne(){
		// itembase must already be set by Open or OpenTips. Only items of type Item with a
		// positive count send a request.
		if(itembase.Type == BagItemType.Item){
			BagItemBase bag = itembase as BagItemBase;
			if(bag.Count>0){
				GameLogic.MoneyItemUseRequest(bag.BagId,1);
			}
		}

	}

	public void UseAll(){
		if(itembase.Type == BagItemType.Item)
		{
			ItemDataClass i = itembase as ItemDataClass;
			if(i.Use_type == ItemUseType.Chest){
				// Chests are used 10 at a time; with fewer than 10, a warning is shown and nothing
				// is sent.
				if(i.Count < 10){
					CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110108"),WarningLayerID.Determine ,null, null, null);
					return;
				}
				if(i.Count > 0){
					GameLogic.MoneyItemUseRequest(i.BagId, 10);
				}
			}else{
				// Other item types use the whole stack in one request.
				GameLogic.MoneyItemUseRequest(i.BagId, i.Count);
			}
		}

	}

	void OnItemUseSuccess(UIEventArgs args,GameObject sender)
	{
		// Both values are cast without checks, so the event must carry an ItemDataClass under
		// "item" and the nested reward list under "award".
		ItemDataClass itemback= (ItemDataClass)args.Arg["item"];
		List<List<CReward_Data>> award = (List<List<CReward_Data>>)args.Arg["award"];
		CPermanentUI.getPerInstance.backDeletLayer();
		if (award.Count > 0) {
			if(itemback.Use_type==ItemUseType.Chest){

				UI_Wish_AwardShow uiaward= CPermanentUI.getPerInstance.newDynamicLayer("Panel_Chest",false,null,null).GetComponent<UI_Wish_AwardShow>();
				// Each chest id picks a fixed first argument for AwardShow, with -1 for ids not
				// listed. Only the first reward group is passed.
				switch(itemback.Id){
				case 130091:
					uiaward.AwardShow(-3,award[0],gameObject);
					break;
				case 130092:
					uiaward.AwardShow(-2,award[0],gameObject);
					break;
				case 130093:
					uiaward.AwardShow(-1,award[0],gameObject);
					break;
				case 130094:
					uiaward.AwardShow(-4,award[0],gameObject);
					break;
				default:
					uiaward.AwardShow(-1,award[0],gameObject);
					break;
					
				}
			}
			else{
				// Items that are not chests show every reward group in a reward warning.
				CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110109"),WarningLayerID.Reward ,null, null, award);
			}
		

		} else {
			Debuger.LogError("there is no award this time");		
		}
	}
	void OnDestroy(){
		GameLogic.Delegate.MoneyItemUseSuccess-=OnItemUseSuccess;

	}
}
