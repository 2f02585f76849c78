/*
 * Runs a share screen in four steps. Start greys out share buttons whose share already succeeded
 * and fills the award text. newData fills the picture and the ranking fields. upImgData renders
 * the camera to a JPG and stores its path in sPath. upMenu_0 and upMenu_1 hand that path to the
 * SDK, and they return early until a capture has set sPath. GetInstanse points at this layer from
 * Start until OnDestroy, and upDelet runs the CPermanentUI callback before destroying the layer.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using proto_file;
using proto_file.game.dragon;

public class CShareLayer : MonoBehaviour {
    public int iTypeID;
    public Rect shareRect;
    public GameObject obj_A;
    public GameObject obj_B;
    public UITexture textureImg;
    public Camera camera_Use;
    /// <summary>
    /// Null until upImage has written the JPG. Both share handlers return early while it is null.
    /// </summary>
    private string sPath;
    public GameObject awardTip;

    public List<UISprite> sprQQanWX_List = new List<UISprite>();
    public List<UILabel> laberName_List = new List<UILabel>();
    public List<GameObject> objPh_List = new List<GameObject>();
    public List<int> imgNum_List = new List<int>();
    public List<GameObject> objTxt_List = new List<GameObject>();
    public List<UILabel> laber_List = new List<UILabel>();
    /// <summary>
    /// Cleared by upMenu_0 and set again one second later by openShare, so further left taps within
    /// that second are ignored.
    /// </summary>
    private bool _allowshare = true;
    public UIButton m_ShareBtnRight;
    public UILabel m_shareRightText;
    public UISprite m_RightLogo;

    public UIButton m_ShareBtnLeft;
    public UILabel m_shareLeftText;
    public UISprite m_LeftLogo;

    /// <summary>
    /// Static handle assigned in Start and reset to null in OnDestroy.
    /// </summary>
    public static CShareLayer GetInstanse;

    public UILabel awardTips;

    /// <summary>
    /// 是否有自己的数据
    /// </summary>
    private bool m_IsHasSelfData;

    void Start()
    {
        //报纸分享是否成功
        GetInstanse = this;
        textureImg.gameObject.SetActive(false);
        // A share already done this way disables the button and greys its sprite, text and logo.
        if (AttributeData.GetIns.m_IsRightShareSuccess)
        {
            m_ShareBtnRight.isEnabled = false;
            m_ShareBtnRight.normalSprite = "backmenu (2)";
            m_shareRightText.effectColor = new Color(128f/255, 128f/255, 128f/255);
            m_shareRightText.color = new Color(39f/255, 39f/255, 39f/255);
            m_RightLogo.color = new Color(107f/255, 107f/255, 107f/255);
        }

        //朋友圈分享是否成功
        if (AttributeData.GetIns.m_IsLeftShareSuccess)
        {
            m_ShareBtnLeft.isEnabled = false;
            m_ShareBtnLeft.normalSprite = "backmenu (2)";
            m_shareLeftText.effectColor = new Color(128 / 255f, 128/ 255f, 128/ 255f);
            m_shareLeftText.color = new Color(39 / 255f, 39 / 255f, 39 / 255f);
            m_LeftLogo.color = new Color(107 / 255f, 107 / 255f, 107 / 255f);
        }
        
        /// <summary>
        /// 分享奖励文本显示
        /// </summary>
        string[] arr = GameData.baseConfig["weekly_share_award"].Split('|');
        awardTips.text = string.Format("每週首次分享可獲得      {0}鑽石，分享成功即到帳", arr[arr.Length - 1]);
        newChild();
    }

    //数据加载
    public void newData()
    {
        //QQ还是微信
        sprQQanWX_List[0].spriteName = "QQanWX (2)";
        sprQQanWX_List[1].spriteName = "QQanWX (3)";
        sprQQanWX_List[0].gameObject.SetActive(false);
        sprQQanWX_List[1].gameObject.SetActive(false);
        // The shared texture set here is replaced below when imgNum_List contains 9.
        textureImg.mainTexture = CPermanentUI.getPerInstance.shareTexture;
        textureImg.gameObject.SetActive(true);

        
        /// <summary>
        /// 如果已经领取奖励,则就隐藏,反之就显示
        /// </summary>
        awardTip.SetActive(!AttributeData.GetIns.shareState);

        // Each entry of imgNum_List is an index into objTxt_List that is simply shown. Entry 9 is
        // the ranking panel, whose texture also replaces the share image and whose fields are
        // filled from ranking data.
        for (int s = 0; s < imgNum_List.Count; s++) 
        {
			if (imgNum_List [s] != 9) 
			{
				objTxt_List [imgNum_List [s]].SetActive (true);
            } 
            else
            {
                //排行榜
                UITexture pmbImgTex = objTxt_List[imgNum_List[s]].GetComponent<UITexture>();
                textureImg.mainTexture = pmbImgTex.mainTexture;
                objTxt_List[imgNum_List[s]].SetActive(true);

                //遍历排行榜数据
                for (int i = 0; i < CPermanentUI.getPerInstance.rankingAllData_List.Count; i++)
                {
                    //如果当前龙王排行数据的uid跟玩家自己uid相同
                    if (CPermanentUI.getPerInstance.rankingAllData_List[i].uid == AttributeData.GetIns.iUIID)
                    {
                        //根据数据类型设置数据
                        SetShareData(CPermanentUI.getPerInstance.rankingAllData_List[i]);
                        m_IsHasSelfData = false;    //玩家自己的数据在排行榜列表内
                        break;
                    }
                    else
                    {
                        m_IsHasSelfData = true;     //玩家自己的数据不在排行榜列表内
                    }
                }

                //如果玩家自己的数据不在排行榜列表内且玩家龙王信息不为null
                if (m_IsHasSelfData && CPermanentUI.getPerInstance.ranking_Use != null)
                {
                    SetShareData(CPermanentUI.getPerInstance.ranking_Use);
                    m_IsHasSelfData = false;
                }
            }
        }
    }

    /// <summary>
    /// 设置分享数据
    /// </summary>
    /// <param name="data"></param>
    public void SetShareData(RankingInfo data)
    {
        //根据排名设置图片
        UISprite imgSpr = objPh_List[0].GetComponent<UISprite>();
        // Ranks 1 to 3 each pick a fixed sprite. Any other rank, including 0 or a negative one,
        // takes the default sprite and also shows the rank label.
        switch (data.rank)
        {
            case 1:
                imgSpr.spriteName = "sadsadawafdsfsfse";
                objPh_List[0].SetActive(true);
                break;
            case 2:
                imgSpr.spriteName = "sdasdawdad";
                objPh_List[0].SetActive(true);
                break;
            case 3:
                imgSpr.spriteName = "sdasdadadsa";
                objPh_List[0].SetActive(true);
                break;
            default:
                imgSpr.spriteName = "sdsdasdad";
                objPh_List[0].SetActive(true);
                laberName_List[0].gameObject.SetActive(true);
                break;
        }
        // A yrank of zero or below shows iPhbRunNumTemp instead of data.rank.
        if (data.yrank <= 0)
        {
            laberName_List[0].text = CPermanentUI.getPerInstance.iPhbRunNumTemp.ToString();
        }
        else
        {
            laberName_List[0].text = data.rank.ToString();
        }
        laberName_List[1].text = "Lv " + data.level.ToString();
        laberName_List[2].text = data.nickname;
        // Types 1 and 2 use different title keys but the same iPhbAtkTemp value. Any other phbType
        // leaves labels 3 and 4 unchanged.
        if (GameLogic.phbType == 1)
        {
            laberName_List[4].text = TextClientInfo.GetIns.GetText("110170");
            laberName_List[3].text = CPermanentUI.getPerInstance.iPhbAtkTemp.ToString();
        }
        else if (GameLogic.phbType == 2)
        {
            laberName_List[4].text = TextClientInfo.GetIns.GetText("110171");
            laberName_List[3].text = CPermanentUI.getPerInstance.iPhbAtkTemp.ToString();
        }
        //设置头像
        UITexture headTex = objPh_List[1].GetComponent<UITexture>();
        // The portrait comes from the local player's job_id, not from data. For example, job_id 2
        // loads "head_2_01_show", and its texture is copied onto objPh_List[1].
        GameObject objHead = CPermanentUI.getPerInstance.getObjData("head_" + AttributeData.GetIns.useRoleData.job_id.ToString() + "_01_show") as GameObject;
        UITexture textureHead = objHead.GetComponent<UITexture>();
        headTex.mainTexture = textureHead.mainTexture;

        objPh_List[1].SetActive(true);
        //获取VIP等级
        UISprite vipSpr = objPh_List[2].GetComponent<UISprite>();
        vipSpr.spriteName = AttributeData.GetIns.GetVipDic(data.vip_level).vip_head;
    }

    /// <summary>
    /// 更新图片
    /// </summary>
    public void upImgData()
    {
        StartCoroutine(upImage());
    }
    IEnumerator upImage()
    {
        // Waiting for the end of the frame lets the current frame finish rendering before pixels
        // are read.
        yield return new WaitForEndOfFrame();
        obj_B.SetActive(true);
        // A rectangle from the origin covering the whole screen. The 0 and 1 factors give position
        // zero and full size.
        shareRect = new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1);
        RenderTexture reText = new RenderTexture((int)shareRect.width, (int)shareRect.height, 24);
        // ReadPixels reads from RenderTexture.active, so the camera must render into reText and
        // reText must be active before reading.
        camera_Use.targetTexture = reText;
        camera_Use.Render();
        RenderTexture.active = reText;
        Texture2D texture2d = new Texture2D((int)shareRect.width, (int)shareRect.height, TextureFormat.RGB24, false);
        texture2d.ReadPixels(shareRect, 0, 0);
        texture2d.Apply();
        // Each capture overwrites the same ShareImg.jpg in the icon path.
        byte[] bytes = texture2d.EncodeToJPG();
        string filename = CPermanentUI.getPerInstance.sGetPathIcon() + "ShareImg.jpg";
        File.WriteAllBytes(filename, bytes);
        yield return null;
        Debuger.Log("截屏:" + filename);
        // The path is published only after the file is written and one frame has passed.
        sPath = filename;
        // Restores the camera and the active target, then frees the render texture created above.
        camera_Use.targetTexture = null;
        RenderTexture.active = null;
        Destroy(reText);

    }

    void upPosEnd()
    {
        obj_A.SetActive(true);
    }
    //每日分享文本
    void newChild()
    {
        laber_List[0].text = TextClientInfo.GetIns.GetText("300113");
    }
    /// <summary>
    /// Sends "path&amp;2&amp;iTypeID" to the SDK; for example, path P and iTypeID 3 give
    /// "P&amp;2&amp;3".
    /// </summary>
    public void upMenu_0()
    {
        if(_allowshare)
        {
            AttributeData.GetIns.m_IsClickLeftShare = true;
            Debuger.Log("路径：" + sPath);
            // m_IsClickLeftShare is already true at this point, even when no capture exists yet.
            if (sPath == null) return;
            Debuger.Log("路径成功");
            _allowshare = false;
            SDKInstance.Instance.CallFunction_SharePhoto( sPath + "&2&" +iTypeID);
            StartCoroutine(openShare()); 
        }
    }

    IEnumerator openShare()
    {
        yield return new WaitForSeconds(1.0f); 
        _allowshare = true;
    }

    /// <summary>
    /// Like upMenu_0 but with "&amp;1&amp;" and no one-second cooldown.
    /// </summary>
    public void upMenu_1()
    {
        AttributeData.GetIns.m_IsClickRightShare = true;
        Debuger.Log("路径：" + sPath);
        if (sPath == null) return;
        Debuger.Log("路径成功");
        SDKInstance.Instance.CallFunction_SharePhoto(  sPath + "&1&" +iTypeID);
    }

    /// <summary>
    /// 删除分享截图页面
    /// </summary>
    public void upDelet()
    {
        // The callback runs only when one is set, and always before this object is destroyed.
        if (CPermanentUI.getPerInstance.OnShareImgShoreOverHandler != null)
        {
            CPermanentUI.getPerInstance.OnShareImgShoreOverHandler();
        }
        Destroy(this.gameObject);
    }
    void OnDestroy()
    {
        GetInstanse = null;
    }
}
