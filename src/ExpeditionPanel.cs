/*
 * Runs the expedition map screen. It fills the map parts and buffs, shows how many paid resets are
 * used against the VIP allowance and what the next reset costs, and opens the shop, the
 * explanation and the reset confirmation. It refreshes itself whenever
 * Expedition_Garrison_Prepared fires, and hides its black overlay when the boss info window is
 * backed out of. Both handlers are detached in OnDisable.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;

public class ExpeditionPanel : MonoBehaviour {
	public static ExpeditionPanel instance;

	[SerializeField]
	private ExpeditionMapPart[] mapPart;
	[SerializeField]
	private ExpeditionBuff[] buff;
	[SerializeField]
	private GameObject resetTxt;
	[SerializeField]
	private UILabel lastTimes;
	[SerializeField]
	private UILabel costVal;
	[SerializeField]
	private UISprite black;
	/// <summary>
	/// 购买次数
	/// </summary>
	private int payFresh;
	/// <summary>
	/// 总次数
	/// </summary>
	private int paySum;

	public void Awake () {
		instance = this;
		RegisteDelegate();
		CPermanentUI.getPerInstance.onBackMenuEvent += ShowBackUI;
		IsShowBlack(false);
		RefreshAllUI();
	}

	private void RefreshAllUI () {
		paySum = AttributeData.GetIns.vipDic[AttributeData.GetIns.VipLevel].expedition_refresh;
		payFresh = AttributeData.GetIns.expeditionNetInfo.reset_count;
		if ( paySum == 0 ) {
			NGUITools.SetActive(resetTxt, false);
		} else {
			lastTimes.text = payFresh + "/" + paySum;
		}
		Dictionary<int,List<costClass>> priceList = GameLogic.GetLvCostList(BaseConfig.GetIns.expedition_refresh_cost);
		// Cost tiers are keyed from 1 and clamped to the last tier. With 3 tiers, 0 resets used
		// gives key 1 and 5 resets used gives key 3.
		int priceNum = priceList[payFresh+1 <= priceList.Count ? payFresh+1 : priceList.Count][0].count;
		costVal.text = priceNum.ToString();

		int openLevelNum = AttributeData.GetIns.openLevelNum;
		List<GameLevel> levelList = AttributeData.GetIns.allGameLevel_Dic[7];
		int listNum = levelList.Count;
		// Only as many parts as both the level list and the scene slots allow are filled. If
		// openLevelNum is greater than that count, no part is refreshed.
		int maxNum = listNum <= mapPart.Length ? listNum : mapPart.Length;
		if ( openLevelNum <= maxNum ) {
			for (int i=0; i<maxNum; i++) {
				mapPart[i].levelNum = i;
				// An openLevelNum of -1 opens every stage. Otherwise stages up to and including it
				// are open, so a value of 2 opens parts 0 to 2.
				mapPart[i].isLevelOpen = openLevelNum != -1 ? openLevelNum>=i ? true : false : true;
				mapPart[i].RefreshUI();
			}
		}
		ReBuffUI();
	}

	private void ReBuffUI () {
		for (int i=0; i<buff.Length; i++) {
			buff[i].buffId = i + 1;
			buff[i].RefreshUI();
		}
	}

	public void IsShowBlack (bool isShow) {
		NGUITools.SetActive(black.gameObject, isShow);
	}

	public void ButtonOpenExplain () {
		GameLogic.CreateExpeditionExplain();
	}

	public void ButtonOpenShop () {
		GameLogic.CreateExpeditionShop();
	}

	public void ButtonRefresh () {
		// When no resets are left, the player is pointed to the VIP level that raises the
		// allowance if there is one; otherwise the player is only warned.
		if ( paySum-payFresh <= 0 ) {
			//print warning
			VipInfoDataClass tmpVipInfoDataClass = new VipInfoDataClass(AttributeData.GetIns.VipLevel);
			int nextVipLevel = 0;
			if ( tmpVipInfoDataClass.Expedition_refresh(out nextVipLevel) ) {
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat(TextClientInfo.GetIns.GetText("500166"), nextVipLevel);
				CPermanentUI.getPerInstance.newWarningLayer(sb.ToString(), WarningLayerID.VIP, GameLogic.OpenVipPanel, null, null);
			} else {
				CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("500167"));
			}
			return;
		}
		Dictionary<int,List<costClass>> priceList = GameLogic.GetLvCostList(BaseConfig.GetIns.expedition_refresh_cost);
		int priceKey = payFresh+1 <= priceList.Count ? payFresh+1 : priceList.Count;
		int priceNum = priceList[priceKey][0].count;
		List<costClass> costList = priceList[priceKey];
		List<ItemClassBase> shopCostShow = AttributeData.GetIns.GetItemClassByCostStr(costList);
		string costIcon = shopCostShow[0].Icon;
		StringBuilder sb1 = new StringBuilder();
		// The arguments are the price with its icon in count|icon| form, the resets used and the
		// resets left. Confirming calls Expedition_Reset.
		sb1.AppendFormat(TextClientInfo.GetIns.GetText("500168"), priceNum + "|" + costIcon + "|", payFresh, paySum-payFresh);
		string sb1Str = sb1.ToString();
		CPermanentUI.getPerInstance.newWarningLayer(sb1Str, WarningLayerID.ShopG, GameLogic.Expedition_Reset, null, null);
	}

	//显示背景层
	public bool ShowBackUI (string objName) {
		if ( objName == "ExpeditionBossInfo" && gameObject) {
			IsShowBlack(false);
			return true;
		}
		return false;
	}

	void RegisteDelegate () {
		GameLogic.Delegate.Expedition_Garrison_Prepared += RefreshAllUI;
	}

	void DeleteDelegate () {
		GameLogic.Delegate.Expedition_Garrison_Prepared -= RefreshAllUI;
	}

	void OnDisable () {
		// Assigning null drops every handler on the event, not only ShowBackUI.
		CPermanentUI.getPerInstance.onBackMenuEvent = null;
		DeleteDelegate();
	}
}
