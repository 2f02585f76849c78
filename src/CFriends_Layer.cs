/*
 * Runs a tabbed friend detail panel. Start sets the tab captions and clears CTool.bMainRess, which
 * OnDestroy sets back. It then fills the header through LoadRoleData, reading rankingWorld_List
 * when iPhyTypeID is 1 and rankingAllData_List otherwise, both found by fr_DataTemp.uid. Each
 * upMenu handler runs on a toggle change and acts only for the toggle turned on: it empties
 * obj_Add and loads one panel prefab into it. upMenu_4 also fills the loaded panel with scores and
 * up to two stage names.
 */
using UnityEngine;
using System.Collections.Generic;

public class CFriends_Layer : MonoBehaviour 
{

	public GameObject obj_Add;
	public UISprite sprTop_K;
	public UISprite spr_QQ;
	public UILabel m_UserName;
	public UILabel m_UserLevel;
	public UITexture m_RoleIcon;
	
	public UISprite m_vipIcon;
	public UILabel m_vipLevel;
	public UISprite m_weixinIcon;
	public UISprite m_YoukeIcon;
	
	public List<UILabel> lbaer_Top_list = new List<UILabel> ();
	
	// Use this for initialization
	void Start()
	{
		CTool.bMainRess = false;
		// Only slots 0, 2, 4 and 6 get caption texts here.
		lbaer_Top_list[0].text = TextClientInfo.GetIns.GetText("300084");
		lbaer_Top_list[2].text = TextClientInfo.GetIns.GetText("300085");
		lbaer_Top_list[4].text = TextClientInfo.GetIns.GetText("300086");
		lbaer_Top_list[6].text = TextClientInfo.GetIns.GetText("300087");
		LoadRoleData ();
	}

	public void LoadRoleData()
	{
		// Both branches fill the same header widgets. The looked-up index is used without a check,
		// so fr_DataTemp.uid must exist in the chosen list.
		if(CPermanentUI.getPerInstance.iPhyTypeID == 1)
		{
			int index = CPermanentUI.getPerInstance.iGetFriendsID(CPermanentUI.getPerInstance.fr_DataTemp.uid);
			CFriends_HttpData temp = CPermanentUI.getPerInstance.rankingWorld_List[index];
			m_UserName.text = temp.nickname_game;
			m_UserLevel.text = "Lv " + temp.level.ToString();
			m_RoleIcon.mainTexture = temp.texture_Unity3D;
			sprTop_K.spriteName = AttributeData.GetIns.GetVipDic (temp.vip_level).vip_head;
			m_vipIcon.spriteName = AttributeData.GetIns.GetVipDic(temp.vip_level).vip_icon;
			m_vipLevel.text = temp.vip_level.ToString();
			// The VIP level label is only switched on, for levels above 0; at level 0 it keeps its
			// prefab state.
			if(temp.vip_level > 0)
			{
				m_vipLevel.gameObject.SetActive(true);
			}
			// With EnablePlatformShare set, qq_vip 1 and 16 show QQ badges, 3 shows the weixin
			// badge only on platform "1", and 5 shows the guest icon only on platform "5". Any
			// other value shows no badge.
			if(CTool.EnablePlatformShare)
			{
				switch(temp.qq_vip)
				{
				case 1:
					spr_QQ.spriteName = "QQ_Icon";
					spr_QQ.gameObject.SetActive(true);
					break;
				case 16:
					spr_QQ.spriteName = "QQCJ_Icon";
					spr_QQ.gameObject.SetActive(true);
					break;
				case 3:
					if( GameData.platform == "1" )
					{
						m_weixinIcon.spriteName = "weixin_Icon";
						m_weixinIcon.gameObject.SetActive(true);
					}
					break;
				case 5:
					if( GameData.platform == "5" )
					{
						m_YoukeIcon.gameObject.SetActive(true);
					}
					break;
				}
			}
		}
		else
		{
			int index = CPermanentUI.getPerInstance.iGetPhbID(CPermanentUI.getPerInstance.fr_DataTemp.uid);
			proto_file.game.dragon.RankingInfo temp = CPermanentUI.getPerInstance.rankingAllData_List[index];
			m_UserName.text =temp.nickname;
			m_UserLevel.text = "Lv " + temp.level.ToString();
			
			// The head image comes from a loaded object named after roleid; for example, roleid 3
			// gives "head_3_01_show". That object's UITexture texture is copied to the icon.
			GameObject temp_LoadHeardObj = CPermanentUI.getPerInstance.getObjData(
				"head_" + temp.roleid.ToString() + "_01_show") as GameObject;
			
			UITexture tempTexture = temp_LoadHeardObj.GetComponent<UITexture>();
			this.m_RoleIcon.mainTexture = tempTexture.mainTexture;
			sprTop_K.spriteName = AttributeData.GetIns.GetVipDic (temp.vip_level).vip_head;
			m_vipIcon.spriteName = AttributeData.GetIns.GetVipDic(temp.vip_level).vip_icon;
			m_vipLevel.text = temp.vip_level.ToString();
			if(temp.vip_level > 0)
			{
				m_vipLevel.gameObject.SetActive(true);
			}
			if(CTool.EnablePlatformShare)
			{
				// Same badge mapping as the friend branch, except that qq_vip 5 has no case here.
				switch(temp.qq_vip)
				{
				case 1:
					spr_QQ.spriteName = "QQ_Icon";
					spr_QQ.gameObject.SetActive(true);
					break;
				case 16:
					spr_QQ.spriteName = "QQCJ_Icon";
					spr_QQ.gameObject.SetActive(true);
					break;
				case 3:
					if( GameData.platform == "1" )
					{
						m_weixinIcon.spriteName = "weixin_Icon";
						m_weixinIcon.gameObject.SetActive(true);
					}
					break;
				}
			}
		}
	}

	
	public void upMenu_3 ()
	{
		// UIToggle.current is the toggle that fired; NGUI fires the change for both turning on and
		// turning off, so the turn-off call does nothing.
		if(UIToggle.current.value)
		{
			// Destroy is deferred, so childCount stays fixed during the loop and every old child
			// is removed; the old children remain until the frame ends.
			for(int i = 0; i < obj_Add.transform.childCount; i++)
			{
				Destroy(obj_Add.transform.GetChild(i).gameObject);
			}
			CPermanentUI.getPerInstance.getRes_Obj("Panel_Friends_Role", obj_Add.transform);
		}
	}
	
	public void upMenu_2()
	{
		if(UIToggle.current.value)
		{
			for(int i = 0; i < obj_Add.transform.childCount; i++)
			{
				Destroy(obj_Add.transform.GetChild(i).gameObject);
			}
			CPermanentUI.getPerInstance.getRes_Obj("Panel_Friends_Pet", obj_Add.transform);
		}
	}
	
	public void upMenu_1()
	{
		if(UIToggle.current.value)
		{
			for(int i = 0; i < obj_Add.transform.childCount; i++)
			{
				Destroy(obj_Add.transform.GetChild(i).gameObject);
			}
			CPermanentUI.getPerInstance.getRes_Obj("Panel_Friends_Dragon", obj_Add.transform);
		}
	}
	
	public void upMenu_4()
	{
		if(UIToggle.current.value)
		{
			for(int i = 0; i < obj_Add.transform.childCount; i++)
			{
				Destroy(obj_Add.transform.GetChild(i).gameObject);
			}
			CFriends_dataSm sDScript = null;
			List<int> stageList = new List<int>();
			// The friend branch keeps every stage id. The ranking branch keeps only ids found as
			// keys in GameData.combatDataList.
			if (CPermanentUI.getPerInstance.iPhyTypeID == 1) {
				int index = CPermanentUI.getPerInstance.iGetFriendsID(CPermanentUI.getPerInstance.fr_DataTemp.uid);
				CFriends_HttpData temp = CPermanentUI.getPerInstance.rankingWorld_List[index];

				List<int> dataTempList = CPermanentUI.getPerInstance.fr_DataTemp.friend_Other_Info.stage_id;
				stageList.AddRange (dataTempList);

				GameObject tempcObj = CPermanentUI.getPerInstance.getRes_Obj ("Panel_Friends_dataSm", obj_Add.transform);
				sDScript = tempcObj.GetComponent<CFriends_dataSm> ();
			}
			else
			{
				int index = CPermanentUI.getPerInstance.iGetPhbID(CPermanentUI.getPerInstance.fr_DataTemp.uid);
				proto_file.game.dragon.RankingInfo temp = CPermanentUI.getPerInstance.rankingAllData_List[index];

				List<int> dataTempList = CPermanentUI.getPerInstance.fr_DataTemp.friend_Other_Info.stage_id;
				for(int i = 0;i < dataTempList.Count;i++)
				{
					if(GameData.combatDataList.ContainsKey(dataTempList[i].ToString()))
					{
						stageList.Add(dataTempList[i]);
					}
				}

				GameObject tempcObj = CPermanentUI.getPerInstance.getRes_Obj ("Panel_Friends_dataSm", obj_Add.transform);
				sDScript = tempcObj.GetComponent<CFriends_dataSm> ();
			}

			if(sDScript != null)
			{
				sDScript.m_AtkScoreText.text = TextClientInfo.GetIns.GetText("300081");
				sDScript.m_AtkScore.text = CPermanentUI.getPerInstance.fr_DataTemp.friend_Other_Info.battle_score.ToString();
				sDScript.m_WjScoreText.text = TextClientInfo.GetIns.GetText("300082");
				sDScript.m_WjScore.text = CPermanentUI.getPerInstance.fr_DataTemp.friend_Other_Info.endless_score.ToString();
				sDScript.m_CjScoreText.text = TextClientInfo.GetIns.GetText("300081");
				sDScript.m_m_CjScore.text = CPermanentUI.getPerInstance.fr_DataTemp.friend_Other_Info.achievement_score.ToString();
				// The first stage fills m_CommonLevel and m_CommonName, and the second fills
				// m_JyLevel and m_JyName; any further stages are ignored.
				if(stageList.Count > 0)
				{
					GameLevel nGameLevel = new GameLevel(stageList[0].ToString());
					// The chapter is found from the first three characters of the level id. The
					// shown name is the chapter name up to its first '·', then '·', then the level
					// name: chapter "A·B" with level "C" gives "A·C".
					GameChapter nGameChapter = AttributeData.GetIns.getChapterPos_NameChapter(nGameLevel.id.Substring(0,3));
					sDScript.m_CommonLevel.text = TextClientInfo.GetIns.GetText("110063");
					sDScript.m_CommonName.text = nGameChapter.chapter_name.Split(new char[]{'·'})[0] + "·" + new GameLevel(stageList[0].ToString()).name;
					sDScript.m_CommonLevel.gameObject.SetActive(true);
					if(stageList.Count>1)
					{
						GameLevel nGameLevel2 = new GameLevel(stageList[1].ToString());
						GameChapter nGameChapter2 = AttributeData.GetIns.getChapterPos_NameChapter(nGameLevel2.id.Substring(0,3));
						sDScript.m_JyName.text = nGameChapter2.chapter_name.Split(new char[]{'·'})[0] + "·" + new GameLevel(stageList[1].ToString()).name;
						sDScript.m_JyLevel.text = TextClientInfo.GetIns.GetText("110064");
						sDScript.m_JyLevel.gameObject.SetActive(true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets back the flag that Start cleared.
	/// </summary>
	public void OnDestroy()
	{
		CTool.bMainRess = true;
	}
}
