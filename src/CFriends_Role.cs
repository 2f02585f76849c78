/*
 * Builds the role page of a friend's profile from CPermanentUI's fr_DataTemp. Start loads the
 * friend's role model under obj_Role and moves it onto this panel's layer. It then fills the six
 * equipment slots, passes the weapon and wing state to the model animator, and writes up to five
 * battle attributes into the label lists. Slot indices are fixed: 0 hands, 1 cloth, 2 sword, 3
 * wing, 4 trousers, 5 shoes. sTips stores each filled slot's bag id at the same index.
 */
using System.Collections.Generic;
using proto_file.game.dragon;
using UnityEngine;
using UnityEngine.UI;

//查看好友---角色
public class CFriends_Role : MonoBehaviour {
	public GameObject obj_Role;//角色
	/// <summary>
	/// Taken from the loaded model in newChild; it is null until Start has run.
	/// </summary>
	[HideInInspector]
	public UI_Role_ModAnimator roleAnimator = null;

	/// <summary>
	/// Set only when the sword or wing entry has is_open equal to 1; otherwise it stays false.
	/// </summary>
	bool m_IsWeaponUnLock;
	bool m_IsWingUnLock;

	public List<UILabel> laber_List = new List<UILabel>();//角色数值文本框

	private string[] sTips = new string[6];//展示 tip字符（fs_item id）
	//装备：0手1身2剑3翼4裤5鞋
	public List<Equipment_item> m_EquItems = new List<Equipment_item>();
	public List<UILabel> laber_Txt = new List<UILabel>();
	string m_WeaponModelName = string.Empty;
	string m_WingModelName = string.Empty;

	void Start () {
		newChild ();
	}
    /// <summary> 上角色 </summary>
    void newChild()
    {
        // The model prefab name is built from the role id: role_id 3 gives model_3_show.
        string sName = "model_" + CPermanentUI.getPerInstance.fr_DataTemp.role_id.ToString() + "_show";
		GameObject child = CPermanentUI.getPerInstance.getRes_Obj (sName, obj_Role.transform);
		roleAnimator = child.GetComponent<UI_Role_ModAnimator> ();
        //更改图层
        foreach (Transform tra in child.GetComponentsInChildren<Transform>())
        {
            // GetComponentsInChildren includes the root, so the root and every descendant take
            // this panel's layer.
            tra.gameObject.layer = gameObject.layer;
        }

        //装备icon

        List<EquipBaseInfo_tx> evList = CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Equ_List;

        // Slots with no matching entry in evList keep their scene state, and a later entry for the
        // same part overwrites an earlier one.
        for (int i = 0; i < evList.Count; i++)
        {
			var equipData = CPermanentUI.getPerInstance.getEquip(evList[i]);
			// getEquip turns the server record into display data, and its Part chooses the slot
			// index.
			switch (equipData.Part) {
			case EquipmentPartName.Cloth:
				m_EquItems [1].m_icon.spriteName = equipData.Icon;
				m_EquItems [1].m_border.spriteName = equipData.Border;

				m_EquItems [1].m_icon.gameObject.SetActive (true);
				m_EquItems [1].m_border.gameObject.SetActive (true);
				// The level label reads, for example, LV 12 for level 12.
				m_EquItems [1].m_Level.text =  "LV " + equipData.Level.ToString();
				m_EquItems [1].m_Level.gameObject.SetActive (true);
				m_EquItems [1].gameObject.SetActive (true);
				// The star count lights that many star objects in the slot, counting from the
				// first.
				m_EquItems [1].SetStartStatus (equipData.Star);
				sTips [1] = equipData.BagId.ToString ();
				break;
			case EquipmentPartName.Hands:
				m_EquItems [0].m_icon.spriteName =equipData.Icon;
				m_EquItems [0].m_border.spriteName = equipData.Border;

				m_EquItems [0].m_icon.gameObject.SetActive (true);
				m_EquItems [0].m_border.gameObject.SetActive (true);
				m_EquItems [0].m_Level.text = "LV " + equipData.Level.ToString ();
				m_EquItems [0].m_Level.gameObject.SetActive (true);
				m_EquItems [0].gameObject.SetActive (true);
				m_EquItems [0].SetStartStatus (equipData.Star);
				sTips [0] = equipData.BagId.ToString ();
				break;
			case EquipmentPartName.Trousers:
				m_EquItems [4].m_icon.spriteName = equipData.Icon;
				m_EquItems [4].m_border.spriteName = equipData.Border;

				m_EquItems [4].m_icon.gameObject.SetActive (true);
				m_EquItems [4].m_border.gameObject.SetActive (true);
				m_EquItems [4].m_Level.text = "LV " + equipData.Level.ToString ();
				m_EquItems [4].m_Level.gameObject.SetActive (true);
				m_EquItems [4].gameObject.SetActive (true);
				m_EquItems [4].SetStartStatus (equipData.Star);
				sTips [4] = equipData.BagId.ToString ();
				break;
			case EquipmentPartName.Shoes:
				m_EquItems [5].m_icon.spriteName = equipData.Icon;
				m_EquItems [5].m_border.spriteName = equipData.Border;

				m_EquItems [5].m_icon.gameObject.SetActive (true);
				m_EquItems [5].m_border.gameObject.SetActive (true);
				m_EquItems [5].m_Level.text = "LV " + equipData.Level.ToString ();
				m_EquItems [5].m_Level.gameObject.SetActive (true);
				m_EquItems [5].gameObject.SetActive (true);
				m_EquItems [5].SetStartStatus (equipData.Star);
				sTips [5] = equipData.BagId.ToString ();
				break;
			// For sword and wing, an is_open value other than 1 hides the icon and border, shows
			// m_NoEquip, and sets the level label to text 110135. The unlock flag then stays
			// false.
			case EquipmentPartName.Sword:
				//剑 判断是否解锁
				if (evList [i].is_open != 1) {
					m_EquItems [2].m_icon.gameObject.SetActive (false);
					m_EquItems [2].m_border.gameObject.SetActive (false);
					m_EquItems [2].m_NoEquip.SetActive (true);
					m_EquItems [2].m_Level.text = TextClientInfo.GetIns.GetText("110135");
				} else {
					m_EquItems [2].m_icon.gameObject.SetActive (true);
					m_EquItems [2].m_border.gameObject.SetActive (true);
					m_EquItems [2].m_icon.spriteName =equipData.Icon;
					m_EquItems [2].m_border.spriteName = equipData.Border;

					m_EquItems [2].m_icon.gameObject.SetActive (true);
					m_EquItems [2].m_border.gameObject.SetActive (true);
					m_EquItems [2].m_Level.text = "LV " + equipData.Level.ToString ();
					m_EquItems [2].m_Level.gameObject.SetActive (true);
					m_EquItems [2].SetStartStatus (equipData.Star);
					sTips [2] = equipData.BagId.ToString ();
					m_IsWeaponUnLock = true;
					// The weapon model name follows the same pattern: the equipment's model plus
					// _show.
					m_WeaponModelName = equipData.model + "_show";
				}
				m_EquItems [2].gameObject.SetActive (true);
				break;
			case EquipmentPartName.Wing:
				if (evList [i].is_open != 1) {
					m_EquItems [3].m_icon.gameObject.SetActive (false);
					m_EquItems [3].m_border.gameObject.SetActive (false);
					m_EquItems [3].m_NoEquip.SetActive (true);
					m_EquItems [3].m_Level.text = TextClientInfo.GetIns.GetText("110135");
				} else {
					m_EquItems [3].m_icon.gameObject.SetActive (true);
					m_EquItems [3].m_border.gameObject.SetActive (true);
					m_EquItems [3].m_icon.spriteName =equipData.Icon;
					m_EquItems [3].m_border.spriteName = equipData.Border;

					m_EquItems [3].m_icon.gameObject.SetActive (true);
					m_EquItems [3].m_border.gameObject.SetActive (true);
					m_EquItems [3].m_Level.text = "LV " + equipData.Level.ToString ();
					m_EquItems [3].m_Level.gameObject.SetActive (true);
					m_EquItems [3].SetStartStatus (equipData.Star);
					sTips [3] = equipData.BagId.ToString ();

					m_IsWingUnLock = true;
					m_WingModelName = equipData.model + "_show";
				}
				m_EquItems [3].gameObject.SetActive (true);
				break;
			}
        }
		// Called once after the loop, so the model gets the final weapon and wing flags. A part
		// that is not unlocked passes an empty model name.
		roleAnimator.RefreshModelEquip (m_IsWeaponUnLock, m_WeaponModelName, m_IsWingUnLock, m_WingModelName);
        //角色属性
        List<BattleAttr> battleList = CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Role_List;
        // attr_id values 1 to 5 map to label index id minus 1, with caption text ids 110058 to
        // 110062. Other ids are ignored.
        for (int i = 0; i < battleList.Count; i++)
        {
            int id = battleList[i].attr_id;

            switch (id)
            {
                case 1:
					// Caption and value are set together, so a caption stays unset if its
					// attribute is missing from the list.
					laber_Txt [0].text = TextClientInfo.GetIns.GetText("110058");
                    laber_List[0].text = battleList[i].attr_val.ToString();
                    break;
                case 2:
					laber_Txt [1].text = TextClientInfo.GetIns.GetText("110059");
                    laber_List[1].text = battleList[i].attr_val.ToString();
                    break;
                case 3:
					laber_Txt [2].text = TextClientInfo.GetIns.GetText("110060");
                    laber_List[2].text = battleList[i].attr_val.ToString();
                    break;
                case 4:
					laber_Txt [3].text = TextClientInfo.GetIns.GetText("110061");
                    laber_List[3].text = battleList[i].attr_val.ToString();
                    break;
				case 5:
					laber_Txt [4].text = TextClientInfo.GetIns.GetText("110062");
					laber_List[4].text = battleList[i].attr_val.ToString();
					break;
			}
		}
    }

    public void upKey_0()
    {
        if (UIToggle.current.value)
        {
        }
    }

    public void upKey_1()
    {
        if (UIToggle.current.value)
        {
        }
    }

    public void upKey_2()
    {
        if (UIToggle.current.value)
        {
        }
    }

    public void upKey_3()
    {
        if (UIToggle.current.value)
        {
        }
    }

    public void upKey_4()
    {
        if (UIToggle.current.value)
        {
        }
    }

    public void upKey_5()
    {
        if (UIToggle.current.value)
        {
        }
    }
}
