/*
 * Shows the first dragon from the friend data held in CPermanentUI.fr_DataTemp when the component
 * starts. newChild wraps the wire data in a DragonDataClass and empties every model holder. It
 * then activates only the holder named after the view id minus its last character, and loads into
 * it a model chosen by star count. Finally it fills the level, star and attribute labels and hands
 * the dragon to GameLogic.SetDragonBarUI; with an empty dragon list nothing is changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class CFriends_Dragon : MonoBehaviour 
{
	public SpinWithMouse ngui_SWM; //基础支持
	public List<GameObject> objDragon_List = new List<GameObject>();
	public List<UISprite> sprEuq_List = new List<UISprite>();
	public List<UILabel> laber_List  = new List<UILabel>();
	public List<UILabel> laber_Txt   = new List<UILabel>();
	void Start()
	{
		newChild();
	}
	
	void newChild()
	{
		// Only entry 0 is ever shown, even if the list holds more dragons.
		if (CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Dragon_List.Count > 0) 
		{
			proto_file.game.dragon.FriendDragonInfo nData  =  CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Dragon_List[0];
			Debuger.Log(nData.stars);
			DragonDataClass erjiDragondata = new DragonDataClass(nData.id+"", nData.level, nData.stars, nData.quality, false, false, false, null);
			Debuger.Log("龙界面:"+nData.id+" "+erjiDragondata.viewId+" "+nData.stars);
			// Every holder is emptied before a model is loaded; Destroy takes effect at the end of
			// the frame.
			for(int i = 0; i < objDragon_List.Count;i++)
			{
				foreach(Transform nTransform in objDragon_List[i].transform)
				{
					Destroy(nTransform.gameObject);
				}
			}
			// The last character of the view id is dropped to get the holder name, and a star
			// suffix is added for the model: view id "X12" with 4 stars gives holder "X1" and
			// model "X12". Star counts outside 1–5 add no suffix, so the model name equals the
			// holder name.
			string sChildName = erjiDragondata.viewId.Substring(0,erjiDragondata.viewId.Length-1);
			string sLastName = sChildName;
			switch(nData.stars)
			{
			case 1:
			case 2:
				sLastName+="1";
				break;
			case 3:
			case 4:
				sLastName+="2";
				break;
			case 5:
				sLastName+="3";
				break;
			}
			for(int i = 0; i < objDragon_List.Count;i++)
			{
				if(objDragon_List[i].name != sChildName)
				{
					objDragon_List[i].SetActive(false);
				}
				else {
					objDragon_List[i].SetActive(true);
					CPermanentUI.getPerInstance.getRes_Obj(sLastName, objDragon_List[i].transform);
				}
			}
			// The friend's entry is looked up by uid in the list that matches iPhyTypeID; the
			// index is used without a range check, so the uid must be present in that list.
			if (CPermanentUI.getPerInstance.iPhyTypeID == 1) {
				int index = CPermanentUI.getPerInstance.iGetFriendsID(CPermanentUI.getPerInstance.fr_DataTemp.uid);
				CFriends_HttpData temp = CPermanentUI.getPerInstance.rankingWorld_List[index];
				Debuger.Log ("角色等级原:" + temp.level);
				Debuger.Log ("角色名称:" + temp.nickname_game);
				Debuger.Log ("角色等级:" + temp.level);
			} else {
				int index = CPermanentUI.getPerInstance.iGetPhbID(CPermanentUI.getPerInstance.fr_DataTemp.uid);
				proto_file.game.dragon.RankingInfo temp = CPermanentUI.getPerInstance.rankingAllData_List[index];
			}
			Debuger.Log ("角色ID:" + CPermanentUI.getPerInstance.fr_DataTemp.uid);
			laber_List[0].text = "Lv "+nData.level+" "+erjiDragondata.name;
			// The first nData.stars sprites get the filled star sprite, and the rest keep their
			// prefab sprite; for example, 3 stars over 5 sprites changes only sprites 0 to 2.
			for(int i = 0; i < sprEuq_List.Count; i++)
			{
				if(i < nData.stars)
				{
					sprEuq_List[i].spriteName = "roiwwo (40)";
				}
			}
			//dragon_battle_attr
			for (int i = 0; i < nData.dragon_battle_attr.Count; i++) 
			{
				switch(nData.dragon_battle_attr[i].attr_id)
				{
				case 1:
					laber_Txt[0].text = TextClientInfo.GetIns.GetText("110058");
					laber_List[1].text = nData.dragon_battle_attr[i].attr_val.ToString();
					break;
				case 2:
					laber_Txt[1].text = TextClientInfo.GetIns.GetText("110059");
					laber_List[2].text = nData.dragon_battle_attr[i].attr_val.ToString();
					break;
				case 3:
					laber_Txt[2].text = TextClientInfo.GetIns.GetText("110060");
					laber_List[3].text = nData.dragon_battle_attr[i].attr_val.ToString();
					break;
				case 4:
					laber_Txt[3].text = TextClientInfo.GetIns.GetText("110061");
					laber_List[4].text = nData.dragon_battle_attr[i].attr_val.ToString();
					break;
				case 5:
					laber_Txt[4].text = TextClientInfo.GetIns.GetText("110062");
					laber_List[5].text = nData.dragon_battle_attr[i].attr_val.ToString();
					break;
				}
			}
			ReBarUI(erjiDragondata);
		}
	}
	
	/// <summary>
	/// Passes the dragon's id, current level, star level, quality level and skill list to
	/// GameLogic.SetDragonBarUI.
	/// </summary>
	void ReBarUI(DragonDataClass dragon)	//刷新UI
	{
		GameLogic.SetDragonBarUI(dragon.id, 0, dragon.nowLevel, dragon.nowStarLv, dragon.nowQtLv, dragon.skillList,null,null,null,null);
	}
}
