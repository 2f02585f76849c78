/*
 * Shows the pets of the friend in fr_DataTemp.friend_Data_Pet_Info when the component starts. For
 * each pet, LoadPet splits that pet's comma-separated row in GameData.petInfoList into fields
 * keyed by petInfoListTitle. It then loads the pet model into the matching holder and fills the
 * name, level and quality sprite. After the loop it lays out the two pet slots by count and writes
 * the attribute lines; with no pet info both slots are hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class CFriends_Pet : MonoBehaviour {

	public SpinWithMouse ngui_SWM; //基础支持
	public List<GameObject> objPet_List = new List<GameObject>();
	public List<UILabel> m_petName = new List<UILabel>();
	public List<UILabel> m_petLevel = new List<UILabel>();
	public List<UISprite> m_petProtory = new List<UISprite>();
	public List<GameObject> m_petObj = new List<GameObject>();
	
	public List<UILabel> laber_List  = new List<UILabel>();
	public List<UILabel> laber_Txt   = new List<UILabel>();

	// Use this for initialization
	void Start () 
	{
		LoadPet();
	}


	void LoadPet()
	{
		//好友宠物信息
		proto_file.game.dragon.FriendPetInfo temp_Pet = CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Pet_Info;
		if (temp_Pet != null) {
			int count = temp_Pet.pet.Count;
			for (int i = 0; i < count; i++) {
				Dictionary<string, string> tempDict = new Dictionary<string, string>();
				// Fields are paired with titles by position: titles "name_id,quality_type" and row
				// "12,A" give name_id "12" and quality_type "A". The row needs at least as many
				// fields as there are titles.
				string[] tempArray = GameData.petInfoList[temp_Pet.pet[i].petid.ToString()].Split(',');
				for (int j = 0; j < GameData.petInfoListTitle.Count; j++) {
					tempDict.Add(GameData.petInfoListTitle[j], tempArray[j]);
				}
				GameObject temp_Obj = CPermanentUI.getPerInstance.getRes_Obj("model_" + temp_Pet.pet[i].petid + "_show", 
				                                                             objPet_List[i].transform);
				string sNameTextId = tempDict ["name_id"];
				m_petName[i].text = TextInfo.GetIns.GetText(sNameTextId);
				m_petLevel[i].text ="Lv "+ temp_Pet.pet[i].level;
				m_petProtory[i].spriteName = tempDict["quality_type"];
				// GetComponentsInChildren includes the model root itself. Every transform
				// therefore ends on this object's layer, replacing the layer set on this line.
				temp_Obj.layer = objPet_List[0].layer;
				Transform[]tp = temp_Obj.GetComponentsInChildren<Transform>();
				foreach (Transform child in tp)
				{
					child.gameObject.layer = this.gameObject.layer;	
				}
			}
			// One pet shows only the first slot and moves it and its model lower. Two pets show
			// both slots at their prefab positions, and zero pets leaves the slots as in the
			// prefab.
			if (count == 1) {
				m_petObj[0].SetActive(true);
				m_petObj[1].SetActive(false);
				m_petObj[0].transform.localPosition = new Vector3(0, -200, 0);
				objPet_List[0].transform.localPosition = new Vector3(0, -40, 0);
			} else if (count == 2) {
				m_petObj[0].SetActive(true);
				m_petObj[1].SetActive(true);
			}

			List<proto_file.game.dragon.BattleAttr> tempAtkInfo = temp_Pet.pet_battle_attr;
			for (int i = 0; i < tempAtkInfo.Count; i++) 
			{
				// Attribute ids 1–5 fill slots 0–4 with fixed captions; other ids are ignored, and
				// a repeated id overwrites the earlier value.
				switch(tempAtkInfo[i].attr_id)
				{
				case 1:
					laber_Txt[0].text = "生命值";
					laber_List[0].text = tempAtkInfo[i].attr_val.ToString();
					break;
				case 2:
					laber_Txt[1].text = "物理攻击";
					laber_List[1].text = tempAtkInfo[i].attr_val.ToString();
					break;
				case 3:
					laber_Txt[2].text = "物理防御";
					laber_List[2].text = tempAtkInfo[i].attr_val.ToString();
					break;
				case 4:
					laber_Txt[3].text = "元素攻击";
					laber_List[3].text = tempAtkInfo[i].attr_val.ToString();
					break;
				case 5:
					laber_Txt[4].text = "元素防御";
					laber_List[4].text = tempAtkInfo[i].attr_val.ToString();
					break;
				}
			}
		} else {
			m_petObj[0].SetActive(false);
			m_petObj[1].SetActive(false);
		}
	}
}
