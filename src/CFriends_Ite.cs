/*
 * Drives one friend row. Start picks the own-player or other-player look from bUseOn, OnClick asks
 * GameLogic for this friend's details, and upKeyOn flips the row's switch and reports it. The
 * flags must be set before Start runs, as CFriends does right after spawning the row.
 */
using UnityEngine;

public class CFriends_Ite : MonoBehaviour 
{
	public bool bSetOn = true;
	public bool bGetOn = false;
	public bool bUseOn = false;
	
	public CFriends_HttpData friends_Ite;
	public UISprite spr_QQ;
	public UISprite sprTop_K;
	
	public UISprite spr_On;
	public UISprite spr_Ym;
	public UISprite spr_DvJ;
	public UISprite spr_Back;
	// Use this for initialization
	void Start()
	{
		if(bUseOn)
		{
			spr_Back.spriteName = "wodekuang";
			spr_On.gameObject.SetActive(true);
			upUse();
		}
		else 
		{
			spr_DvJ.gameObject.SetActive(true);
			upNoUse();
		}

	}
	
	void OnClick()
	{
		Debuger.Log("好友详情点击发送："+friends_Ite.uid+"FbiD="+friends_Ite.uid+" "+AttributeData.GetIns.iUIID);
		GameLogic.GetFriendInfo(friends_Ite.uid, 1);
	}
	
	public void upKeyOn()
	{
		if(bUseOn)
		{
			// On the own row the switch flips on every press. On another row it only goes from off
			// to on, and a later press returns without calling GameLogic.
			bSetOn = !bSetOn;
			upUse();
			GameLogic.changeIsUseAccept();
		}
		else {
			if (!bGetOn) {
				bGetOn = true;
			}else{
				return;
			}
			upNoUse();
			GameLogic.changeIsAccept(friends_Ite.uid, friends_Ite.openid, friends_Ite.fbid);
		}
	}
	
	void upUse()
	{
		if(!bSetOn)
		{
			spr_On.spriteName = "off";
			spr_Ym.spriteName = "huichibang";
		}
		else {
			spr_On.spriteName = "on";
			spr_Ym.spriteName = "energy_icon";
		}
	}
	
	void upNoUse()
	{
		if(!bGetOn)
		{
			spr_DvJ.spriteName = "zhuanzoutubiao";
			spr_Ym.spriteName = "energy_icon";
		}
		else {
			spr_DvJ.spriteName = "duigou";
			spr_Ym.spriteName = "huichibang";
		}
	}
}
