/*
 * Drives one chapter reward box. Start disables its button and box animation when bKeyOn is false,
 * and also stops the animation while progress iNum is below iNumMax. A click at full progress
 * claims the award for sNID and disables the button; otherwise it opens the Panel_Chapter_Reward
 * preview and copies sAward into it.
 */
using UnityEngine;
using System.Collections.Generic;
//m_LevelId_Item 控制单个宝箱
//关卡单个宝箱控制脚本
public class CChapterIteMax : MonoBehaviour {
	public Animator anim_Box;//方块动画组件

	public int iNum;//当前完成关卡
	public int iNumMax;//总关卡
	public bool bKeyOn;//读取状态 

	public string sNID;//调用id

    public UILabel laber;//轮数文本
    public UISprite sprEqu;//图标底图

	public List<costClass> sAward = new List<costClass>();

	void Start () {
		UIButton btn = gameObject.GetComponent<UIButton>();
		btn.isEnabled = bKeyOn;
		if (!bKeyOn)
		{
			sprEqu.spriteName = "mapbas (2)";
			anim_Box.enabled = false;
		}
		if (iNum < iNumMax) {
			anim_Box.enabled = false;
		}
	}

    /// <summary>
    /// 领取奖励
    /// </summary>
	void OnClick()
	{
		if (iNum >= iNumMax)//如果 当前关卡进度 大于等于方块总需关卡数
		{
			// sNID must parse as an integer here, because int.Parse throws on any other text.
			GameLogic.Task_GetAward(int.Parse(sNID));
			UIButton btn = gameObject.GetComponent<UIButton>();
			btn.isEnabled = false;
		}
		else
		{
			//查看奖励

			GameObject tips = CPermanentUI.getPerInstance.newDynamicLayer("Panel_Chapter_Reward", false, null, null);
			CChapterReward sTips = tips.GetComponent<CChapterReward>();

			if(sAward.Count > 0)
			{
				sTips.sAward.AddRange(sAward);
			}
		}
	    Debuger.Log("sssssssss:" + sNID);
	}
}
