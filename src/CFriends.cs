/*
 * Builds a scrolling list of friend rows when the component starts. newChild filters the ranking
 * list shared through CPermanentUI and spawns one "Friends_Ite" row per kept entry under the
 * scroll view. It then sets each row's flags and child widgets in the same frame, before that
 * row's own Start reads the flags. upGetFrieds is a separate button action that either shows a
 * warning text or asks MessageManager to start a platform invite.
 */
using UnityEngine;
using System.Collections.Generic;

public class CFriends : MonoBehaviour 
{
	public UIScrollView sView;
	public GameObject m_BtnClick;
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start()
	{
		newChild();

	}
	
	void newChild()
	{
		CPermanentUI.getPerInstance.upFriendsNumUp(1);//通讯场景
		bool bOn = false;
		float lY = 0;
		UIPanel nPanel = sView.gameObject.GetComponent<UIPanel>();
		int iPanelH = (int)nPanel.height/2;
		List<CFriends_HttpData> frendsLit = new List<CFriends_HttpData>();
		// Entries whose icon is "-1" are skipped. For the local player's entry (uid equal to
		// iUIID), the level is overwritten with the current role level first; the entry object is
		// changed in place, so the shared list sees the new level too.
		for (int iList = 0; iList<CPermanentUI.getPerInstance.rankingWorld_List.Count; iList++)
		{
			if(CPermanentUI.getPerInstance.rankingWorld_List[iList].icon != "-1")
			{
				if (CPermanentUI.getPerInstance.rankingWorld_List[iList].uid == AttributeData.GetIns.iUIID) {
					CPermanentUI.getPerInstance.rankingWorld_List[iList].level = AttributeData.GetIns.useRoleData.iLevel;
				}
				frendsLit.Add(CPermanentUI.getPerInstance.rankingWorld_List[iList]);
			}
		}
		for (int iList = 0; iList<frendsLit.Count; iList++)
		{
			CFriends_HttpData sList = frendsLit[iList];
			GameObject nCurrChild = CPermanentUI.getPerInstance.getRes_Obj("Friends_Ite", sView.transform);
			CFriends_Ite nFriendsIte = nCurrChild.GetComponent<CFriends_Ite>();
			nFriendsIte.friends_Ite = sList;
			// The local player's row gets bUseOn and takes bSetOn from is_accept, where 1 means
			// on. Any other row takes bGetOn from is_send, where 0 means off and any other value
			// means on.
			if(sList.uid == AttributeData.GetIns.iUIID)
			{
				nFriendsIte.bUseOn = true;
				if(sList.is_accept == 1)
				{
					nFriendsIte.bSetOn = true;
				}
				else{
					nFriendsIte.bSetOn = false;
				}
			}
			else {
				if(sList.is_send == 0)
				{
					nFriendsIte.bGetOn = false;
				}
				else {
					nFriendsIte.bGetOn = true;
				}
			}
			nFriendsIte.sprTop_K.spriteName =  AttributeData.GetIns.GetVipDic (sList.vip_level).vip_head;
			BoxCollider nBoxData = nCurrChild.GetComponent<BoxCollider>();
			// Rows stack downward from y=265 in steps of the row collider height; with a 100-unit
			// collider, row 0 sits at 265, row 1 at 165 and row 2 at 65.
			nCurrChild.transform.localPosition = new Vector3(0, 265 - nBoxData.size.y*iList, 0);
			
			// Child widgets are found by name; a child whose name matches none of these keeps its
			// prefab state.
			foreach(Transform var in nCurrChild.transform)
			{
				if(var.name == "Sprite_QQ")
				{
					UISprite nSprtie = var.GetComponent<UISprite>();
					if(CTool.EnablePlatformShare)
					{
						// Only qq_vip values 1 and 16 set and show the QQ badge, and only while
						// EnablePlatformShare is set; any other value leaves the badge as in the
						// prefab.
						switch(sList.qq_vip)
						{
						case 1:
							nSprtie.spriteName = "QQ_Icon";
							nSprtie.gameObject.SetActive(true);
							break;
						case 16:
							nSprtie.spriteName = "QQCJ_Icon";
							nSprtie.gameObject.SetActive(true);
							break;
						}
					}
				}	
				
				if(var.name == "Sprite_weixin")
				{
					// Unlike the QQ badge, this one does not depend on EnablePlatformShare.
					if(sList.qq_vip == 3)
					{
						UISprite nSprtie = var.GetComponent<UISprite>();
						nSprtie.spriteName = "weixin_Icon";
						nSprtie.gameObject.SetActive(true);
					}
				}
				if(var.name == "Texture_L")
				{
					UITexture nSprtie = var.GetComponent<UITexture>();
					nSprtie.mainTexture = sList.texture_Unity3D;
				}
				if(var.name == "Label_LevelName")
				{
					UILabel nLabel_Top = var.GetComponent<UILabel>();
					nLabel_Top.text = "Lv:"+sList.level + " "+sList.nickname_game;
				}
				
				if(var.name == "Sprite")
				{
					// The fighting capacity goes into the "Label" child nested under the "Sprite"
					// child.
					foreach(Transform var2 in var)
					{
						if(var2.name == "Label")
						{
							UILabel nLabel_Top = var2.GetComponent<UILabel>();
							nLabel_Top.text = sList.fighting_capacity.ToString();
						}
					}
				}
			}

		}
	}
	
	void upViewMoveEnd()
	{
		sView.enabled = true;	
	}
	
	
	public void upGetFrieds()
	{
		// The two platform checks are exclusive. "1" and "2" send the invite message, and any
		// other value shows text "300121"; DontRequireReceiver keeps SendMessage from logging an
		// error when no handler exists.
		if(GameData.platform != "1" &&  GameData.platform != "2" )
		{
			CPermanentUI.getPerInstance.newWarningTimeLayer (TextClientInfo.GetIns.GetText("300121"));
		}
		if(GameData.platform == "1" || GameData.platform == "2")
		{
			MessageManager.instance.gameObject.SendMessage( "CallFuntion_QQandWXInviteFriends", this, SendMessageOptions.DontRequireReceiver );
		}
	}
}
