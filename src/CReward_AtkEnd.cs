/*
 * Runs the victory reward panel shown after a battle: it fills score, currency and item labels,
 * reveals earned stars step by step, then opens a level-up or rating panel, and handles the map,
 * retry and next-level buttons. Start sets labels and picks a state in iEndID. Rewards are either
 * built at once or, when not yet ready, polled for in Update. Update then either starts a number
 * roll-up through CPermanentUI.newRunNum or calls upNumRunEnd directly. The public star methods
 * (upNumRunEnd's follow-ups upXingOne, upXingTwo, upActEndXing) use up the iNumXing slots that
 * newAddEqu fills, and upActEndXing ends the sequence by scheduling upActAtkRewEnd. When
 * iLevel_UseKey is 2 the stars become check marks and the star objects are not shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_file.game.dragon;

public class CReward_AtkEnd : MonoBehaviour
{
    public List<UISprite> spr_XingList = new List<UISprite>();
    public List<GameObject> obj_List = new List<GameObject>();
    public List<GameObject> objXing_List = new List<GameObject>();
    public List<GameObject> objXingTx_List = new List<GameObject>();
    public List<GameObject> objTs_List = new List<GameObject>();
    /// <summary>
    /// Three star slots, where -1 means empty. newAddEqu fills them as {0,1,2} when every condition
    /// is met, {0,-1,-1} for one condition, or {-1,1,2} for two. Each reveal step looks for a given
    /// value, shows the star at that index and resets the slot to -1, so each star is shown at most
    /// once.
    /// </summary>
    private int[] iNumXing = { -1, -1, -1 };
    public List<GameObject> objQQ_List = new List<GameObject>();
    public List<GameObject> obj_MapLevelData = new List<GameObject>();
    public List<UILabel> useLoc_List = new List<UILabel>();
    public Animator animActZd;
    public UISprite spr_Back;
    public UIScrollView view_Equ;
    public UILabel laber_AllName;
    public UILabel laber_Num_0;
    public UILabel laber_Num_1;
    public UILabel laber_Num_2;
    public UILabel laber_Num_4;
    public UILabel laber_Num_5;
    public UILabel laber_Num_6;
    public UILabel laber_UI_0;
    public UILabel laber_UI_1;
    public UILabel laber_UI_2;
    public UILabel laber_UI_3;
    private int iCountMax = 5;
    private int iExpCount;
    private int iExpMax;
    private int iExpAddCount;
    private int iCount;
    private int iLevel3S;
    /// <summary>
    /// Stays -1 unless an experience reward exists, in which case newAddEqu stores getRoleLevelUp()
    /// here. upActAtkRewEnd opens the level-up panel only when this is greater than the role's
    /// current level, so -1 never triggers it.
    /// </summary>
    private int bLevelUp = -1;
    /// <summary>
    /// Set when a retry or next-level move starts; every menu handler returns at once while it is
    /// true, which blocks double presses during the 0.1 s delay before upDeletThis.
    /// </summary>
    private bool bMapToMap;
    private GameObject obj_this;
    /// <summary>
    /// Roll-up progress and target for the total reward number. The target is taken from the last
    /// entry of rData_List, and Update compares the two to decide whether a roll-up is needed.
    /// </summary>
    private int iNumAllTempCount;
    private int iNumAllTempMax;
    public GameObject m_StarObj ;
    public UISprite m_28MapAtlas;
    public UISprite m_Game34Atlas;
    public GameObject m_EndTxtTip;
    public UISprite m_EndTxt1;
    public UISprite m_EndTxt2;
    public UISprite m_weixin;
    public UILabel m_labweixinTxt;
    public UISprite m_youke;
    public UILabel m_labYoukeTxt;
    private bool bStUm;
    /// <summary>
    /// Panel state. Start sets 1 when rewards were built at once, or 2 when Update must wait for
    /// bGoodOn. Update sets 3 once rewards arrive, then moves any of 1 to 3 to 5 after its one-time
    /// roll-up step, so that step runs once.
    /// </summary>
    private int iEndID;
    [SerializeField]
    private GameObject[] objToHide;

    public UILabel m_KillScore ;
    public UILabel m_hitsScore ;
    public UILabel m_gemScord;
    public UILabel m_roleScore;
    void Awake()
    {
        // Cached so it can be passed to newRunNum and used as the parent transform in upMapToType.
        obj_this = gameObject;
    }

    private void Start()
    {
        // Mode 2 swaps every star sprite for a check mark from m_28MapAtlas, hides the star group
        // and shows the end tip text. A perfect-challenge flag switches the two tip sprites.
        if (AttributeData.GetIns.iLevel_UseKey == 2)
        {
            for (int i = 0; i < spr_XingList.Count; ++i)
            {
                spr_XingList[i].atlas = m_28MapAtlas.atlas;
                spr_XingList[i].spriteName = "duigou1";
            }
            m_StarObj.SetActive(false);
            m_EndTxtTip.SetActive(true);
            if (AttributeData.GetIns.m_ChallengeLevelPerfectShowTxt)
            {
                m_EndTxt1.spriteName = "29";
                m_EndTxt2.spriteName = "mei1";
            }
        }

        // Clears share state left from an earlier panel, so share results are tracked for this
        // panel only.
        AttributeData.GetIns.m_IsClickRightShare = false;
        AttributeData.GetIns.m_IsRightShareSuccess = false;
        AttributeData.GetIns.m_IsLeftShareSuccess = false;
        AttributeData.GetIns.m_IsClickLeftShare = false;
        CPermanentUI.getPerInstance.upSound("atk_Victory");
        laber_UI_0.text = TextClientInfo.GetIns.GetText("300055");
        laber_UI_1.text = TextClientInfo.GetIns.GetText("300056");
        laber_UI_2.text = TextClientInfo.GetIns.GetText("300057");
        laber_UI_3.text = TextClientInfo.GetIns.GetText("300058");
        useLoc_List[0].text = TextClientInfo.GetIns.GetText("300101");
        // With bMapGoNext set, reward building is always deferred to Update (state 2) even if
        // rewards are present. Otherwise bGoodOn decides whether they are built now (state 1) or
        // polled for (state 2).
        if (CPermanentUI.getPerInstance.bMapGoNext)
        {
            iEndID = 2;
        }
        else
        {
            if (CPermanentUI.getPerInstance.bGoodOn)
            {
                // Index of the last reward entry, clamped to 0 for an empty list; for example, 3
                // entries give index 2. That entry's iNumCount becomes the roll-up target.
                int iCount = CPermanentUI.getPerInstance.rData_List.Count - 1;
                if (iCount < 0)
                {
                    iCount = 0;
                }
                iNumAllTempMax = CPermanentUI.getPerInstance.getRewardData(CoinType.Unknown, iCount).iNumCount;
                iNumAllTempCount = 0;
                laber_AllName.text = "0";
                newAddEqu();
                iEndID = 1;
            }
            else
            {
                iEndID = 2;
            }
        }

        // Delays the newbie guide check by 0.8 s so the panel is in place before the guide looks
        // at it.
        StartCoroutine(CheckNewbieGuide());
    }

    IEnumerator CheckNewbieGuide()
    {
        yield return new WaitForSeconds(0.8f);
        UI_NewbieGuide_Controller.getins.CheckGuide(-1);
    }
    private void Update()
    {
        // Polls every frame until the reward data flag turns on, then builds the same reward view
        // as Start and moves to state 3.
        if (iEndID == 2)
        {
            if (CPermanentUI.getPerInstance.bGoodOn)
            {
                int iCount = CPermanentUI.getPerInstance.rData_List.Count - 1;
                if (iCount < 0)
                {
                    iCount = 0;
                }
                iNumAllTempMax = CPermanentUI.getPerInstance.getRewardData(CoinType.Unknown, iCount).iNumCount;
                iNumAllTempCount = 0;
                laber_AllName.text = "0";
                newAddEqu();
                iEndID = 3;
            }
        }
        // One-time step: a positive target hides the static label and starts the roll-up, while a
        // target of 0 or less skips straight to the star reveal in upNumRunEnd.
        if (iEndID != 0 && iEndID < 4)
        {
            if (iNumAllTempCount < iNumAllTempMax)
            {
                laber_AllName.enabled = false;
                CPermanentUI.getPerInstance.newRunNum(iNumAllTempMax, obj_this);
            }
            else
            {
                upNumRunEnd();
            }
            iEndID = 5;
        }
    }

    private void upSSS(int iNum)
    {
        // Writes each stage_score text onto the child labels of the first stage_score.Count star
        // sprites and shows them; that count must not exceed spr_XingList.Count.
        GameLevel gameLevel = AttributeData.GetIns.getGameLevel();
        for (int i = 0; i < gameLevel.stage_score.Count; ++i )
        {
            foreach (Transform child in spr_XingList[i].transform)
            {
                UILabel labelChild = child.GetComponent<UILabel>();
                labelChild.text = gameLevel.stage_score[i];
            }
            spr_XingList[i].gameObject.SetActive(true);
        }
        // Flags from get3SNum_List: if every entry is 1 (or the list is empty) all sprites are
        // lit. Otherwise only entries 1 to 3 count and map to sprites 0 to 2, while entry 0 is
        // ignored. Example {1,1,0,1}: sprites 0 and 2 are lit and sprite 1 is not.
        List<int> list = CPermanentUI.getPerInstance.get3SNum_List(iNum);
        int iCount = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] == 1)
            {
                iCount++;
            }
        }
        if (iCount >= list.Count)
        {
            for (int i = 0; i < spr_XingList.Count; ++i)
            {
                SetXingListSprName(spr_XingList[i]);
                foreach (Transform child in spr_XingList[i].transform)
                {
                    UILabel labelChild = child.GetComponent<UILabel>();
                    labelChild.color = new Color(255, 176, 0);
                }
            }
        }
        else
        {
            for (int i = 0; i < list.Count; ++i)
            {
                switch (i)
                {
                    case 1:
                        if (list[i] == 1)
                        {
                            SetXingListSprName(spr_XingList[0]);
                            foreach (Transform child in spr_XingList[0].transform)
                            {
                                UILabel labelChild = child.GetComponent<UILabel>();
                                labelChild.color = new Color(255, 176, 0);
                            }
                        }
                        break;
                    case 2:
                        if (list[i] == 1)
                        {
                            SetXingListSprName(spr_XingList[1]);
                            foreach (Transform child in spr_XingList[1].transform)
                            {
                                UILabel labelChild = child.GetComponent<UILabel>();
                                labelChild.color = new Color(255, 176, 0);
                            }
                        }
                        break;
                    case 3:
                        if (list[i] == 1)
                        {
                            SetXingListSprName(spr_XingList[2]);
                            foreach (Transform child in spr_XingList[2].transform)
                            {
                                UILabel labelChild = child.GetComponent<UILabel>();
                                labelChild.color = new Color(255, 176, 0);
                            }
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Puts the "lit" look on one star: a check mark from m_Game34Atlas in mode 2, otherwise
    /// another sprite name in the sprite's current atlas.
    /// </summary>
    public void SetXingListSprName(UISprite item)
    {
        if (AttributeData.GetIns.iLevel_UseKey == 2)
        {
            item.spriteName = "duigou";
            item.atlas = m_Game34Atlas.atlas;
        }
        else
        {
            item.spriteName = "roiwwo (40)";
        }
    }

    public void upActEnd()
    {
        // Shows the battle scores and turns on the first four result objects; obj_List needs at
        // least four entries.
        m_KillScore.text=BattleDataClass.playerData.killMobScore.ToString();
        m_hitsScore.text=BattleDataClass.playerData.comboScore.ToString();
        m_gemScord.text = BattleDataClass.playerData.itemScore.ToString();
        for (int i = 0; i < 4; i++)
        {
            obj_List[i].SetActive(true);
        }

        // Role score is a flat bonus from pros_extend key 112401 plus (kill score + item score)
        // times the ratio at key 112402, floored; a missing key adds nothing. Example: bonus 50,
        // ratio 0.1, kill 300, item 200 gives 50 + 50 = 100.
        float roleScore = 0.0f;
        Dictionary<int, float> proDic = AttributeData.GetIns.useRoleData.pros_extend;
        if (proDic.ContainsKey(112401)) roleScore += proDic[112401];
        if (proDic.ContainsKey(112402)) roleScore += (BattleDataClass.playerData.killMobScore + BattleDataClass.playerData.itemScore) * proDic[112402];
        roleScore = Mathf.FloorToInt(roleScore);
        m_roleScore.text = roleScore.ToString();
    }

    /// <summary>
    /// First reveal step after the roll-up; it always shows tip 0.
    /// </summary>
    private void upNumRunEnd()
    {

        objTs_List[0].SetActive(true);
        // One-star case ({0,-1,-1}): shows star 0 outside mode 2 and empties the slot.
        if (iNumXing[0] == 0 && iNumXing[1] < 0)
        {
            if (AttributeData.GetIns.iLevel_UseKey != 2)
            {
                objXing_List[iNumXing[0]].SetActive(true);
            }
            iNumXing[0] = -1;
        }
        else
        {
            int iDataID = 0;
            // Otherwise it shows star 1 if a slot holds 1, which covers both the two-star and the
            // all-star cases. If no slot holds 1 (no stars earned), it shows obj_List from index 4
            // on but keeps index 7 hidden, so obj_List needs at least eight entries.
            for (int i = 0; i < iNumXing.Length; ++i)
            {
                if (iNumXing[i] == 1)
                {
                    if (AttributeData.GetIns.iLevel_UseKey != 2)
                    {
                        objXing_List[iNumXing[i]].SetActive(true);
                    }
                    iNumXing[i] = -1;
                    iDataID = 1;
                    break;
                }
            }
            if (iDataID == 0)
            {
                for (int i = 4; i < obj_List.Count; i++)
                {
                    obj_List[i].SetActive(true);
                }
                obj_List[7].SetActive(false);
            }
        }
        // Mode 2 has no star animation, so the sequence finishes here at once.
        if (AttributeData.GetIns.iLevel_UseKey == 2)
        {
            upActEndXing();
        }
    }

    public void upActEndXing()
    {
        // Final star step outside mode 2. If star 0 is lit it plays effect 0 and the "stopToAct_2"
        // trigger, otherwise effect 2. When every star object is active it also shows tip 1. It
        // then shows obj_List from index 4 on.
        if (AttributeData.GetIns.iLevel_UseKey != 2)
        {
            CPermanentUI.getPerInstance.upSound("atkEnd_Xing");

            if (objXing_List[0].activeSelf)
            {
                objXingTx_List[0].SetActive(true);
                animActZd.SetTrigger("stopToAct_2");
            }
            else
            {
                objXingTx_List[2].SetActive(true);
            }

            int iActCount = 0;
            for (int i = 0; i < objXing_List.Count; ++i)
            {
                if (objXing_List[i].activeSelf)
                {
                    iActCount++;
                }
            }
            if (iActCount >= objXing_List.Count)
            {
                if (!objTs_List[1].activeSelf)
                {
                    objTs_List[1].SetActive(true);
                }
            }
            for (int i = 4; i < obj_List.Count; i++)
            {
                obj_List[i].SetActive(true);
            }
        }
        else
        {
            if (objXing_List[0].activeSelf)
            {
                animActZd.SetTrigger("stopToAct_2");
            }

            for (int i = 4; i < obj_List.Count; i++)
            {
                obj_List[i].SetActive(true);
            }
        }
        // Fills the score labels, then schedules the level-up or rating panel 1.5 s later. Invoke
        // looks the method up by its string name, so renaming upActAtkRewEnd silently stops the
        // call.
        upActEnd();
        Invoke("upActAtkRewEnd", 1.5f);
    }

    private void upActAtkRewEnd()
    {
        // A level-up takes priority; the rating panel is shown only when there is no level-up and
        // iLevel3S is nonzero. The level-up panel is placed at z = -144 with depth 106000 so it
        // draws above this panel.
        if (bLevelUp > AttributeData.GetIns.useRoleData.iLevel)
        {
            GameObject obj_Level = CPermanentUI.getPerInstance.getRes_Obj("Panel_RoleLevel", gameObject.transform);
            CRoleMapLevelUp roleMap = obj_Level.GetComponent<CRoleMapLevelUp>();
            roleMap.upChild(bLevelUp);
            obj_Level.transform.localPosition = new Vector3(0, 0, -0x90);
            UIPanel panel = obj_Level.GetComponent<UIPanel>();
            panel.depth = 106000;
           
        }
        else
        {
            if (iLevel3S != 0)
            {
                new3SLayer();
            }
        }
    }

    /// <summary>
    /// Reveal step that plays "stopToAct_0" and uses up the slot holding 2, showing star 2 and
    /// effect 1 outside mode 2.
    /// </summary>
    public void upXingOne()
    {
        animActZd.SetTrigger("stopToAct_0");
        if (AttributeData.GetIns.iLevel_UseKey != 2)
        {
            CPermanentUI.getPerInstance.upSound("atkEnd_Xing");
        }
        for (int i = 0; i < iNumXing.Length; ++i)
        {
            if (iNumXing[i] == 2)
            {
                if (AttributeData.GetIns.iLevel_UseKey != 2)
                {
                    objXingTx_List[1].SetActive(true);
                    objXing_List[iNumXing[i]].SetActive(true);
                }
                iNumXing[i] = -1;
                break;
            }
        }
    }

    /// <summary>
    /// Reveal step that plays "stopToAct_1" and uses up the slot holding 0, showing star 0 and
    /// effect 2. If no slot holds 0, it finishes the sequence through upActEndXing, except in mode
    /// 2.
    /// </summary>
    public void upXingTwo()
    {
        animActZd.SetTrigger("stopToAct_1");
        if (AttributeData.GetIns.iLevel_UseKey != 2)
        {
            CPermanentUI.getPerInstance.upSound("atkEnd_Xing");
        }
        bool isActAllXing = false;
        for (int i = 0; i < iNumXing.Length; ++i)
        {
            if (iNumXing[i] == 0)
            {
                if (AttributeData.GetIns.iLevel_UseKey != 2)
                {
                    objXing_List[iNumXing[i]].SetActive(true);
                    objXingTx_List[2].SetActive(true);
                }
                iNumXing[i] = -1;
                isActAllXing = true;
                break;
            }
        }
        if (!isActAllXing)
        {
            if (AttributeData.GetIns.iLevel_UseKey != 2)
            {
                upActEndXing();
            }
        }
    }

    /// <summary>
    /// Empty; the menu handlers cancel any pending Invoke of it by name.
    /// </summary>
    private void upCountExp()
    {
    }

    /// <summary>
    /// Builds the reward view. It sets the gold, expedition coin and experience labels (a missing
    /// reward shows "0" for the coins), reads the rating count and star type from the last reward
    /// entry, lights stars through upSSS, lays out the item cells and computes the iNumXing slots.
    /// </summary>
    private void newAddEqu()
    {
        CReward_Data rData = CPermanentUI.getPerInstance.getRewardData(CoinType.Gold);
        if (rData != null)
        {
            laber_Num_4.text = rData.iNumCount.ToString();
        }
        else
        {
            laber_Num_4.text = "0";
        }
        rData = CPermanentUI.getPerInstance.getRewardData(CoinType.ExpedetionCoin);
        if (rData != null)
        {
            laber_Num_5.text = rData.iNumCount.ToString();
        }
        else
        {
            laber_Num_5.text = "0";
        }
       
        // The fight score and the two zero labels are written only when not going straight to the
        // next map.
        if (!CPermanentUI.getPerInstance.bMapGoNext) 
        {
            laber_Num_0.text = BattleDataClass.playerData.fightScore.ToString();
            laber_Num_1.text = "0";
            laber_Num_2.text = "0";
            
        }

        rData = CPermanentUI.getPerInstance.getRewardData(CoinType.Experience);
        if (rData != null)
        {

            // Only an experience reward sets bLevelUp; without one it stays -1 and no level-up
            // panel opens.
            bLevelUp = CPermanentUI.getPerInstance.getRoleLevelUp();
            laber_Num_6.text = rData.iNumCount.ToString();
        }
        int iCount = CPermanentUI.getPerInstance.rData_List.Count - 1;
        if (iCount < 0)
        {
            iCount = 0;
        }
        iLevel3S = CPermanentUI.getPerInstance.getRewardData(CoinType.Unknown, iCount).i3SCount;
        int iNum = CPermanentUI.getPerInstance.getRewardData(CoinType.Unknown, iCount).iNumType;
        if (AttributeData.GetIns.iLevel_UseKey == 2)
        {
            m_StarObj.SetActive(false);
        }
        upSSS(iNum);
        List<CReward_Data> sList = CPermanentUI.getPerInstance.getRewardSSSList();

        List<CReward_Data> rData_EquList = CPermanentUI.getPerInstance.getRewardListData(ItemType.Pet);
        Debuger.Log("装备数量：" + rData_EquList.Count);
        for (int i = 0; i < rData_EquList.Count; i++ )
        {
            // Each item cell is placed in a row starting at x = -186, one widget width apart. For
            // example, with width 100 the third cell (i = 2) sits at x = 14.
            GameObject itemGo = CPermanentUI.getPerInstance.getRes_Obj("ContainerIte", view_Equ.transform);
            UIWidget widg = itemGo.GetComponent<UIWidget>();
            itemGo.transform.localPosition = new Vector3(-0xBA + i * widg.width, -4, 0);
            foreach (Transform child in itemGo.transform)
            {
                // The cell's CContainerData gets the item id; when that id is 0 it falls back to
                // the numeric item type. This runs once per child, with the same values each time.
                CContainerData childData = itemGo.GetComponent<CContainerData>();
                childData.sBagId = rData_EquList[i].lData_ID.ToString();
                if (rData_EquList[i].lData_ID == 0)
                {
                    int iID = (int)rData_EquList[i].iType;
                    childData.sID = iID.ToString();
                }

                // Children are matched by their exact object name, so renaming a child in the
                // ContainerIte prefab leaves that part of the cell unfilled.
                if (child.name == "Sprite_Back")
                {
                    UISprite sprBack = child.GetComponent<UISprite>();
                    sprBack.atlas = CPermanentUI.getPerInstance.getAtlas(rData_EquList[i].sIconBack);
                    sprBack.spriteName = rData_EquList[i].sIconBack;
                }
                else if (child.name == "Sprite")
                {
                    UISprite sprChild = child.GetComponent<UISprite>();
                    string sIcon = CPermanentUI.getPerInstance.getSprName(rData_EquList[i].sIcon);
                    sprChild.atlas = CPermanentUI.getPerInstance.getAtlas(sIcon);
                    sprChild.spriteName = sIcon;
                }
                else if (child.name == "Label_Name")
                {
                    UILabel labelChild = child.GetComponent<UILabel>();
                    labelChild.text = rData_EquList[i].sNum;

                }
                else if (child.name == "Label_Num")
                {
                    UILabel labelChild = child.GetComponent<UILabel>();
                    labelChild.text = rData_EquList[i].iNumCount.ToString();
                }
                else if (child.name == "Sprite_Pet")
                {
                    child.gameObject.SetActive(false);
                }

            }
        }
        int iCount1 = CPermanentUI.getPerInstance.rData_List.Count - 1;
        if (iCount1 < 0)
        {
            iCount1 = 0;
        }
        int iNum1 = CPermanentUI.getPerInstance.getRewardData(CoinType.Unknown, iCount1).iNumType;
        Debuger.Log("3ddddd:" + iNum1);
        List<int> list1 = CPermanentUI.getPerInstance.get3SNum_List(iNum1);
        int iCount2 = 0;
        for (int i = 0; i < list1.Count; ++i)
        {
            if (list1[i] == 1)
            {
                iCount2++;
            }
        }
        // If every flag is 1, the slots become {0,1,2}. The loop runs to objXing_List.Count, so
        // that list must not have more than three entries.
        if (iCount2 >= list1.Count)
        {
            for (int i = 0; i < objXing_List.Count; ++i)
            {
                iNumXing[i] = i;
            }
        }
        else
        {
            // Otherwise it counts the flags at entries 1 to 3 that are 1. A count of 1 fills slot
            // 0 and a count of 2 fills slots 1 and 2, while 0 or 3 leave every slot at -1. Example
            // {0,1,0,1} gives a count of 2, so the slots become {-1,1,2}.
            int iDataCount = 0;
            for (int i = 0; i < list1.Count; ++i)
            {
                switch (i)
                {
                    case 1:
                        if (list1[i] == 1)
                        {
                            iDataCount++;
                        }
                        break;
                    case 2:
                        if (list1[i] == 1)
                        {
                            iDataCount++;
                        }
                        break;
                    case 3:
                        if (list1[i] == 1)
                        {
                            iDataCount++;
                        }
                        break;
                }
            }
            switch (iDataCount)
            {
                case 1:
                    iNumXing[0] = 0;
                    break;
                case 2:
                    iNumXing[1] = 1;
                    iNumXing[2] = 2;
                    break;
            }
        }
        Debuger.Log("3S:" + iLevel3S);
        // When going straight to the next map, the rating panel opens at once, whatever iLevel3S
        // holds.
        if (CPermanentUI.getPerInstance.bMapGoNext)
        {
            new3SLayer();
        }
    }
    private void SetWeixinShowUI()
    {
        if (AttributeData.GetIns.weixin_vip != 0)
        {
            // Takes the third ';'-separated entry of the config value and the second '|'-separated
            // field of it, times 100, as the percentage in the text. For example, a field of 0.15
            // shows 15. Fewer entries or fields throw.
            string weixin = GameData.baseConfig["qip_gold_extend"];
            string[] wxarr = weixin.Split(';');
            string[] weixinarr = wxarr[2].Split('|');
            float num = float.Parse(weixinarr[1]) * 100;
            m_labweixinTxt.text = string.Format(TextClientInfo.GetIns.GetText("100050"), num);
            m_weixin.gameObject.SetActive(true);
        }
    }

    private void new3SLayer()
    {
        // Depth 20600 places the rating panel above this panel but below the level-up panel.
        GameObject obj_Rank = CPermanentUI.getPerInstance.getRes_Obj("Panel_SSS", gameObject.transform);
        UIPanel panel = obj_Rank.GetComponent<UIPanel>();
        panel.depth = 20600;
    }

    /// <summary>
    /// Opens the rating panel only when the battle earned a rating count.
    /// </summary>
    public void new3S()
    {
        if (iLevel3S != 0)
        {
            new3SLayer();
        }
    }

    public void upMenu_0()
    {
        if (bMapToMap)
        {
            return;
        }
        // Goes back to the map. If a return chapter was stored, it becomes the current chapter and
        // the stored value is reset to 0 so it is used once.
        if (CPermanentUI.getPerInstance.bGoodOn)
        {
            CancelInvoke("upCountExp");
            upBbackMap();

            if (AttributeData.GetIns.m_BackMapChapId != 0)
            {
                CPermanentUI.getPerInstance.iGameChapterID = AttributeData.GetIns.m_BackMapChapId;
                AttributeData.GetIns.m_BackMapChapId = 0;
            }
        }
        else
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300034"),
                    WarningLayerID.Determine, null, null, null);
        }
    }

    void upBbackMap()
    {
        // Removes the map overlay panel if it exists and marks the map battle as running before
        // closing the panels through upPanelAllBack(1). In mode 2 it replays the clicked level
        // item's perfect animation.
        CPermanentUI.getPerInstance.upMapToUI();
        GameObject mapToUI = GameObject.FindGameObjectWithTag("MapToUIPanel");
        if (mapToUI)
        {
            CPermanentUI.getPerInstance.bMapAtkRun = true;
            GameObject[] allMenu = GameObject.FindGameObjectsWithTag("MapMenu");
            Destroy(mapToUI);
        }
        CPermanentUI.getPerInstance.upPanelAllBack(1);
        if (AttributeData.GetIns.iLevel_UseKey == 2 && AttributeData.GetIns.m_ClickLevelItem != null)
        {
            AttributeData.GetIns.m_ClickLevelItem.SetPerfectAnimator();
        }
    }

    public void upMenu_1()
    {
        if (bMapToMap)
        {
            return;
        }
        if (CPermanentUI.getPerInstance.bGoodOn)
        {
            GameLevel gl = AttributeData.GetIns.getGameLevel();
            // Retry costs cost[1] stamina, which is kept in iRoleTyhTempCount before data is
            // cleared. Without enough stamina it only shows a warning and nothing changes.
            if (AttributeData.GetIns.useRoleData.iUse_Physical >= gl.cost[1])
            {
                CPermanentUI.getPerInstance.iRoleTyhTempCount = gl.cost[1];
                CancelInvoke("upCountExp");
                Debuger.Log("地图上再次挑战：" + AttributeData.GetIns.sLevel_UseKey);
                bMapToMap = true;
                CPermanentUI.getPerInstance.bMapAtkRun = true;
                CPermanentUI.getPerInstance.deletAllData();
                CPermanentUI.getPerInstance.newDynamicLayer("Panel_LevelBack", false, "BackUp", "RUNBACK");
                if (CLevel_menu_C.Instanse != null)
                {
                    StageInfo sInfo = CPermanentUI.getPerInstance.getMapSeLevel();
                    // When the level has no attempts left, it opens the reward panel and returns
                    // without scheduling upDeletThis, so bMapToMap stays true and this panel stays
                    // locked.
                    if (sInfo.times <= 0)
                    {
                        CPermanentUI.getPerInstance.newDynamicLayer("Panel_Reward", false, "BackUp", null);
                        return;
                    }
                    CPermanentUI.getPerInstance.newDynamicLayer("Panel_Formation", false, "BackUp", "RUNBACK");
                    CLevel_menu_C.Instanse.m_Jy_Button.gameObject.SetActive(false);
                }
                // The 0.1 s delay lets the newly opened layers appear before the map overlay is
                // destroyed and the reward panel is created.
                Invoke("upDeletThis", 0.1f);
            }
            else
            {
                CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300020"), WarningLayerID.Determine, null, null, null);
            }
        }
        else
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300034"),
                    WarningLayerID.Determine, null, null, null);
        }
    }

    public void upMenu_2()
    {
        if (bMapToMap)
        {
            return;
        }
        if (CPermanentUI.getPerInstance.bGoodOn)
        {
            // When a next level exists and there is enough stamina, it uses the overlay route (as
            // retry does) if more than one map or ranking entry exists, and otherwise starts the
            // level at once through Game_Level_Atk.
            bool isUpNext = AttributeData.GetIns.upNext_Level();
            if (isUpNext)
            {
                GameLevel gl = AttributeData.GetIns.getGameLevel();
                if (AttributeData.GetIns.useRoleData.iUse_Physical >= gl.cost[1])
                {
                    CPermanentUI.getPerInstance.iRoleTyhTempCount = gl.cost[1];
                    CancelInvoke("upCountExp");
                    Debuger.Log("地图上下一关：" + AttributeData.GetIns.sLevel_UseKey);

                    if (AttributeData.GetIns.mapDragon_UI_List.Count > 1 || CPermanentUI.getPerInstance.rankingWorld_List.Count > 1)
                    {
                        bMapToMap = true;
                        CPermanentUI.getPerInstance.bMapAtkRun = true;
                        CPermanentUI.getPerInstance.newDynamicLayer("Panel_LevelBack", false, "BackUp", "RUNBACK");
                        Invoke("upDeletThis", 0.1f);
                    }
                    else
                    {
                        GameLogic.Game_Level_Atk();
                    }
                }
                else
                {
                    CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300020"), WarningLayerID.Determine, null, null, null);
                }
            }
            else
            {
                // No next level: types 0, 1 and 2 show fixed warning texts (1 includes the map
                // section number). Any other value is used as a chapter id, and the first of that
                // chapter's conditions is shown if it has any.
                int iType = AttributeData.GetIns.upNext_Type();
                GameChapter gChap = null;
                List<string> useStr = new List<string>();
                switch (iType)
                {
                    case 0:
                        CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300117"),
                            WarningLayerID.Determine, null, null, null);
                        break;
                    case 1:
                        string sChapId = AttributeData.GetIns.getGameLevel_ID();
                        int iMapSection = AttributeData.GetIns.getGameMapLevelIs(sChapId);
                        CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("300118"), iMapSection),
                            WarningLayerID.Determine, null, null, null);
                        break;
                    case 2:
                        CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300119"),
                            WarningLayerID.Determine, null, null, null);
                        break;
                    default:
                        gChap = AttributeData.GetIns.getChapterPos_NameChapter(iType.ToString());
                        if (gChap.comdition.Count > 0)
                        {
                            useStr.AddRange(gChap.comdition);
                        }
                        if (useStr.Count > 0)
                        {
                            CPermanentUI.getPerInstance.newWarningLayer(useStr[0],
                                WarningLayerID.GameLevelSm, null, null, null);
                        }
                        break;
                }

            }
        }
        else
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300034"),
                    WarningLayerID.Determine, null, null, null);
        }
    }

    public void upMapToType()
    {
        CPermanentUI.getPerInstance.getRes_Obj("Panel_MapAtkTps_End", obj_this.transform);
    }
    // 用于完成分享后，会原来的状态
    public void upShareAtkEnd()
    {
        // Subscribes first so that ShowObjForShare runs when the share image is done; it then
        // unsubscribes itself, so each share call adds one handler that is later removed.
        CPermanentUI.getPerInstance.OnShareImgShoreOverHandler += new GameLogic.GameLogicDelegateNoPam(ShowObjForShare);
        for (int i = 0; i < objToHide.Length; i++)
        {
            objToHide[i].SetActive(false);
        }
        CPermanentUI.getPerInstance.upShareNum(ShareID.atkEnd);
    }

    public void ShowObjForShare()
    {
        for (int i = 0; i < objToHide.Length; i++)
        {
            objToHide[i].SetActive(true);
        }
        // Removing a new delegate instance works because delegate equality compares target and
        // method, not instance.
        CPermanentUI.getPerInstance.OnShareImgShoreOverHandler -= new GameLogic.GameLogicDelegateNoPam(ShowObjForShare);
    }

    private void upDeletThis()
    {
        // Runs by name through Invoke after the retry or next-level move. It removes the map
        // overlay and always opens the reward panel.
        GameObject mapToUI = GameObject.FindGameObjectWithTag("MapToUIPanel");
        if (mapToUI)
        {
            Destroy(mapToUI);
        }
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_Reward", false, "BackUp", null);
    }
    private void SetYoukeShowUI()
    {
        // Same config parsing as SetWeixinShowUI but uses the fourth ';'-separated entry, and runs
        // only when the platform string is "5".
        if (GameData.platform == "5")
        {
            string weixin = GameData.baseConfig["qip_gold_extend"];
            string[] wxarr = weixin.Split(';');
            string[] weixinarr = wxarr[3].Split('|');
            float num = float.Parse(weixinarr[1]) * 100;
            m_labYoukeTxt.text = string.Format(TextClientInfo.GetIns.GetText("300150"), num);
            m_youke.gameObject.SetActive(true);
        }
    }
}
