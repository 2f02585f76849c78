/*
 * Runs the leaderboard panel for three boards, attack power, endless mode and achievement points,
 * chosen by iNumID. A toggle handler sets iNumID and calls GameLogic.WjAPlNum. newChild copies
 * CPermanentUI's current ranking list into that board's cache the first time the board is shown.
 * It then clears the scroll view, fills the player's own summary row and spawns the first ten
 * rows. Update adds further pages of ten as the scroll view moves, and GetImage downloads remote
 * avatars. The reward buttons parse the award table in GameData to check whether the player's rank
 * qualifies.
 */
using UnityEngine;
using System.Collections;
///总排行榜
using System.Collections.Generic;
using proto_file.game.dragon;
using System.Linq;

public class CRankingAllDataLayer : MonoBehaviour {
    public UISprite sprTopK;
    public UITexture texture_Icon;
    //所有的排行榜itemui
    public UIScrollView sView;
    /// <summary>
    /// Hidden in Awake and shown once newChild has built the first list.
    /// </summary>
    public UnityEngine.GameObject obj_UpA;
    public UILabel m_atkScore;
    public UILabel m_MyRankTxt;
    public UISprite m_weixinIcon;
    public UISprite m_Youke;
    //玩家QQ贵族或会员标识
    public UISprite spr_QQ;
    //玩家VIP标识
    public UISprite m_vipIcon;
    //玩家VIP等级
    public UILabel m_vipLevel;
    public GameObject m_BaoXiang;
    public GameObject m_InquireBtn;
    /// <summary>
    /// The player's own entry for each board, taken from CPermanentUI.ranking_Use when that board
    /// is first loaded and reused afterwards; null leads newChild into the unranked layout.
    /// </summary>
    proto_file.game.dragon.RankingInfo rankingUseAtk;
    proto_file.game.dragon.RankingInfo rankingUseNum;
    proto_file.game.dragon.RankingInfo rankingCJ;
    /// <summary>
    /// Own entry for the board now shown. null hides the score and rank labels, and upShare and
    /// ClickCurrAward then fall back to warnings.
    /// </summary>
    public proto_file.game.dragon.RankingInfo rankingTemp;
    int iKeyCount;
    /// <summary>
    /// Pages added since the last newChild; Update uses it both for the scroll threshold and for
    /// the next start index (m_LoadCount * 10).
    /// </summary>
    private int m_LoadCount;
    /// <summary>
    /// Entry count of the current board; Update stops adding rows once the scroll view has this
    /// many children.
    /// </summary>
    private int m_TotalLoadItem;
    public UISprite m_RankTypeSprite;


    /// <summary>
    /// Set in Start and cleared in OnDestroy.
    /// </summary>
    public static CRankingAllDataLayer Instance;
    public List<UILabel> lbaer_Top_list = new List<UILabel>();
    /// <summary>
    /// Indexed by position: 0 holds name and level, 1 score, 2 rank, 3 rank change, so at least
    /// four labels are needed.
    /// </summary>
    public List<UILabel> laber_List = new List<UILabel>();
    /// <summary>
    /// Index 2 carries a UILabel for the unranked message, and index 3 is hidden on board 3.
    /// </summary>
    public List<GameObject> obj_List = new List<GameObject>();
    
    /// <summary>
    /// Per-board caches. Once filled, a cache is reused on later newChild calls for the same board,
    /// so newer CPermanentUI data for that board is not read while this panel exists.
    /// </summary>
    List<RankingInfo> rankingAtk_List = new List<RankingInfo>();
    List<RankingInfo> rankingNum_List = new List<RankingInfo>();
    List<RankingInfo> rankingTemp_List = new List<RankingInfo>();
    List<RankingInfo> rankingCJTask = new List<RankingInfo>();
    /// <summary>
    /// Board being shown: 1 attack power, 2 endless, 3 achievement points.
    /// </summary>
    private int iNumID = 1;

    private List<ExpeditionRankingAwardInfo> rankDatas = new List<ExpeditionRankingAwardInfo>();
    void Awake() {
        obj_UpA.SetActive(false);
        iKeyCount = 1;
    }
    /// <summary>
    /// Header index 1 is never written here, so lbaer_Top_list needs at least six entries and index
    /// 1 keeps its prefab text.
    /// </summary>
    void Start() {
        AttributeData.GetIns.m_IsClickRightShare = false;
        AttributeData.GetIns.m_IsRightShareSuccess = false;
        AttributeData.GetIns.m_IsLeftShareSuccess = false;
        AttributeData.GetIns.m_IsClickLeftShare = false;
        Instance = this;
        lbaer_Top_list[0].text = TextClientInfo.GetIns.GetText("300080");
        lbaer_Top_list[2].text = TextClientInfo.GetIns.GetText("300081");
        lbaer_Top_list[3].text = TextClientInfo.GetIns.GetText("300082");
        lbaer_Top_list[4].text = TextClientInfo.GetIns.GetText("300138");
        lbaer_Top_list[5].text = TextClientInfo.GetIns.GetText("300083");

        sprTopK.spriteName = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).vip_head;
        m_vipIcon.spriteName = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).vip_icon;
        m_vipLevel.text = AttributeData.GetIns.VipLevel.ToString();
        // The VIP level label is only switched on, never off, so level 0 keeps whatever the prefab
        // sets.
        if (AttributeData.GetIns.VipLevel > 0) {
            m_vipLevel.gameObject.SetActive(true);
        }
    }
    //生成排行子项 iNumID = 1攻击力/2无尽/3成就点数
    public void newChild(int iNumSocketID) {
        //原来登录已经保存了本地的排名，要带回服务器调用这里的时候是为了储存自己刚到的排名，防止上下波动
        CPermanentUI.getPerInstance.iPhbAtkTemp = 0;
        // iNumSocketID only steers this lookup of the player's score and previous rank; the board
        // that is drawn comes from iNumID. For 2, the values come from the endless cache, or from
        // CPermanentUI's current list while that cache is still empty.
        CPermanentUI.getPerInstance.iPhbRunNumTemp = 0;
        // Paging restarts here; AddOtherItem(0) below raises m_LoadCount to 1.
        m_LoadCount = 0;
        m_TotalLoadItem = 0;
        if (iNumSocketID == 2) {
            if (rankingNum_List.Count > 0) {
                for (int i = 0; i < rankingNum_List.Count; i++) {
                    if (rankingNum_List[i].uid == AttributeData.GetIns.iUIID) {
                        CPermanentUI.getPerInstance.iPhbAtkTemp = rankingNum_List[i].score;
                        CPermanentUI.getPerInstance.iPhbRunNumTemp = rankingNum_List[i].yrank;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < CPermanentUI.getPerInstance.rankingAllData_List.Count; i++)
                {
                    if (iNumSocketID == 2 && CPermanentUI.getPerInstance.rankingAllData_List[i].uid == AttributeData.GetIns.iUIID)
                    {
                        Debuger.Log(CPermanentUI.getPerInstance.rankingAllData_List[i].score);
                        CPermanentUI.getPerInstance.iPhbAtkTemp = CPermanentUI.getPerInstance.rankingAllData_List[i].score;
                        CPermanentUI.getPerInstance.iPhbRunNumTemp = CPermanentUI.getPerInstance.rankingAllData_List[i].yrank;
                        break;
                    }
                }
            }         
        }
        // Destroy is deferred until the end of the frame, so the old rows still count as children
        // during this frame.
        foreach (Transform t in sView.transform) {
            Destroy(t.gameObject);
        }
        rankingTemp_List.Clear();
        rankingTemp = null;
        // On first use, each board copies rankingAllData_List and ranking_Use into its cache; on
        // later calls it reads only the cache.
        switch (iNumID) {
            case 1://攻击力
                if (rankingAtk_List.Count == 0) {
                    rankingAtk_List.AddRange(CPermanentUI.getPerInstance.rankingAllData_List);
                    rankingTemp_List.AddRange(rankingAtk_List);
                    rankingUseAtk = CPermanentUI.getPerInstance.ranking_Use;
                    rankingTemp = rankingUseAtk;
                } else {
                    rankingTemp_List.AddRange(rankingAtk_List);
                    rankingTemp = rankingUseAtk;
                }
                break;
            case 2://无尽
                if (rankingNum_List.Count == 0) {
                    rankingNum_List.AddRange(CPermanentUI.getPerInstance.rankingAllData_List);
                    rankingTemp_List.AddRange(rankingNum_List);
                    rankingUseNum = CPermanentUI.getPerInstance.ranking_Use;
                    rankingTemp = rankingUseNum;
                } else {
                    rankingTemp_List.AddRange(rankingNum_List);
                    rankingTemp = rankingUseNum;
                }
                break;
            case 3://成就任务
                if (rankingCJTask.Count == 0) {
                    rankingCJTask.AddRange(CPermanentUI.getPerInstance.rankingAllData_List);
                    rankingTemp_List.AddRange(rankingCJTask);
                    rankingCJ = CPermanentUI.getPerInstance.ranking_Use;
                    rankingTemp = rankingCJ;
                } else {
                    rankingTemp_List.AddRange(rankingCJTask);
                    rankingTemp = rankingCJ;
                }
                break;
        }
        // When the board has an own entry, its score and yrank override whatever the lookup above
        // stored.
        if (rankingTemp != null) {
            CPermanentUI.getPerInstance.iPhbAtkTemp = rankingTemp.score;
            CPermanentUI.getPerInstance.iPhbRunNumTemp = rankingTemp.yrank;
        }

        m_TotalLoadItem = rankingTemp_List.Count;
        AddOtherItem(0);
        obj_UpA.SetActive(true);
        if (iKeyCount < 3) {
            iKeyCount = 2;
        }
        switch (iNumID) {
            case 1:
                m_atkScore.text = TextClientInfo.GetIns.GetText("300136");
                break;
            case 2:
                m_atkScore.text = TextClientInfo.GetIns.GetText("300137");
                break;
            case 3:
                m_atkScore.text = TextClientInfo.GetIns.GetText("300138");
                break;
        }
        // Ranked layout: shows the score widgets and fills them from the own entry.
        if (rankingTemp != null) {
            obj_List[2].SetActive(false);
            for (int i = 0; i < 2; i++) {
                obj_List[i].SetActive(true);
                laber_List[i].gameObject.SetActive(true);
            }
            laber_List[0].gameObject.SetActive(true);
            for (int i = 0; i < laber_List.Count; i++) {
                laber_List[i].enabled = true;
            }
            laber_List[0].text = rankingTemp.nickname + " Lv " + rankingTemp.level;
            laber_List[1].text = rankingTemp.score.ToString();
            laber_List[2].text = rankingTemp.rank.ToString();

            m_vipLevel.text = rankingTemp.vip_level.ToString();
            // The head asset name is built from roleid, for example roleid 3 gives
            // "head_3_01_show". Its UITexture's texture is copied to the icon.
            GameObject obj1 = CPermanentUI.getPerInstance.getObjData("head_" + rankingTemp.roleid + "_01_show") as GameObject;
            UITexture iconSprite1 = obj1.GetComponent<UITexture>();
            texture_Icon.mainTexture = iconSprite1.mainTexture;
            // yrank is the previous rank, and a value of 0 or less means there is none, so the
            // change arrow is hidden.
            if (rankingTemp.yrank <= 0) {
                laber_List[3].text = TextClientInfo.GetIns.GetText("100024");
                m_RankTypeSprite.gameObject.SetActive(false);
            } else {
                m_RankTypeSprite.gameObject.SetActive(true);
                // For example yrank 12 and rank 8 give 4: moved up four places, so the text turns
                // yellow-green. yrank 5 and rank 9 give -4, which is shown in red. In both cases
                // the label shows the absolute value.
                int kownNowRank = rankingTemp.yrank - rankingTemp.rank;
                Debuger.Log("排名：" + rankingTemp.rank + " " + rankingTemp.yrank);
                var showRankNum = Mathf.Abs(kownNowRank);
                if (kownNowRank > 0) {
                    laber_List[3].text = showRankNum.ToString();
                    m_RankTypeSprite.spriteName = "roiwwo (6)";
                    laber_List[3].color = new Color(0.7372549f, 0.8745098f, 0.09019608f);
                }//旧排名大于新排名
                else if (kownNowRank < 0) {
                    laber_List[3].text = showRankNum.ToString();
                    m_RankTypeSprite.spriteName = "roiwwo (3)";
                    laber_List[3].color = Color.red;
                }//旧排名小于新排名
                else {
                    m_RankTypeSprite.gameObject.SetActive(false);
                    laber_List[3].text = TextClientInfo.GetIns.GetText("100024");
                }//排名持平
            }
        } else {
            // Unranked layout: uses the player's own mugshot if one is loaded, otherwise the head
            // for the current role's job_id.
            if (AttributeData.GetIns.mugshotPic != null)
            {
                texture_Icon.mainTexture = AttributeData.GetIns.mugshotPic;
            }
            else
            {
                GameObject obj1 = CPermanentUI.getPerInstance.getObjData("head_" + AttributeData.GetIns.useRoleData.job_id.ToString() + "_01_show") as GameObject;
                UITexture iconSprite1 = obj1.GetComponent<UITexture>();
                texture_Icon.mainTexture = iconSprite1.mainTexture;
            }
            // Hides the score widgets and shows the message label held in obj_List[2] instead.
            for (int i = 0; i < 2; i++) {
                obj_List[i].SetActive(false);
                laber_List[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < laber_List.Count; i++) {
                laber_List[i].enabled = false;
            }
            m_RankTypeSprite.gameObject.SetActive(false);
            obj_List[2].GetComponent<UILabel>().text = TextClientInfo.GetIns.GetText("100025");
            obj_List[2].gameObject.SetActive(true);
        }
        texture_Icon.gameObject.SetActive(true);
        // Codes 1 and 16 always pick a QQ badge. Code 3 shows a badge only on platform "1" and
        // code 5 only on platform "5". Unlike the list rows, this is not gated by
        // CTool.EnablePlatformShare.
        switch (AttributeData.GetIns.qq_vip)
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
                if (GameData.platform == "1")
                {
                    m_weixinIcon.spriteName = "weixin_Icon";
                    m_weixinIcon.gameObject.SetActive(true);
                }
                break;
            case 5:
                if (GameData.platform == "5")
                {
                    m_Youke.gameObject.SetActive(true);
                }
                break;
        }
        // The scroll reset runs 0.1 s later in SViewRepostion, by which time the deferred Destroy
        // of the old rows has taken effect.
        StartCoroutine(SViewRepostion());
       if (iNumID == 3)
        {
            obj_List[3].gameObject.SetActive(false);
        }
        else 
        {
            obj_List[3].gameObject.SetActive(true);
        }
    }
    //动态加载Item
    public void AddOtherItem(int LoadCount) {
        // Adds one page: rows LoadCount up to LoadCount+10, capped at the list size. With 25
        // entries, 0 adds 0–9, 10 adds 10–19 and 20 adds 20–24. With fewer than 10 entries, the
        // whole list is added in one call.
        m_LoadCount++;
        int iAddTemp = 0;
        if (rankingTemp_List.Count >= 10) {
            iAddTemp = 10 + LoadCount;
            if (rankingTemp_List.Count < iAddTemp) {
                iAddTemp = rankingTemp_List.Count;
            }
        } else {
            iAddTemp = rankingTemp_List.Count;
        }
        for (int i = LoadCount; i < iAddTemp; i++) {
            RankingInfo rankItemTemp = rankingTemp_List[i];
            // Each row is created with sView's transform as the parent argument, so it counts
            // toward the childCount checked in Update.
            GameObject obj = CPermanentUI.getPerInstance.getRes_Obj("Sprite_AllPhb_Ite", sView.transform);
            obj.name = "Sprite_AllPhb_Ite" + i;
            CRankingAll_Ite rankingItemSsTemp = obj.GetComponent<CRankingAll_Ite>();
            rankingItemSsTemp.lID = rankItemTemp.uid;
            rankingItemSsTemp.m_icon = rankItemTemp.icon;
            // Ranks 1–3 get a medal background and hide the numeric label; other ranks show the
            // number instead.
            switch (rankItemTemp.rank) {
                case 1:
                    rankingItemSsTemp.m_RankNumSpriteBg.spriteName = "sadsadawafdsfsfse";
                    rankingItemSsTemp.m_RankNumSpriteBg.enabled = true;
                    break;
                case 2:
                    rankingItemSsTemp.m_RankNumSpriteBg.spriteName = "sdasdawdad";
                    rankingItemSsTemp.m_RankNumSpriteBg.enabled = true;
                    break;
                case 3:
                    rankingItemSsTemp.m_RankNumSpriteBg.spriteName = "sdasdadadsa";
                    rankingItemSsTemp.m_RankNumSpriteBg.enabled = true;
                    break;
                default:
                    rankingItemSsTemp.m_RankNumSpriteBg.enabled = false;
                    break;
            }
            rankingItemSsTemp.m_RankNum.text = rankItemTemp.rank.ToString();

            if (!rankingItemSsTemp.m_RankNumSpriteBg.enabled) {
                rankingItemSsTemp.m_RankNum.gameObject.SetActive(true);
            } else {
                rankingItemSsTemp.m_RankNum.gameObject.SetActive(false);
            }
            // The player's own row is highlighted by swapping its background to "item_bg" from
            // m_RankNumSpriteBg1's atlas and raising it 4 units.
            if (rankingTemp_List[i].uid == AttributeData.GetIns.iUIID) {
                rankingItemSsTemp.m_RankNumSpriteBg1.spriteName = "sadawfdsfd";
                rankingItemSsTemp.m_itemBg.transform.localPosition = new Vector3(0, 4, 0);
                rankingItemSsTemp.m_itemBg.atlas = rankingItemSsTemp.m_RankNumSpriteBg1.atlas;
                rankingItemSsTemp.m_itemBg.spriteName = "item_bg";
            }
            switch (iNumID) {
                case 1:
                    rankingItemSsTemp.m_Score_Txt.text = TextClientInfo.GetIns.GetText("300136");
                    break;
                case 2:
                    rankingItemSsTemp.m_Score_Txt.text = TextClientInfo.GetIns.GetText("300137");
                    break;
                case 3:
                    rankingItemSsTemp.m_Score_Txt.text = TextClientInfo.GetIns.GetText("300138");
                    break;
            }
            rankingItemSsTemp.m_VipTypeSprite.spriteName = AttributeData.GetIns.GetVipDic(rankItemTemp.vip_level).vip_head;
            rankingItemSsTemp.m_vipIcon.spriteName = AttributeData.GetIns.GetVipDic(rankItemTemp.vip_level).vip_icon;
            rankingItemSsTemp.m_vipLevel.text = rankItemTemp.vip_level.ToString();
            if (rankItemTemp.vip_level > 0) {
                rankingItemSsTemp.m_vipLevel.gameObject.SetActive(true);
            }
            // Row badges use the same codes as the own row but appear only when platform sharing
            // is enabled.
            if (CTool.EnablePlatformShare)
            {
                switch (rankItemTemp.qq_vip)
                {
                    case 1:
                        rankingItemSsTemp.m_QQTypeSprite.spriteName = "QQ_Icon";
                        rankingItemSsTemp.m_QQTypeSprite.gameObject.SetActive(true);
                        break;
                    case 16:
                        rankingItemSsTemp.m_QQTypeSprite.spriteName = "QQCJ_Icon";
                        rankingItemSsTemp.m_QQTypeSprite.gameObject.SetActive(true);
                        break;
                    case 3:
                        if (GameData.platform == "1")
                        {
                            rankingItemSsTemp.m_weixinIcon.spriteName = "weixin_Icon";
                            rankingItemSsTemp.m_weixinIcon.gameObject.SetActive(true);
                        }
                        break;
                    case 5:
                        if (GameData.platform == "5")
                        {
                            rankingItemSsTemp.m_YoukeIcon.gameObject.SetActive(true);
                        }
                        break;
                }

            }
            // A URL icon is downloaded by GetImage; "-1" or empty falls back to the built-in head
            // for the row's roleid.
            if (rankingItemSsTemp.m_icon != "-1" && rankingItemSsTemp.m_icon != string.Empty) {
                StartCoroutine(GetImage(rankingItemSsTemp));
            } else {
                GameObject obj1 = CPermanentUI.getPerInstance.getObjData("head_" + rankItemTemp.roleid + "_01_show") as GameObject;
                UITexture iconSprite1 = obj1.GetComponent<UITexture>();
                rankingItemSsTemp.m_HeadIcon.mainTexture = iconSprite1.mainTexture;
            }
            rankingItemSsTemp.m_levelName.text = rankItemTemp.nickname + "  Lv " + rankItemTemp.level;
            rankingItemSsTemp.m_atkScore.text = rankItemTemp.score.ToString();
            BoxCollider sizeClollider = obj.GetComponent<BoxCollider>();
            // Placed by absolute index so later pages continue below. With a collider height of
            // 70, i=0 sits at 291, i=1 at 221 and i=2 at 151.
            float itemSpace = 221 - (i - 1) * sizeClollider.size.y;
            obj.transform.localPosition = new Vector3(0, itemSpace);
        }
    }
    /// <summary>
    /// Waits 0.1 s before resetting the scroll view; the truth check on sView skips the reset if it
    /// was destroyed meanwhile.
    /// </summary>
    IEnumerator SViewRepostion() {
        yield return new WaitForSeconds(0.1f);
        if (sView) {
            sView.ResetPosition();
        }
    }
    ///点击攻击力
    public void AtkScoreClick()
    {
        // UIToggle.current is the toggle firing the event, so only the switch-on event acts.
        // m_SelectRankTypeId feeds GetRankingAwardInfoList.
        if (UIToggle.current.value)
        {
            ShowBaoXiang(true);
            AttributeData.GetIns.m_SelectRankTypeId = 1;
            iNumID = 1;
            //发送请求 1攻击力，2无尽
            GameLogic.WjAPlNum(1);
        }
    }
    ///无尽模式
    public void WjScoreClick()
    {
        if (UIToggle.current.value)
        {
            ShowBaoXiang(true);
            AttributeData.GetIns.m_SelectRankTypeId = 2;
            iNumID = 2;
            GameLogic.WjAPlNum(2);
        }
    }
    /// <summary>
    /// The reward chest and the inquire button are always shown or hidden together.
    /// </summary>
    public void ShowBaoXiang(bool isShow)
    {
        m_BaoXiang.SetActive(isShow);
        m_InquireBtn.SetActive(isShow);
    }
    public void CJScoreClick()
    {
        if(UIToggle.current.value)
        {
            // Board 3 hides the reward buttons and leaves m_SelectRankTypeId at its previous
            // value.
            ShowBaoXiang(false);
            iNumID = 3;
            GameLogic.WjAPlNum(3);
        }
    }
    /// <summary>
    /// Sharing needs an own entry; otherwise a board-specific warning is shown, and any other
    /// iNumID does nothing.
    /// </summary>
    public void upShare() {
        if (rankingTemp != null) {
            CPermanentUI.getPerInstance.upShareNum(ShareID.phb);
        } else if (iNumID == 1) {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300139"));
        } else if (iNumID == 2) {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300124"));
        } else if (iNumID == 3) {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300140"));
        }
    }
    public void Update() {
        // Loads the next page once the scroll offset passes a threshold. After page 1 the
        // threshold is 5*70=350, which adds rows from index 10; after page 2 it is 21*70=1470.
        if (sView.transform.childCount < m_TotalLoadItem) {
            
            if (sView.transform.localPosition.y >= GetItemCount(m_LoadCount) * 70) {
                AddOtherItem(m_LoadCount * 10);
            }
        }
    }
    void OnDisable() {
        CancelInvoke("upAuto2");
        CancelInvoke("upAutoStop");
    }

    /// <summary>
    /// Maps the page count to a row-count threshold. From page 5 on it returns 0, so any offset of
    /// 0 or more loads the next page at once.
    /// </summary>
    int GetItemCount(int count) {
        switch (count) {
            case 1:
                return 5;
            case 2:
                return 21;
            case 3:
                return 42;
            case 4:
                return 60;
            default:
                return 0; 
        }
       
    }

    public void ClickGetRewardInfo()
    {
        // Opens the general reward info layer; no rank check is made here.
        CPermanentUI.getPerInstance.newDynamicLayer("RewardInfoPanle", false, "BackUp", "RUNBACK");
    }

    public void ClickCurrAward()
    {
        // rankDatas is refilled by IsHasRank. The personal reward layer opens only when the own
        // rank is positive and qualifies. Board 3 without a rank shows nothing.
        rankDatas.Clear();
        if (rankingTemp != null && rankingTemp.rank > 0)
        {
            if (IsHasRank())
            {
                CPermanentUI.getPerInstance.newDynamicLayer("MyRewardInfoPanle", false, "BackUp", "RUNBACK");
            }
            else
            {
                CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300134"));
            }
        }
        else
        {
            if (iNumID == 2)
            {
                CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300133"));
            }
            else if (iNumID == 1)
            {
                CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300134"));
            }
        }
    }

    /// <summary>
    /// Each value of ExpeditionRankingAwardInfoList is one comma row whose columns are named by
    /// ExpeditionRankingAwardInfoTitleList. Only rows whose type matches m_SelectRankTypeId are
    /// kept. A row with fewer columns than titles, a duplicate title or a non-numeric field throws.
    /// </summary>
    public List<ExpeditionRankingAwardInfo> GetRankingAwardInfoList()
    {
        List<ExpeditionRankingAwardInfo> rankingList = new List<ExpeditionRankingAwardInfo>();
        string[] temp = null;
        Dictionary<string, string> rankingDatasDic = new Dictionary<string, string>();
        foreach (string str in GameData.ExpeditionRankingAwardInfoList.Values)
        {
            rankingDatasDic.Clear();

            for (int i = 0; i < GameData.ExpeditionRankingAwardInfoTitleList.Count; i++)
            {
                temp = str.Split(',');
                // A header row skips every column, so its dictionary stays empty and the check
                // below drops it.
                if (temp[0] == "id") continue;
                rankingDatasDic.Add(GameData.ExpeditionRankingAwardInfoTitleList[i], temp[i]);
            }

            if (rankingDatasDic.Count <= 0) continue;
            if (int.Parse(rankingDatasDic["type"]) == AttributeData.GetIns.m_SelectRankTypeId)
            {
                ExpeditionRankingAwardInfo data = new ExpeditionRankingAwardInfo();
                data.m_Id = int.Parse(rankingDatasDic["id"]);
                data.m_type = int.Parse(rankingDatasDic["type"]);
                data.m_ranking = int.Parse(rankingDatasDic["ranking"]);
                data.m_award = costClass.GetList(rankingDatasDic["award"]);
                rankingList.Add(data);
            }
        }
        rankingDatasDic.Clear();
        return rankingList;
    }

    /// <summary>
    /// True when the own rank is strictly below any table threshold. With thresholds 10 and 50,
    /// rank 49 qualifies but rank 50 does not. It needs rankingTemp to be non-null.
    /// </summary>
    public bool IsHasRank()
    {
        bool hasRank = false;
        rankDatas = GetRankingAwardInfoList();
        
        for (int i = 0; i < rankDatas.Count;i++)
        {
            if (rankingTemp.rank < rankDatas[i].m_ranking)
            {
                hasRank = true;
                break;
            }
        }
        return hasRank;
    }

    /// <summary>
    /// Downloads the row's icon URL and decodes the bytes into a new texture, which replaces the
    /// row's head icon once loading finishes.
    /// </summary>
    IEnumerator GetImage(CRankingAll_Ite ite)
    {
        var url = ite.m_icon; //文件路径
        WWW www = new WWW(url);
        yield return www; //等待www加载完成
        Texture2D tex = new Texture2D(www.texture.width, www.texture.height, TextureFormat.ARGB4444, false);
        tex.LoadImage(www.bytes); //把图片转化为纹理
        ite.m_HeadIcon.mainTexture = tex;
        www.Dispose();
    }
    void OnDestroy()
    {
        Instance = null;
    }
}
