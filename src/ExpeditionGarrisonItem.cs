/*
 * Renders one dragon row in the garrison list and sends garrison or withdraw requests for
 * ExpeditionGarrison.stationId. RefreshUI reads the dragon's data and expedition HP and resets
 * every button through InitBtnUI. It then classifies the dragon to decide which button or mark is
 * shown; the garrison button appears only for a free dragon.
 */
using UnityEngine;
using System;

public class ExpeditionGarrisonItem : MonoBehaviour {
	[SerializeField]
	private UISprite dragonIcon;
	[SerializeField]
	private UISprite dragonFrame;
	[SerializeField]
	private UISlider hpBar;
	[SerializeField]
	private UISprite[] dragonStar;
	[SerializeField]
	private UILabel nameLevel;
	[SerializeField]
	private UILabel abilityVal;
	[SerializeField]
	private UILabel elementType;
	[SerializeField]
	private UISprite garrisonBtn;
	[SerializeField]
	private UISprite withdrawBtn;
	[SerializeField]
	private UISprite garrisonType;
	[SerializeField]
	private UISprite dead;
	[SerializeField]
	private UISprite back;

	[HideInInspector]
	public int dragonId;
	/// <summary>
	/// 龙的数据存储
	/// </summary>
	private DragonDataClass dragonData;
	/// <summary>
	/// 1:当前驻防 2:在其他驻防上 3:死亡 0：什么也不是
	/// </summary>
	private int dragonType;
	/// <summary>
	/// 刷新界面
	/// </summary>
	public void RefreshUI () {
		dragonData = AttributeData.GetIns.GetCurrentDragon(dragonId.ToString());
		dragonIcon.spriteName = dragonData.headId;
		nameLevel.text = "Lv " + dragonData.nowLevel + " " + dragonData.name;
		abilityVal.text = dragonData.ability;
		elementType.text = GameLogic.GetElementTxt(dragonData.dragon_element);
		float value = 0;
		if ( AttributeData.GetIns.expeditionNetInfo.dragon_dic.ContainsKey(dragonId) ) {
			int hpMax = AttributeData.GetIns.expeditionNetInfo.dragon_dic[dragonId].max_hp;
			int hpCurr = AttributeData.GetIns.expeditionNetInfo.dragon_dic[dragonId].cur_hp;
			// Missing HP data counts as full health, the same as in the formation list.
			value = (float)hpCurr / (float)hpMax;
		} else {
			value = 1;
		}
		hpBar.value = value;
		ReStarUI(dragonData.nowStarLv);
		InitBtnUI();
		dragonType = 0;
		// The classification checks run in order and later ones overwrite dragonType, so a dead
		// dragon ends as type 3 even if it is stationed.
		if ( dragonId == AttributeData.GetIns.expeditionNetInfo.stationed_dic[ExpeditionGarrison.stationId].dragon_id) {
			dragonType = 1;
			NGUITools.SetActive(withdrawBtn.gameObject, true);
			NGUITools.SetActive(back.gameObject, true);
		}
		// Other stations are looked up by keys 1 to Count, skipping the current station.
		for (int i=1; i<=AttributeData.GetIns.expeditionNetInfo.stationed_dic.Count; i++) {
			if ( i == ExpeditionGarrison.stationId ) {
				continue;
			}
			int _dragonId = AttributeData.GetIns.expeditionNetInfo.stationed_dic[i].dragon_id;
			if ( dragonId == _dragonId) {
				dragonType = 2;
				NGUITools.SetActive(garrisonType.gameObject, true);
				break;
			}
		}
		if ( AttributeData.GetIns.expeditionNetInfo.dragon_dic.ContainsKey(dragonId) && AttributeData.GetIns.expeditionNetInfo.dragon_dic[dragonId].cur_hp == 0 ) {
			dragonType = 3;
			NGUITools.SetActive(dead.gameObject, true);
		}
		if ( dragonType == 0 ) {
			NGUITools.SetActive(garrisonBtn.gameObject, true);
		}
	}
	/// <summary>
	/// 刷新龙的星星
	/// </summary>
	/// <param name="starNum">Star number.</param>
	private void ReStarUI (int starNum) {
		// For example, with five star sprites and star level 3, sprites 0 to 2 are shown and
		// sprites 3 to 4 are hidden.
		int maxNum = dragonStar.Length;
		//根据龙的星级设置对应数量的星星的显示
		for (int i=0; i<starNum; i++) {
			NGUITools.SetActive(dragonStar[i].gameObject, true);
		}
		for (int i=maxNum-1; i>=starNum; i--) {
			NGUITools.SetActive(dragonStar[i].gameObject, false);
		}
	}

	private void InitBtnUI () {
		NGUITools.SetActive(garrisonBtn.gameObject, false);
		NGUITools.SetActive(withdrawBtn.gameObject, false);
		NGUITools.SetActive(garrisonType.gameObject, false);
		NGUITools.SetActive(dead.gameObject, false);
		NGUITools.SetActive(back.gameObject, false);
	}

	/// <summary>
	/// 驻防
	/// </summary>
	public void ButtonGarrison () {
		// Sends the station and this dragon's id; nothing in the local state is changed here.
		GameLogic.Expedition_Operate(ExpeditionGarrison.stationId, Convert.ToInt32(dragonData.id));
	}
	/// <summary>
	/// 撤退
	/// </summary>
	public void ButtonWithdraw () {
		// -1 is the value ExpeditionGarrison reads as an empty station.
		GameLogic.Expedition_Operate(ExpeditionGarrison.stationId, -1);
	}
}
