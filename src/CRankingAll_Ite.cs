/*
 * Holds the widgets of one leaderboard row, which the ranking list fills in; a click passes the
 * row's uid to GameLogic.GetFriendInfo with mode 2.
 */
using UnityEngine;

public class CRankingAll_Ite : MonoBehaviour {
	public long lID = 0;
	/// <summary>
	/// Avatar URL; "-1" or empty makes the list use the built-in role head instead.
	/// </summary>
	public string m_icon = string.Empty;
    //背景框
    public UISprite m_itemBg;
	//排行框
	public UISprite m_RankNumSpriteBg;
	//排行背景
	public UISprite m_RankNumSpriteBg1;
	//排行编号
	public UILabel m_RankNum;
	public UILabel m_Score_Txt;
	//类型文字
	public UISprite m_VipTypeSprite;
    public UISprite m_weixinIcon;
    public UISprite m_YoukeIcon;
    //玩家类型标识
	public UISprite m_QQTypeSprite;
	//QQ类型标志
	public UITexture m_HeadIcon;
	//玩家头像
	public UILabel m_levelName;
	//玩家名字
	public UILabel m_atkScore;
	//玩家攻击力
	public UISprite m_vipIcon;
	//玩家VIP标识
	public UILabel m_vipLevel;
	//玩家VIP等级
	void Start () {
	
	}
	void OnClick()
	{
		GameLogic.GetFriendInfo (lID, 2);
	}
}
