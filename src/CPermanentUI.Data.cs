using System.Collections.Generic;
using proto_file.game.dragon;
using UnityEngine;

/// <summary>
/// CPermanentUI: prompts, sharing, battle rewards, friends and the main screen's refreshes.
/// </summary>
public partial class CPermanentUI
{
    #region 提示红点
    public void setPromptType(Prompt_ID id)
    {
        if (!prompt_List.Contains(id))
            prompt_List.Add(id);
    }

    public bool CheckPromt(Prompt_ID id)
    {
        return prompt_List.Contains(id);
    }

    public void deletPromt(Prompt_ID id)
    {
        prompt_List.Remove(id);
    }
    #endregion

    #region 分享
    /// <summary>
    /// Takes the screen for sharing, opens the share view over it and asks the platform which share
    /// clients are installed; MessageManager.ClientNotInstall then calls continueShare with uNum.
    /// </summary>
    public void upShareNum(ShareID id)
    {
        uNum = (int)id;
        shareTexture = getGameUI_Texture2D(new Rect(0, 0, Screen.width, Screen.height));
        CShareLayer share = getRes_Obj("Panel_Share", Ngui_uiLayer.transform).GetComponent<CShareLayer>(); // above the layers: its upDelet destroys it
        share.iTypeID = uNum;
        share.upImgData();
        SDKInstance.Instance.CallFunction_CheckPlatformInstalled(GameData.platform);
    }

    /// <summary>
    /// Writes the shot taken by upShareNum and hands it to the platform share.
    /// </summary>
    public void continueShare(int iNum)
    {
        string filename = sGetPathIcon() + "ShareImg.jpg";
        System.IO.File.WriteAllBytes(filename, ((Texture2D)shareTexture).EncodeToJPG());
        SDKInstance.Instance.CallFunction_SharePhoto(filename + "&" + GameData.platform + "&" + iNum);
        if (OnShareImgShoreOverHandler != null)
            OnShareImgShoreOverHandler();
    }
    #endregion

    #region 关卡与奖励
    /// <summary>
    /// The record of a stage (the current stage when sMapID is null); a stage never played gives
    /// an empty record.
    /// </summary>
    public StageInfo getMapSeLevel(string sMapID = null)
    {
        if (sMapID == null)
            sMapID = AttributeData.GetIns.sLevel_UseKey;
        int id = int.Parse(sMapID);
        for (int i = 0; i < AttributeData.GetIns.sInfoGameLevel_List.Count; i++)
        {
            if (AttributeData.GetIns.sInfoGameLevel_List[i].copyid == id)
                return AttributeData.GetIns.sInfoGameLevel_List[i];
        }
        StageInfo si = new StageInfo();
        si.copyid = id;
        return si;
    }

    /// <summary>
    /// A grade's bits, lowest first: bit 0 is the clear, bits 1 to 3 the three stars. 15 gives
    /// [1,1,1,1].
    /// </summary>
    public List<int> get3SNum_List(int iGrade)
    {
        List<int> list = new List<int>();
        for (int i = 0; i < 4; i++)
            list.Add((iGrade >> i) & 1);
        return list;
    }

    /// <summary>
    /// The award index a gift value names: the position of its lowest set bit.
    /// </summary>
    public int get3SNum(int iGift)
    {
        for (int i = 0; i < 32; i++)
        {
            if (((iGift >> i) & 1) == 1)
                return i;
        }
        return 0;
    }

    /// <summary>
    /// The reward of the coin type in group iIndex of rData_List (every group when iIndex is -1),
    /// or null when there is none.
    /// </summary>
    public CReward_Data getRewardData(CoinType type, int iIndex = -1)
    {
        for (int i = 0; i < rData_List.Count; i++)
        {
            if (iIndex != -1 && i != iIndex)
                continue;
            for (int j = 0; j < rData_List[i].Count; j++)
            {
                if (rData_List[i][j].iType == type)
                    return rData_List[i][j];
            }
        }
        return null;
    }

    public List<CReward_Data> getRewardListData(ItemType type, int iIndex = -1)
    {
        List<CReward_Data> list = new List<CReward_Data>();
        for (int i = 0; i < rData_List.Count; i++)
        {
            if (iIndex != -1 && i != iIndex)
                continue;
            for (int j = 0; j < rData_List[i].Count; j++)
            {
                if (rData_List[i][j].iTemType == type)
                    list.Add(rData_List[i][j]);
            }
        }
        return list;
    }

    /// <summary>
    /// Rewards that came with a star rating.
    /// </summary>
    public List<CReward_Data> getRewardSSSList()
    {
        List<CReward_Data> list = new List<CReward_Data>();
        for (int i = 0; i < rData_List.Count; i++)
        {
            for (int j = 0; j < rData_List[i].Count; j++)
            {
                if (rData_List[i][j].i3SCount > 0)
                    list.Add(rData_List[i][j]);
            }
        }
        return list;
    }

    /// <summary>
    /// Can a sweep of iCount runs costing iPhy stamina go ahead: 1 not enough stamina, 0 not
    /// enough sweep tickets (iReawrdNumTemp = the tickets held), 2 yes (iReawrdNumTemp = iCount).
    /// </summary>
    public int gReawrdNum(int iCount, int iPhy)
    {
        if (GameData.me.Coins[CoinType.Vitality].Count < iPhy)
            return 1;
        if (iRewardCount < iCount)
        {
            iReawrdNumTemp = iRewardCount;
            return 0;
        }
        iReawrdNumTemp = iCount;
        return 2;
    }

    /// <summary>
    /// The level the role's experience reaches: exp_List holds the cumulative exp that ends each level
    /// (RoleUpgradeDataList), up to role_max_level.
    /// </summary>
    public int getRoleLevelUp()
    {
        RoleData role = AttributeData.GetIns.useRoleData;
        int level = role.iLevel, max = int.Parse(BaseConfig.GetIns.role_max_level);
        while (level < max && level <= role.exp_List.Count && role.iRole_Exp >= role.exp_List[level - 1]) level++;
        return level;
    }

    /// <summary>
    /// Level part of a role upgrade key, e.g. 7 gives "007".
    /// </summary>
    public string getrolelevelstr(int level)
    {
        return level.ToString("D3");
    }

    public EquipmentDataClass getEquip(EquipBaseInfo_tx equip)
    {
        EquipmentDataClass data = new EquipmentDataClass(equip.equip_id);
        data.SetEquipValue(equip.level, equip.stage, equip.star);
        data.Unlock = equip.is_open == 1;
        data.BagId = equip.unique_id;
        return data;
    }

    /// <summary>
    /// Sets the number the counting labels under obj run up to.
    /// </summary>
    public void newRunNum(int iNum, GameObject obj)
    {
        foreach (CLaberNum_Run run in obj.GetComponentsInChildren<CLaberNum_Run>())
            run.iEndNum = iNum;
    }

    public void upNumRun(int iTagNestID)
    {
        upSound("num_run");
    }

    /// <summary>
    /// Clears the battle state before the next battle: rewards and the stage's run flags.
    /// </summary>
    public void deletAllData()
    {
        rData_List.Clear();
        bMapAtkRun = false;
        bMapGoNext = false;
        bGoodOn = false;
        bRunNext = false;
    }

    public void newGameMapAtk_End()
    {
        deletAllData();
    }

    /// <summary>
    /// Back from a battle result to the chapter map, opened at the chapter of the level played.
    /// The result screen is already in the main scene, whose settlement has been sent.
    /// </summary>
    public void upMapToUI()
    {
        bMapAtkRun = true;
        newDynamicLayer("Panel_LevelBack", false, "BackUp", "RUNBACK");
    }

    /// <summary>
    /// Sends the battle request for the chosen stage.
    /// </summary>
    public void upMainMoveAtk()
    {
        GameLogic.Game_Level_Atk();
    }
    #endregion

    #region 好友与排行
    public void upFriendsList(List<FriendsInfo> list)
    {
        rankingWorld_List.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            CFriends_HttpData data = new CFriends_HttpData();
            foreach (System.Reflection.PropertyInfo p in typeof(FriendsInfo).GetProperties())
            {
                if (p.CanWrite)
                    p.SetValue(data, p.GetValue(list[i]));
            }
            rankingWorld_List.Add(data);
        }
    }

    public int iGetFriendsID(long uid)
    {
        return rankingWorld_List.FindIndex(f => f.uid == uid);
    }

    public int iGetPhbID(long uid)
    {
        return rankingAllData_List.FindIndex(r => r.uid == uid);
    }

    /// <summary>
    /// How many times the friend has already helped; 0 when not a friend.
    /// </summary>
    public int bFriendsOutAtk(long uid)
    {
        int i = iGetFriendsID(uid);
        return i < 0 ? 0 : rankingWorld_List[i].use_times;
    }

    /// <summary>
    /// The friend who helps in this battle has helped once more.
    /// </summary>
    public void setFriendsAtkOut()
    {
        int i = iGetFriendsID(lFriendsUUID_Temp);
        if (i >= 0)
            rankingWorld_List[i].use_times++;
    }

    public void upFriendsOutSj(FriendDragonResponse data)
    {
        int i = iGetFriendsID(data.friend_uid);
        if (i >= 0)
            rankingWorld_List[i].bKeySjUse = true;
    }

    /// <summary>
    /// Stamina has been sent to the friend (the row's is_send).
    /// </summary>
    public void upFriendsSend(long uid)
    {
        int i = iGetFriendsID(uid);
        if (i >= 0)
            rankingWorld_List[i].is_send = 1;
    }

    /// <summary>
    /// The player's own accept state, from the toggle on the own row (is_accept).
    /// </summary>
    public void upUseFormation(int status)
    {
        int i = iGetFriendsID(AttributeData.GetIns.iUIID);
        if (i >= 0)
            rankingWorld_List[i].is_accept = status;
    }

    /// <summary>
    /// Ranks the friends (iAtkNextCount, from 1): by best endless score (0) or by fighting
    /// capacity (1).
    /// </summary>
    public void upFriendsNumUp(int iType)
    {
        if (iType == 0)
            rankingWorld_List.Sort((a, b) => b.highest_score.CompareTo(a.highest_score));
        else
            rankingWorld_List.Sort((a, b) => b.fighting_capacity.CompareTo(a.fighting_capacity));
        for (int i = 0; i < rankingWorld_List.Count; i++)
            rankingWorld_List[i].iAtkNextCount = i + 1;
    }

    /// <summary>
    /// The player's own fighting capacity in the friend list.
    /// </summary>
    public void upFriendsUse(int iAtk, int iType)
    {
        int i = iGetFriendsID(AttributeData.GetIns.iUIID);
        if (i >= 0)
            rankingWorld_List[i].fighting_capacity = iAtk;
    }
    #endregion

    #region 主界面刷新
    /// <summary>
    /// Mirrors the current number of open layers (AttributeData.loadData calls it before any role is chosen).
    /// </summary>
    public void upRoleOne()
    {
        iUILayerNumCount = layer_List.Count;
    }

    public void upMainUIMoney()
    {
        if (mainWorld)
            mainWorld.upRoleData();
    }

    public void upMainLevelLayerUp()
    {
        int level = getRoleLevelUp();
        if (level > AttributeData.GetIns.useRoleData.iLevel)   // the level-up layer, back to the main interface
        {
            GameObject obj = newDynamicLayer("Panel_RoleLevel");
            CRoleMapLevelUp roleMap = obj.GetComponent<CRoleMapLevelUp>();
            roleMap.bKeyOn = true;
            roleMap.upChild(level);
        }
        if (mainWorld)
            mainWorld.upRoleData();
    }

    public void upMainUIAll()
    {
        if (mainWorld)
        {
            mainWorld.upRoleData();
            mainWorld.upRoleAllAtk();
        }
    }

    public void upMainCameraObj(bool bOn)
    {
        if (Camera.main)
            Camera.main.enabled = bOn;
    }

    public void upMainUseKey(bool bOn)
    {
        Ngui_uiLayer.SetActive(bOn);
    }

    /// <summary>
    /// After login: opens the main menu once the main scene is current.
    /// </summary>
    public void upSocketNewMainLayer()
    {
        if (SceneName == useSceneName.Maininterface && mainWorld)
            newDynamicLayer("MainMenuPanelUI", true);
    }

    /// <summary>
    /// The main scene is about to show: the main menu is its first layer. From now on the scene's
    /// CPanelFirst reports a battle's result (CTool.bSenOf) and a new login keeps the scene.
    /// </summary>
    public void newSenBSenOf()
    {
        CTool.bSenOf = true;
        newDynamicLayer("MainMenuPanelUI", true);
    }

    public void upNewData()
    {
        deletAllData();
        prompt_List.Clear();
    }

    /// <summary>
    /// Counts the sweep tickets (item 110001) held.
    /// </summary>
    public void newEqu_SwNum()
    {
        BagItemBase b = GameData.me.Bag[110001];
        iRewardCount = b != null ? b.Count : 0;
    }

    /// <summary>
    /// A stamina point is recovering: iSevTime (seconds to the next point) counts down, and when
    /// it is due the times (12901) and the stamina (61) are asked for again.
    /// </summary>
    public void newUpTime()
    {
        bActRunTime = false;
        CancelInvoke("upHpRecoverTime");
        InvokeRepeating("upHpRecoverTime", 1f, 1f);
    }

    void upHpRecoverTime()
    {
        if (AttributeData.GetIns.iSevTime > 0)
            AttributeData.GetIns.iSevTime--;
        if (AttributeData.GetIns.iSevTime > 0)
            return;
        CancelInvoke("upHpRecoverTime");
        GameLogic.RefreshAllTime();
        GameLogic.GetMoneyById((int)CoinType.Vitality);
    }

    public void upStopUpActTimeStop()
    {
        bActRunTime = false;
    }

    public void upActHouDon()
    {
        bActRunTime = true;
        newDynamicLayer("Panel_Activities", true);
    }

    public void newStartHid()
    {
        upPanelAllBack(0);
    }
    #endregion
}
