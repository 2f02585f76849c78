/*
 * Builds the garrison window for the station held in the static stationId, which must be set
 * before this object wakes. RefreshAllUI shows either the empty-station text or the stationed
 * dragon's icon and buff, plus one or two element labels. CreateItem then fills the grid with
 * every activated dragon except the equipped and second dragons, ordered by DragonSort. The window
 * closes itself when Expedition_Garrison_Prepared fires, and it unsubscribes on destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ExpeditionGarrison : MonoBehaviour {
	[SerializeField]
	private UISprite dragonNull;
	[SerializeField]
	private UISprite dragonFrame;
	[SerializeField]
	private UISprite dragonIcon;
	[SerializeField]
	private UILabel[] element;
	[SerializeField]
	private UILabel explain;
	[SerializeField]
	private GameObject effectAll;
	[SerializeField]
	private UILabel effectType;
	[SerializeField]
	private UIGrid grid;
	[SerializeField]
	private ExpeditionGarrisonItem itemPrefabs;

	private List<GameObject> dragonList;
	public static int stationId;

	public void Awake () {
		dragonList = new List<GameObject>();
		RegisteDelegate();
		RefreshAllUI();
		CreateItem();
	}

	private void RefreshAllUI () {
		if ( AttributeData.GetIns.expeditionNetInfo.stationed_dic.ContainsKey(stationId) ) {
			// A dragon_id of -1 marks an empty station; ExpeditionGarrisonItem.ButtonWithdraw
			// sends the same value.
			if ( AttributeData.GetIns.expeditionNetInfo.stationed_dic[stationId].dragon_id == -1 ) {
				NGUITools.SetActive(dragonNull.gameObject, true);
				NGUITools.SetActive(dragonFrame.gameObject, false);
				NGUITools.SetActive(explain.gameObject, true);
				NGUITools.SetActive(effectAll, false);
				explain.text = TextClientInfo.GetIns.GetText("500185");
			} else {
				NGUITools.SetActive(dragonNull.gameObject, false);
				NGUITools.SetActive(dragonFrame.gameObject, true);
				NGUITools.SetActive(explain.gameObject, false);
				NGUITools.SetActive(effectAll, true);
				effectType.text = GameLogic.GetBuffTxt(stationId);
				dragonIcon.spriteName = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.expeditionNetInfo.stationed_dic[stationId].dragon_id.ToString()).headId;
			}
		}
		if ( AttributeData.GetIns.dicExpeditionStation.ContainsKey(stationId) ) {
			List<string> elementList = GameLogic.GetList(AttributeData.GetIns.dicExpeditionStation[stationId].target_type);
			// Only lists of one or two entries update the labels; longer lists leave the labels as
			// they were.
			if ( elementList.Count <= 2 ) {
				if ( elementList.Count == 1 ) {
					NGUITools.SetActive(element[1].gameObject, false);
					element[0].text = GameLogic.GetElementTxt(Convert.ToInt32(elementList[0]));
				} else {
					NGUITools.SetActive(element[1].gameObject, true);
					element[0].text = GameLogic.GetElementTxt(Convert.ToInt32(elementList[0]));
					element[1].text = GameLogic.GetElementTxt(Convert.ToInt32(elementList[1]));
				}
			}
		}
	}

	private void CleanList (List<GameObject> list) {
		for (int i=0; i<list.Count; i++) {
			Destroy(list[i]);
		}
		list.Clear();
	}

	private void CreateItem () {
		List<string> list = new List<string>();
		list.AddRange(AttributeData.GetIns.myDragonActivateList);
		string attribute_equiped = AttributeData.GetIns.equipedDragonId;
		string second_dragonId = AttributeData.GetIns.secondDragonId;
		// List.Remove drops only the first match and ignores ids that are not present.
		list.Remove(attribute_equiped);
		list.Remove(second_dragonId);
		list.Sort(DragonSort);
		int num = list.Count;
		CleanList(dragonList);
		for (int i=0; i<num; i++) {
			GameObject itemAll = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
			ExpeditionGarrisonItem t = itemAll.GetComponent<ExpeditionGarrisonItem>();
			t.dragonId = Convert.ToInt32(list[i]);
			t.RefreshUI();
			// The names run "0", "0.001", "0.002" and so on, so a grid that orders by name keeps
			// the sorted order for up to 1000 items.
			itemAll.name = "" + (float)i / 1000;
			dragonList.Add(itemAll);
		}
		// The delay lets the old items passed to Destroy leave the grid before it repositions,
		// because Unity removes destroyed objects only at the end of the frame.
		Invoke("SortGrid", 0.1f);
	}

	/// <summary>
	/// Orders dragons so the one in this station comes first, then those not stationed elsewhere,
	/// then living before dead, then by ascending numeric id. For example, if this station holds
	/// 12, dragon 5 guards another station, 8 is dead and 3 is free, the order is 12, 3, 8, 5.
	/// </summary>
	private int DragonSort (string a , string b) {
		if ( IsDragonId(a) && !IsDragonId(b) ) {
			return -1;
		} else if ( !IsDragonId(a) && IsDragonId(b) ) {
			return 1;
		} 
		if ( !IsGarrisonId(a) && IsGarrisonId(b) ) {
			return -1;
		} else if ( IsGarrisonId(a) && !IsGarrisonId(b) ) {
			return 1;
		} 
		if ( !isDeadId(a) && isDeadId(b) ) {
			return -1;
		} else if ( isDeadId(a) && !isDeadId(b) ) {
			return 1;
		}
		if ( Convert.ToInt32(a) < Convert.ToInt32(b) ) {
			return -1;
		} else if ( Convert.ToInt32(b) < Convert.ToInt32(a) ) {
			return 1;
		} else {
			return 0;
		}
	}

	private bool isDeadId (string dragonId) {
		if ( AttributeData.GetIns.expeditionNetInfo.dragon_dic.ContainsKey(Convert.ToInt32(dragonId)) && AttributeData.GetIns.expeditionNetInfo.dragon_dic[Convert.ToInt32(dragonId)].cur_hp == 0 ) {
			return true;
		}
		return false;
	}

	private bool IsGarrisonId (string dragonId) {
		// Assumes station keys run from 1 to Count, and skips the current station because
		// IsDragonId covers it.
		for (int i=1; i<=AttributeData.GetIns.expeditionNetInfo.stationed_dic.Count; i++) {
			if ( i == stationId ) {
				continue;
			}
			int _dragonId = AttributeData.GetIns.expeditionNetInfo.stationed_dic[i].dragon_id;
			if ( Convert.ToInt32(dragonId) == _dragonId) {
				return true;
			}
		}
		return false;
	}

	private bool IsDragonId (string dragonId) {
		int _dragonId = AttributeData.GetIns.expeditionNetInfo.stationed_dic[stationId].dragon_id;
		if ( Convert.ToInt32(dragonId) == _dragonId) {
			return true;
		}
		return false;
	}

	void SortGrid () {
		grid.repositionNow = true;
	}

	void RegisteDelegate () {
		// Close takes no arguments, so it can be attached directly, and any garrison change event
		// closes this window.
		GameLogic.Delegate.Expedition_Garrison_Prepared += Close;
	}

	void DeleteDelegate () {
		GameLogic.Delegate.Expedition_Garrison_Prepared -= Close;
	}

	void OnDestroy () {
		DeleteDelegate();
	}

	/// <summary>
	/// 关闭界面
	/// </summary>
	public void Close () {
		CPermanentUI.getPerInstance.backDeletLayer();
	}
}
