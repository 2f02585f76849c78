/*
 * On Start, fills the four caption labels of a friend's summary panel with localized text by id;
 * the score and level value labels are not set here.
 */
using UnityEngine;

//查看好友---简述
public class CFriends_dataSm : MonoBehaviour {
	public UILabel m_AtkScoreText;//"战斗力"
	public UILabel m_AtkScore;//总战斗力
	public UILabel m_WjScoreText;//"武将战力"
	public UILabel m_WjScore;//总武将战力
	public UILabel m_CjScoreText;//"坐骑战力"
	public UILabel m_m_CjScore;//总坐骑战力
	public UILabel m_ChapLevelText;//"最高关卡"
	public UILabel m_CommonLevel;//最高关卡id
	public UILabel m_JyLevel;//精英最高关卡
	public UILabel m_JyName;//精英最高关卡前缀
	public UILabel m_CommonName;//最高关卡前缀
	void Start () {
		m_AtkScoreText.text = TextClientInfo.GetIns.GetText("110054");
		m_WjScoreText.text = TextClientInfo.GetIns.GetText("110055");
		m_CjScoreText.text = TextClientInfo.GetIns.GetText("110056");
		m_ChapLevelText.text = TextClientInfo.GetIns.GetText("110057");
	}
}
