/*
 * Runs the pet composition screen: three material slots are filled from
 * GameData.me.MaterailPetList, a success rate is shown once all three are picked, and the compose
 * button sends their ids to the server. The reply comes back through
 * GameLogic.Delegate.OnPetComposeResponse, which is hooked in Awake and removed in OnDestroy. That
 * reply starts a timed chain of Invoke calls that reveals the result, plays the effects and only
 * then unlocks the OK and share buttons. GameData.me.composeResult picks the failure or success
 * branch at every step, and OnOkClick returns the view to its pick state.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPetCompose : MonoBehaviour
{
    //合成几率
    public UILabel resultExplain;
    //中部
    public GameObject middleContent;
    public GameObject middleShow;
    public CPetComposeItem[] materailItems;
    //结果显示
    public GameObject reulst;
    public UISprite[] reulsts;
    public UISprite[] resultbgs;
    public UISprite resultStyle;
    //双倍奖励特效 和 结果UI上的特效
    public GameObject qualityStyle;

    public GameObject composeBtn;
    public UIButton okBtn;
    public UIButton shareBtn;
    //说明弹板
    public GameObject desPanel;
    public UILabel desLabel;

    public Animator composeSuccess;
    public GameObject successStyle;
    public GameObject[] reulstStyles;
    public GameObject resultStyleParent;
    public Animator composeFail;

    private string composeName;
	public GameObject[] objToHide;
	void Start()
    {
		// The share flags in AttributeData are reset each time the screen starts, so a share from
		// an earlier visit does not carry over.
		AttributeData.GetIns.m_IsClickRightShare = false;
		AttributeData.GetIns.m_IsRightShareSuccess = false;
		AttributeData.GetIns.m_IsLeftShareSuccess = false;
		AttributeData.GetIns.m_IsClickLeftShare = false;
		Debug.Log ("宠物合成界面 ------------------- Start()-GameData.me.MaterailPetList.Count- " + GameData.me.MaterailPetList.Count);
		// i is declared outside both loops so the second loop carries on from the first empty
		// slot; with two pets picked, slots 0 and 1 show pets and only slot 2 shows the empty
		// board.
		int i = 0;
        for (; i < GameData.me.MaterailPetList.Count; i++)
        {
            materailItems[i].ShowPetIcon(GameData.me.MaterailPetList[i]);
        }
        //选中的宠物不满3个 则显示原来的板子样式
        for (; i < 3; i++)
        {
            materailItems[i].ShowOrigalIcon(i);
        }

        //合成年份
        if (GameData.me.MaterailPetList.Count == 3)
        {
            middleContent.gameObject.active = true;
            int j1 = GameData.me.MaterailPetList[0].quality_level;
            int j2 = GameData.me.MaterailPetList[1].quality_level;
            int j3 = GameData.me.MaterailPetList[2].quality_level;
            // Takes the highest quality_level of the three; that level, as a string, selects a row
            // of GameData.petComposeList, a comma-separated line whose fields are paired by
            // position with petComposeListTitle.
            int max = (j1 > j2 ? j1 : j2) > j3 ? (j1 > j2 ? j1 : j2) : j3;
            Dictionary<string, string> tempDic = new Dictionary<string, string>();
            string[] temp = GameData.petComposeList[(max).ToString()].Split(new char[] { ',' });
            for (int k = 0; k < GameData.petComposeListTitle.Count; k++)
            {
                tempDic.Add(GameData.petComposeListTitle[k], temp[k]);
            }
            // The rate sums the success_<level> column of that row for each pet's own level, so a
            // repeated level counts twice; e.g. levels 1, 2, 2 with success_1 = 0.2 and success_2
            // = 0.3 give (0.2 + 0.3 + 0.3) * 100 = 80, and the cast drops any fraction.
            int composePer = (int)((System.Convert.ToSingle(tempDic["success_" + j1.ToString()]) + System.Convert.ToSingle(tempDic["success_" + j2.ToString()]) + System.Convert.ToSingle(tempDic["success_" + j3.ToString()])) * 100);
            if (composePer > 100)
                composePer = 100;
            resultExplain.text = "寵物合成率：[7eff00]" + composePer + "%[-]";
        }
        else
        {
            resultExplain.text = "寵物合成率：[7eff00]0%[-]";
            middleContent.gameObject.active = false;
        }
    }

    //材料按钮事件
    public void OnPetClick()
    {
		
        //进入选择合成材料列表
        GameLogic.EnterPetComposeListPanel();
        
    }
    //合成按钮事件
    public void OnComposeClick()
    {
        // Only an exact set of three is sent; with fewer, a warning is shown and nothing goes to
        // the server.
        if (GameData.me.MaterailPetList.Count != 3)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer("合成所需寵物数量不足");
            return;
        }
        List<long> petsIdList = new List<long>();
        for (int i = 0; i < GameData.me.MaterailPetList.Count; i++)
        {
            DataObjectCalss_Pet petdata = GameData.me.MaterailPetList[i];
            petsIdList.Add(petdata.uId);
        }
        GameLogic.GetComposeInfo_Pet_Socket(petsIdList);
    }
    //分享按钮
    public void onShareClick()
    {
		// ShowObjForShare is attached before the share starts so the hidden objects come back when
		// CPermanentUI reports the share image is done; it detaches itself, so it runs once per
		// share.
		CPermanentUI.getPerInstance.OnShareImgShoreOverHandler += ShowObjForShare;
		for (int i = 0; i < objToHide.Length; i++)
			objToHide [i].SetActive (false);
		CPermanentUI.getPerInstance.upShareNum (ShareID.petCompose);
    }
	public void ShowObjForShare()
	{
		for (int i = 0; i < objToHide.Length; i++)
			objToHide [i].SetActive (true);
		CPermanentUI.getPerInstance.OnShareImgShoreOverHandler -= ShowObjForShare;
	}

    void Awake()
    {
        GameLogic.Delegate.OnPetComposeResponse += OnComposeResultResponse;
    }
    void OnDestroy()
    {
        GameLogic.Delegate.OnPetComposeResponse -= OnComposeResultResponse;
    }
    //宠物合成结果回调
    void OnComposeResultResponse()
    {
        Debuger.Log("CPetCompose ------- OnComposeResultResponse -- 合成结果展示 --- GameData.me.composeAwards[0].Count---:" + GameData.me.composeAwards[0].Count);
        //这三个宠物头像不显示
        middleShow.gameObject.active = false;
        if (GameData.me.composeResult == 1)   //合成失败
        {
            composeFail.enabled = true;
            resultStyle.gameObject.active = false;
            for (int i = 0; i < GameData.me.composeAwards.Count; i++)
            {
                for (int j = 0; j < GameData.me.composeAwards[i].Count; j++)
                {
                    CReward_Data temp = GameData.me.composeAwards[i][j];
                    // Award icons are placed by their index within each inner list, so awards from
                    // different outer lists write into the same reulsts slots and the last one
                    // wins.
                    reulsts[j].spriteName = temp.sIcon;
                    reulsts[j].gameObject.active = true;
                    resultbgs[j].spriteName = temp.sIconBack;
                }
            }

            // Invoke finds the method by its name string, so renaming showComposeResult or the
            // other invoked methods breaks these delayed calls; a failure reveals at 0.7 s, a
            // success at 2.25 s.
            Invoke("showComposeResult", 0.7f);
        }
        else//合成成功
        {
            composeSuccess.enabled = true;
            for (int i = 0; i < GameData.me.composeAwards.Count; i++)
            {
                for (int j = 0; j < GameData.me.composeAwards[i].Count; j++)
                {
                    //合成后的宠物
                    CReward_Data temp = GameData.me.composeAwards[i][j];
                    Debug.Log("temp.sIcon" + temp.sIcon);
                    reulsts[j].spriteName = temp.sIcon;
                    reulsts[j].gameObject.active = true;
                    //特效上的名字（合成后的宠物名-  等级）
                    composeName = temp.sNum;
                    // With several awards, composeName and the frame keep the last award's values;
                    // the frame sprite is the quality_type of the awarded pet, looked up in
                    // myPetsDic by lData_ID, so that pet must already be stored there.
                    resultStyle.gameObject.active = true;
                    //背景板的颜色
                    resultStyle.spriteName = GameData.me.myPetsDic[temp.lData_ID].quality_type;
                }
            }
            Invoke("showComposeResult", 2.25f);
        }

        for (int i = 0; i < 3; i++)
        {
            materailItems[i].HiddenBoard();
        }
        composeBtn.active = false;
        okBtn.gameObject.active = true;
        shareBtn.gameObject.active = true;
        // Both buttons are shown but disabled; SetBtnTouchEnable turns them back on at 3.5 s,
        // after the 2.6 s result effect has started.
        shareBtn.enabled = false;
        okBtn.enabled = false;

        Invoke("UpReulstStyleEffect", 2.6f);
        //特效播放完成后再可点击
        Invoke("SetBtnTouchEnable", 3.5f);
        // The slot buttons are disabled so the materials cannot be changed while the result is on
        // screen; ShowOrigalIcon in OnOkClick enables them again.
        for (int i = 0; i < 3; i++)
        {
            materailItems[i].BoardDisEable();
        }
    }
    //展示合成结果
    public void showComposeResult()
    {
        reulst.gameObject.active = true;
        //下方的合成材料显示
        for (int i = 0; i < 3; i++)
        {
            materailItems[i].ShowComposeResult();
        }
        // As in OnComposeResultResponse, composeResult 1 is the failure case and every other value
        // gets the success styling.
        if (GameData.me.composeResult != 1)
            successStyle.active = true;
        if (GameData.me.composeResult == 1)
        {
            resultExplain.text = TextClientInfo.GetIns.GetText("110070") + "[ffb400]" + TextClientInfo.GetIns.GetText("110159") + "[-]";
        }
        else
        {
            resultExplain.text = TextClientInfo.GetIns.GetText("110070") + "[ffb400]" + composeName + "[-]";
        }
        if (GameData.me.composeResult != 1)
        {
            if (resultStyle.spriteName == "S")
            {
                qualityStyle.active = true;
            }
            else
            {
                qualityStyle.active = false;
            }
        }
    }
    //设置下方按钮可点击
    private void SetBtnTouchEnable()
    {
        Debug.Log("下方的确定 分享按钮可点击");
        shareBtn.enabled = true;
        okBtn.enabled = true;
    }
    /// <summary>
    /// 合成结果 页面 特效
    /// </summary>
    public void UpReulstStyleEffect()
    {
        Debug.Log("合成结果特效展示");
        // composeResult selects the effect by offset, so 1 uses reulstStyles[0] and 2 uses
        // reulstStyles[1]; the value must lie between 1 and the array length.
        reulstStyles[GameData.me.composeResult - 1].active = true;
        resultStyleParent.active = true;

        Invoke("SetEffectClose", 2.6f);
    }

    void SetEffectClose()
    {
        resultStyleParent.active = false;
        // Uses the same composeResult offset as UpReulstStyleEffect, about 2.6 s later, so the
        // value must still match the effect that was opened.
        NGUITools.SetActive(reulstStyles[GameData.me.composeResult - 1], false);
    }
    public void OnOkClick()
    {
        // Returns the view to the pick state but leaves GameData.me.MaterailPetList as it is; the
        // rate text is set to 0% rather than recomputed.
        composeBtn.active = true;
        okBtn.gameObject.active = false;
        shareBtn.gameObject.active = false;
        composeFail.enabled = false;
        composeSuccess.enabled = false;
        //合成所用材料宠物
        for (int i = 0; i < 3; i++)
        {
            materailItems[i].ShowOrigalIcon(i);
        }
        //隐藏合成材料
        middleShow.gameObject.active = false;
        resultExplain.text = TextClientInfo.GetIns.GetText("110069") + "[7eff00]0%[-]";
        for (int i = 0; i < 3; i++)
        {
            reulsts[i].gameObject.active = false;
        }
        reulst.gameObject.active = false;
        successStyle.active = false;
        qualityStyle.active = false;
    }

    //当前合成界面窗口关闭
    public void onComposeClose()
    {
        // Clearing the shared list lets the next visit start with empty slots.
        GameData.me.MaterailPetList.Clear();
    }
    //提示弹板
    public void onAnswerClick()
    {
        desPanel.gameObject.active = true;
        // The text holds literal backslash-n pairs, which are turned into real line breaks here.
        desLabel.text = TextClientInfo.GetIns.GetText("500155").Replace("\\n", "\n");
    }
    //关闭 提示弹板
    public void onAnswerCloseClick()
    {
        desPanel.gameObject.active = false;
    }

}
