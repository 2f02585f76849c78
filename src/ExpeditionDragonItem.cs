/*
 * Drives one dragon slot in the expedition formation list. It shows the dragon's health and its
 * dead or garrison marks, and on click sends the choice to the shared ExpeditionDragon formation.
 * ShowSliderHp and SetGarrisonShow set the dead and garrison flags, and OnClickSlectDragon checks
 * those flags to refuse a pick with a warning. Slot 0 can only be switched to a new dragon, while
 * slot 1 toggles on and off. Each slot keeps its last selected item on the formation so the
 * previous highlight can be turned off.
 */
using UnityEngine;

public class ExpeditionDragonItem : MonoBehaviour {
	public int iKeyID;
	public string sDrID;
	public UISprite m_dragon_icon;
	public string sM_Icon;
	public int dragonForch;
	public UISprite spr_Out;
	private ExpeditionDragon formation;
	public UISprite m_SpriteSpr_OutTxt;
	public UILabel laber_Name;
	public UILabel laber_Sm;
	public UILabel laber_Sxs;
	public UILabel m_laber_atk;
	public UILabel m_Laber_Dead;
	/// <summary>
	/// 阴影
	/// </summary>
	public GameObject m_shadow;
	public bool bKeyOn;
	public GameObject obj_DragonSta;
	private bool m_IsDeadStatus = false;
	/// <summary>
	/// 驻防状态
	/// </summary>
	private bool m_GarrisonStatus = false;
	public string m_DragonName = string.Empty;
	public UISlider m_HpSlider;
	public bool m_IsDragonDead = false;
	// Use this for initialization
	void Start () {
		// formation stays null when no ExpeditionDragon instance exists, and every click is then
		// ignored.
		if ( ExpeditionDragon.Instanse != null ) {
			formation = ExpeditionDragon.Instanse;
		}
		m_laber_atk.text = TextClientInfo.GetIns.GetText("100042");
	}
	public void OnClickSlectDragon (){
		if ( formation != null ) {
			// The flag is flipped before the dead and garrison checks, so it changes even when the
			// click is refused.
			AttributeData.GetIns.m_isClickFriendItem = !AttributeData.GetIns.m_isClickFriendItem;
			if ( m_IsDeadStatus ) {
				CPermanentUI.getPerInstance.newWarningTimeLayer(string.Format(TextClientInfo.GetIns.GetText("500179"),m_DragonName));
				return;
			}
			if ( m_GarrisonStatus ) {
				CPermanentUI.getPerInstance.newWarningTimeLayer(string.Format(TextClientInfo.GetIns.GetText("500180"), m_DragonName));
				return;
			}
			switch ( iKeyID ) {
			case 0:
				// Clicking the first dragon that is already chosen does nothing; this method never
				// clears slot 0.
				if ( bKeyOn ) {
					return;
				}
				if ( !bKeyOn ) {
					formation.upKeyDragonId(sDrID);
					formation.upMapFor();
					bKeyOn = true;
					int id = System.Int32.Parse(sDrID);
					CPermanentUI.getPerInstance.iDragonTempID = 5;
					GameLogic.DragonNextInfo(id);
					formation.upKeyAn(sM_Icon,iKeyID);
					GameLogic.Equiped(sDrID); //装备龙
					formation.m_FirstDragonPreItem.spr_Out.gameObject.SetActive (false);
					formation.m_FirstDragonPreItem = this;
					spr_Out.gameObject.SetActive (bKeyOn);
				}
				break;
			case 1:
				if ( !bKeyOn ) {
					formation.upKeyDragonId(sDrID);
					formation.upMapFor();
					bKeyOn = true;
					CPermanentUI.getPerInstance.iDragonTempID = 7;
					GameLogic.DragonNextInfo(System.Int32.Parse(sDrID));
					formation.upKeyAn(sM_Icon,iKeyID);
					if(formation.m_SecondDragonPreItem!=null)
						formation.m_SecondDragonPreItem.spr_Out.gameObject.SetActive (false);
					formation.m_SecondDragonPreItem = this;
					spr_Out.gameObject.SetActive (bKeyOn);
				} else {
					// Clicking the chosen second dragon again clears the slot by passing null and
					// hides this item's highlight.
					formation.upKeyDragonId(null);
					bKeyOn = false;
					CPermanentUI.getPerInstance.iDragonTempID = 7;
					GameLogic.DragonNextInfo(System.Int32.Parse(sDrID));	
					formation.upIsv(iKeyID);
					spr_Out.gameObject.SetActive (bKeyOn);
				}
				break;
			}
		}
	}

	public void upAll () {
		bKeyOn = false;
	}
	public void ShowSliderHp (int dragonId,bool isEqu) {
		float value = 0;
		if ( AttributeData.GetIns.expeditionNetInfo.dragon_dic.ContainsKey(dragonId) ) {
			HPbyIDDragon curDragonHP = AttributeData.GetIns.expeditionNetInfo.dragon_dic[dragonId];
			// The health fraction: 30 of 120 HP gives 0.25. A dragon with no entry is treated as
			// full at 1.
			value = (float)curDragonHP.cur_hp / (float)curDragonHP.max_hp;
		} else {
			value = 1;
		}
		m_HpSlider.value = value;
		// Only exactly zero counts as dead. Once set, these dead flags are not cleared by this
		// method.
		if ( value == 0 ) {
			m_IsDragonDead = true;
			m_HpSlider.gameObject.SetActive(false);
			m_Laber_Dead.gameObject.SetActive(true);
			m_shadow.SetActive(true);
			m_IsDeadStatus = true;
		} else {
			m_HpSlider.gameObject.SetActive(true);
		}
		if ( isEqu && value != 0 ) {
			spr_Out.gameObject.SetActive (true);
			m_SpriteSpr_OutTxt.spriteName = "newpbnv (6)";
		} else {
			spr_Out.gameObject.SetActive(false);
		}
	}

	public void SetGarrisonShow (int DragonId) {
		// Stops at the first station whose dragon_id matches this dragon.
		foreach ( StationInfo info in AttributeData.GetIns.expeditionNetInfo.stationed_dic.Values ) {
			if ( DragonId == info.dragon_id ) {
				m_GarrisonStatus = true;
				spr_Out.gameObject.SetActive(true);
				m_SpriteSpr_OutTxt.spriteName = "zhufang";
				m_shadow.SetActive(true);
				break;
			}
		}
	}

	public void ShowSprOutTxt () {
	}
}
