/*
 * Runs the client's login, registration, stage battle, settlement, sweep and ranking requests.
 * Each public entry point builds a request, serializes it and sends it through MessageManager with
 * a private callback. That callback deserializes the reply and writes the results into shared
 * singletons such as AttributeData, CPermanentUI and GameData. Static fields carry state from a
 * send to its callback, so call order matters: sLevel_UseKey must hold a numeric stage id before
 * Game_Level_Atk or Game_SweepEnd, and loginSuccess must store GameData.loginData before the reply
 * to Game_Register arrives. A battle reply either loads the battle scene or, when bMapGoNext is
 * set, goes straight on to the settlement request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto_file.game.dragon;

public static partial class GameLogic
{

    #region protocol use enum

    /// <summary>
    /// Game_Login passes the literal 0 or 1 rather than these constants; the values match
    /// ACTION_LOGIN and ACTION_RELOGIN.
    /// </summary>
    public const int ACTION_LOGIN = 0; //正常登陆
    public const int ACTION_RELOGIN = 1;
    public const int ACTION_REGISTER = 2; //修改昵称

    #endregion



    /// <summary>
    /// Read by Game_Relogin_NetCall to decide how to treat a login reply: 500 is parsed as an error
    /// and 1001 as a successful login. Any other value makes that callback do nothing beyond
    /// resetting LoginTimes.
    /// </summary>
    public static int loginResponseProtocol = 0;

    public static DateTime oneDateTime = DateTime.MinValue;

    /// <summary>
    /// Copied into every LoginRequest that Game_ReLogin_Socket builds.
    /// </summary>
    public static string token = string.Empty;
    /// <summary>
    /// Built only after a login send returns a packet. It is the same LoginRequest with action
    /// forced to 1, packed but not sent, so it can be resent later as a relogin.
    /// </summary>
    public static MessagePacket reloginMessagePacket = null;

    /// <summary>
    /// Holds the last ranking type passed to WjAPlNum, so the ranking reply can be matched to the
    /// list that was requested.
    /// </summary>
    public static int phbType = 1;

    private static int currentMoneyCatId = -1; //当前猫币汇兑剩余次数
    private static ActivesNode customActivesNode = new ActivesNode(); //用于显示精英关卡的开启条件
    private static int StationedId = 0;  //派遣礼包id
    private static int dragonId = 0;    //跳转到副本id
    /// <summary>
    /// loginState and isConnected are set to true together when a login reply is accepted in
    /// loginSuccess.
    /// </summary>
    public static bool loginState;
    public static bool isConnected;
    /// <summary>
    /// Game_Login returns at once while this is false, so no login request is sent.
    /// </summary>
    public static bool canRelogin;
    private static DateTime time;
    private static string name;
    private static MessagePacket sessionMsg;

    private static int tasktype;
    private static int taskIdGetAward;

    public static bool initLetter = true;

    private static float StartTime = 0;    //战斗开始时的时间
    private static int Servertime = 0; //服务器时间
    private static DateTime hpRecoverTime;
    public static GameLogic.OperateItemSucces BuyItemDel; //道具购买成功后回调

    private static Order order = null;
    public static int chargeCount = 0;    //充值次数

    #region 登陆

    public static void Game_Login()
    {
        // Action 1 is sent when bOneGameStart is set, otherwise action 0; message id 1001 and the
        // same callback are used either way.
        if (!canRelogin) return;
        Debug.Log("#Game_Login:" + AttributeData.GetIns.bOneGameStart);
        if (AttributeData.GetIns.bOneGameStart) 
        {
            Game_ReLogin_Socket(Game_Relogin_NetCall, 1001, 1); 
        }
        else
        {
            Game_ReLogin_Socket(Game_Relogin_NetCall, 1001, 0); 
        }
    }

    /// <summary>
    /// Sends message 1002 with the chosen nickname. Game_Register_NetCall relies on
    /// GameData.loginData, which loginSuccess stores only on the path that requires registration.
    /// </summary>
    public static void Game_Register(string nickname)
    {
        proto_file.game.dragon.NameRequest protocol = new NameRequest();
        protocol.nickname = nickname;
        byte[] buffer = null;
        buffer = GameLogic.Serialize.Gamelogic_Serialize<NameRequest>(protocol);
        MessageManager.instance.SendMessageToGameSvr(1002, buffer, Game_Register_NetCall);
    }

    /// <summary>
    /// Fills a LoginRequest from the token, the current role and the account singleton, then sends
    /// it and keeps a relogin copy. When no role data is loaded, roleid and nickname are left unset
    /// and job falls back to 103.
    /// </summary>
    private static void Game_ReLogin_Socket(NetCall nc, int proid, int action)
    {
        LoginRequest protocol = new LoginRequest();
        protocol.token = GameLogic.token;
        if (AttributeData.GetIns.useRoleData != null)
        {
            protocol.roleid = AttributeData.GetIns.id;              //角色ID
            protocol.nickname = AttributeData.GetIns.playerName;	//名字
            protocol.job =AttributeData.GetIns.useRoleData.job_id;                //职业
        }
        else
        {
            protocol.job = 103;
        }
        protocol.os = int.Parse("1"); //系统
        protocol.openId = LoginAccount.LoginAccountSingle.UId8888;         //开放平台openId
        protocol.sign = LoginAccount.LoginAccountSingle.Sign8888;          //账户系统签名
        protocol.timestamp = LoginAccount.LoginAccountSingle.Time8888;        //时间戳
        // Only the first hardware entry is sent, and its DeviceId is overwritten with
        // GameData.deviceID before it is added.
        if (GameData.hardWareInfo.Count != 0)
        {
            GameData.hardWareInfo[0].DeviceId = GameData.deviceID;
            protocol.hardware_list.Add(GameData.hardWareInfo[0]);
        }
        protocol.platform= LoginAccount.LoginAccountSingle.Platform;
        protocol.pf = LoginAccount.LoginAccountSingle.Pf;               //账户系统pf
        protocol.pfkey = LoginAccount.LoginAccountSingle.PfKey;            //账户系统pfkey
        protocol.access_token = LoginAccount.LoginAccountSingle.Code;
        protocol.pay_token = LoginAccount.LoginAccountSingle.PayToken;
        protocol.action = action;
        protocol.zoneid = GameData.selectedZone.id;
        Debug.Log("#ZONEID:" + protocol.zoneid);
        // is_wxvip is filled only when platform equals 1; other platforms leave the field at its
        // default.
        if (protocol.platform == 1)
        {
            protocol.is_wxvip = AttributeData.GetIns.weixin_vip; 
        }
        byte[] buffer = null;
        buffer = GameLogic.Serialize.Gamelogic_Serialize<LoginRequest>(protocol);
        MessagePacket pkt = MessageManager.instance.SendMessageToGameSvr(proid, buffer, nc, true);
        // The first buffer is already serialized, so setting action to 1 here changes only the
        // stored relogin packet, not the request just sent. packProtocol builds that packet
        // without sending it.
        if (pkt != null)
        {
            protocol.action = 1;
            byte[] reloginBuffer = GameLogic.Serialize.Gamelogic_Serialize<LoginRequest>(protocol);
            reloginMessagePacket = MessageManager.instance.packProtocol(proid, reloginBuffer, nc );
        }
    }

    /// <summary>
    /// Stores the private key, marks the session as logged in and connected, then decides between
    /// registration and the main scene from the returned nickname.
    /// </summary>
    static void loginSuccess(byte[] msg)
    {
        LoginResponse data = GameLogic.Serialize.Gamelogic_Deserialize<LoginResponse>(msg);
        GameData.privateKey = data.private_key;
        loginState = true;
        isConnected = true;
        string nickName = data.roleinfo.nickname;
        // Everything after the first "MA." is kept. For example, "xMA.Bob" gives index 1,
        // Substring(4) gives "Bob", and because index is not -1 the player is still sent to
        // registration.
        int index = nickName.IndexOf("MA.");
        if (index != -1)
        {
            nickName = nickName.Substring(index + 3);
        }
        if (string.IsNullOrEmpty(nickName) || index != -1)
        {
            Debug.Log("#Need Register");
            // Stashed so that Game_Register_NetCall can finish the login once the nickname is
            // accepted. The stash happens even when the scene check below skips doRegister.
            GameData.loginData = data;
            if (CPermanentUI.getPerInstance.SceneName != useSceneName.LoadToMain)
            {
                doRegister(nickName);
            }
            
        }
        else
        {
            Debug.Log("#Has Register");
            loginToMain(data);
        }

    }

    /// <summary>
    /// Get_Loading_Msg runs before any scene change. The scene switch is skipped entirely while
    /// CTool.bSenOf is true.
    /// </summary>
    static void loginToMain(LoginResponse data)
    {
        Debug.Log("#Login Success");
        Get_Loading_Msg(data);
        if (!CTool.bSenOf)
        {
            // SceneName is set to Maininterface just before it is compared, so the comparison
            // below is false here and the else branch loads LoadToMain.
            CPermanentUI.getPerInstance.SceneName = useSceneName.Maininterface;
            AttributeData.GetIns.iSceneLoadEndID = 2;
            if (CPermanentUI.getPerInstance.SceneName == useSceneName.LoadingScene_Battle)
            {
                Application.LoadLevel(CPermanentUI.getPerInstance.SceneName.ToString());
            }
            else
            {
                Application.LoadLevel(useSceneName.LoadToMain.ToString());
            }
        }
    }

   /// <summary>
   /// Prepares the role-creation path: it records the nickname, flags a register login, and sets
   /// SceneName to CreateRoleScene with load id 1 (loginToMain uses 2) before loading LoadToMain.
   /// </summary>
   static void doRegister(string nickname)
    {
        Debuger.Log("QQ名:" + nickname);
        AttributeData.GetIns.sQQNameCer = nickname;
        GameData.isRegisterLogin = true;
        AttributeData.GetIns.iSceneLoadEndID = 1;
        CPermanentUI.getPerInstance.SceneName = useSceneName.CreateRoleScene;
        Application.LoadLevel(useSceneName.LoadToMain.ToString());
    }


    #region 自动登陆

   

    /// <summary>
    /// Resets the stored LoginTimes counter before looking at the reply, so the counter is cleared
    /// even on an error reply.
    /// </summary>
    private static void Game_Relogin_NetCall(byte[] msg)
    {
        PlayerPrefs.SetInt("LoginTimes", 0);
        switch (loginResponseProtocol)
        {
            case 500:
                ErrMessage data1 = GameLogic.Serialize.Gamelogic_Deserialize<ErrMessage>(msg);
                Debuger.LogError(data1.id + " " + data1.message);
                // For error id 1 the message text is parsed as an integer, so a non-numeric
                // message throws FormatException here. The value is passed to the "waitforlogin"
                // timer together with 0.5f and the HideWaitForLogin callback.
                if (data1.id == 1)
                {
                    int t = int.Parse(data1.message);
                    if (LoginUIMaster.instance)
                    {
                        GameTimer.GetIns.TimerStart("waitforlogin", t, 0.5f, LoginUIMaster.instance.HideWaitForLogin);
                        LoginUIMaster.instance.ShowWaitForLogin(TextClientInfo.GetIns.GetText("110006"));
                    }
                    else
                    {
                        // With no login UI in the scene, the error returns the player to login
                        // instead of showing the wait prompt.
                        GameToLogin();
                    }
                }
                break;
            case 1001:
                loginSuccess(msg);
                break;
        }
    }

    #endregion

    #region 创建角色

    /// <summary>
    /// 创建角色回调
    /// </summary>
    /// <param name="msg"></param>
    private static void Game_Register_NetCall(byte[] msg)
    {
        // On failure GameData.loginData is left in place, so a second Game_Register can still
        // complete the login.
        ResultMessage data = GameLogic.Serialize.Gamelogic_Deserialize<ResultMessage>(msg);
        if (!data.result)
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110007"), WarningLayerID.Determine);
            return;
        }

        // The stored reply takes its nickname from AttributeData.playerName, not from the reply
        // itself. loginToMain must run before loginData is cleared, because it reads that object.
        GameData.loginData.roleinfo.nickname = AttributeData.GetIns.playerName;
        Debug.Log("#Register Success");
        loginToMain(GameData.loginData);
        GameData.loginData = null;
    }

    #endregion

    #endregion

    #region

    /// <summary>
    /// Goes through Game_Login, so it does nothing while canRelogin is false.
    /// </summary>
    public static void NewRequestRoleList()
    {   
        GameLogic.Game_Login();
    }

    #endregion

    #region 跑马

    #region  活动关卡

    /// <summary>
    /// Requests the activity stage list with message 11709 and an empty body; the reply is handed
    /// to AttributeData.newActivity.
    /// </summary>
    public static void Game_ActivityStage_Atk()
    {
        ActivityStage_Init_Socket(ActivityStage_Init_NetCall, 11709);
    }

    private static void ActivityStage_Init_Socket(NetCall nc, int proid)
    {
        MessageManager.instance.SendMessageToGameSvr(proid, new byte[] { }, nc);
    }

    private static void ActivityStage_Init_NetCall(byte[] msg)
    {
        ActivityStageList data = GameLogic.Serialize.GetByteBuffer<ActivityStageList>(msg);
        // A reply that fails to deserialize comes back null and is ignored, which leaves the
        // previous activity data unchanged.
        if (data != null)
        {
            ActivityStage_List_Init(data);
        }
    }

    private static void ActivityStage_List_Init(ActivityStageList data)
    {
        Debuger.Log("活动关卡数据:" + data.activity_stage.Count);
        AttributeData.GetIns.newActivity(data.activity_stage);

    }

    /// <summary>
    /// Rebuilds sInfoGameLevel_List from copyList. Each StageInfo gets its chapterlevel filled in
    /// place from its copyid before the whole list is appended, so the caller's objects are
    /// modified too.
    /// </summary>
    static void Barrier_List_Init(List<StageInfo> copyList)
    {
        AttributeData.GetIns.sInfoGameLevel_List.Clear();
        for (int i = 0; i < copyList.Count; i++)
        {
            copyList[i].chapterlevel = AttributeData.GetIns.getChapterLevel(copyList[i].copyid.ToString());
        }

        AttributeData.GetIns.sInfoGameLevel_List.AddRange(copyList);
    }

    #endregion

    #region 关卡

    /// <summary>
    /// 战斗请求
    /// </summary>
    public static void Game_Level_Atk()
    {
        BattleRequest_Init_Socket(BattleRequest_List_Init_NetCall, 11702);
    }

    /// <summary>
    /// Starts a battle for an explicit stage id. The reply handler then writes the returned copyid
    /// into sLevel_UseKey, unlike Game_Level_Atk, which reads it.
    /// </summary>
    public static void Game_Level_AtkByID(
        int levelId)
    {
        Debug.Log(levelId + "///////////////////////////");
        BattleRequest_InitSocket(BattleRequest_List_InitInto_NetCall, 11702, levelId);
    }

    private static void BattleRequest_InitSocket(NetCall nc, int proid, int levelId)
    {
        BattleRequest protocol = new BattleRequest();
        protocol.copyid = levelId;
        byte[] buffer = null;
        buffer = GameLogic.Serialize.GetProtocolBuffer<BattleRequest>(protocol);
        // The floating SDK button is hidden and HadShowFloatView is cleared before every battle
        // request, in both battle send paths.
        SDKInstance.Instance.CallFunction_HiddenFloatBtnView();
        CTool.HadShowFloatView = false;
        MessageManager.instance.SendMessageToGameSvr(proid, buffer, nc);
    }

    private static void BattleRequest_List_InitInto_NetCall(byte[] msg)
    {
        BattleResponse data = GameLogic.Serialize.GetByteBuffer<BattleResponse>(msg);
        if (data != null)
        {
            BattleRequest_List_InitInto_Level(data);
        }
    }

    /// <summary>
    /// Makes the reply's copyid the current stage, stores the reply and its boxs as the battle
    /// data, and clears the reward flag and the 3D model list.
    /// </summary>
    private static void BattleRequest_List_InitInto_Level(BattleResponse data)
    {
        AttributeData.GetIns.sLevel_UseKey = data.copyid.ToString();
        Debug.Log(".//////////////////////////////////关卡" + data.copyid.ToString());
        CPermanentUI.getPerInstance.UIGameLevelTemp = AttributeData.GetIns.getGameLevel();
        AttributeData.GetIns.mapToAtk_List = null;
        AttributeData.GetIns.mapEnemyDl_List = data.boxs;
        AttributeData.GetIns.mapToAtk_List = data;
        GetAllMoney();
        CPermanentUI.getPerInstance.bGoodOn = false;
        CPermanentUI.getPerInstance.main3DMod_List.Clear();

        // When bMapGoNext is set, the battle scene is skipped and settlement is requested at once:
        // message 11710 for activity battles and 11703 for all other battle types.
        if (CPermanentUI.getPerInstance.bMapGoNext)
        {
            if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
            {
                Game_Level_ActivitiesEnd();
            }
            else
            {
                Game_Level_AtkEnd();
            }
        }
        else
        {
            CPermanentUI.getPerInstance.goTo_Level(useSceneName.LoadingScene_Battle);
        }
    }

    /// <summary>
    /// Reads the current stage from sLevel_UseKey, so that key must hold an integer string or
    /// int.Parse throws. It also stamps the client start time.
    /// </summary>
    private static void BattleRequest_Init_Socket(NetCall nc, int proid)
    {
        BattleRequest protocol = new BattleRequest();
        Debuger.Log("战前信息:" + AttributeData.GetIns.sLevel_UseKey);
        protocol.copyid = int.Parse(AttributeData.GetIns.sLevel_UseKey);
        protocol.ClientStartTime = ConvertDateTimeInt(DateTime.Now);
        SDKInstance.Instance.CallFunction_HiddenFloatBtnView();
        CTool.HadShowFloatView = false;
        // A helper friend id is attached only when it is non-zero; 0 means no helper.
        if (CPermanentUI.getPerInstance.lFriendsUUID_Temp != 0)
        {
            protocol.help_friend_openid = CPermanentUI.getPerInstance.lFriendsUUID_Temp;
        }
        byte[] buffer = null;
        buffer = GameLogic.Serialize.GetProtocolBuffer<BattleRequest>(protocol);
        MessageManager.instance.SendMessageToGameSvr(proid, buffer, nc);
    }

    private static void BattleRequest_List_Init_NetCall(byte[] msg)
    {
        BattleResponse data = GameLogic.Serialize.GetByteBuffer<BattleResponse>(msg);
        if (data != null)
        {
            BattleRequest_List_Init(data);
        }
    }

    /// <summary>
    /// Same flow as BattleRequest_List_InitInto_Level, except that it keeps sLevel_UseKey unchanged
    /// and first applies the friend dragons chosen for the battle through setFriendsAtkOut.
    /// </summary>
    private static void BattleRequest_List_Init(BattleResponse data)
    {
        Debuger.Log("战斗前ID：" + data.copyid);
        Debuger.Log("战斗前等级：" + AttributeData.GetIns.useRoleData.iLevel);
        Debuger.Log("左出战：" + AttributeData.GetIns.frineds_Dragon_L);
        Debuger.Log("右出战：" + AttributeData.GetIns.frineds_Dragon_R);
        CPermanentUI.getPerInstance.setFriendsAtkOut();
        CPermanentUI.getPerInstance.UIGameLevelTemp = AttributeData.GetIns.getGameLevel();
        AttributeData.GetIns.mapToAtk_List = null;
        AttributeData.GetIns.mapEnemyDl_List = data.boxs;
        AttributeData.GetIns.mapToAtk_List = data;
        GetAllMoney();
        CPermanentUI.getPerInstance.bGoodOn = false;
        CPermanentUI.getPerInstance.main3DMod_List.Clear();

        if (CPermanentUI.getPerInstance.bMapGoNext)
        {
            if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
            {
                Game_Level_ActivitiesEnd();
            }
            else
            {
                Game_Level_AtkEnd();
            }
        }
        else
        {
            CPermanentUI.getPerInstance.goTo_Level(useSceneName.LoadingScene_Battle);
        }
    }

    #endregion

    #region 精英关卡

    public static void Game_Level_ActivitiesEnd()
    {
        Activity_List_Init_Socket(Activity_List_Init_NetCall, 11710);
    }

    /// <summary>
    /// With bMapGoNext set, a fresh request with result true is sent and the outcome is recorded as
    /// BattleLevel_Success. Otherwise the request prepared in BattleDataClass.awardData is sent as
    /// is.
    /// </summary>
    private static void Activity_List_Init_Socket(NetCall nc, int proid)
    {
        if (CPermanentUI.getPerInstance.bMapGoNext)
        {
            AwardListRequest protocol = new AwardListRequest();
            protocol.result = true;
            AttributeData.GetIns.iGameOverID = EBattleLevelOverStage.BattleLevel_Success;
            byte[] buffer = null;
            buffer = GameLogic.Serialize.GetProtocolBuffer<AwardListRequest>(protocol);

            MessageManager.instance.SendMessageToGameSvr(proid, buffer, nc);
        }
        else
        {
            AwardListRequest protocol = BattleDataClass.awardData;

            byte[] buffer = null;
            buffer = GameLogic.Serialize.GetProtocolBuffer<AwardListRequest>(protocol);
            MessageManager.instance.SendMessageToGameSvr(proid, buffer, nc);
        }
    }

    private static void Activity_List_Init_NetCall(byte[] msg)
    {
        ActivityStageResponse data = GameLogic.Serialize.GetByteBuffer<ActivityStageResponse>(msg);
        // The reply is logged before the null check, so a failed parse logs "11710:" followed by
        // nothing and then stops.
        Debuger.Log("11710:" + data);
        if (data != null)
        {
            Activity_Init(data);
        }
    }

    /// <summary>
    /// bGoodOn is false while rData_List is rebuilt and set back to true afterwards, so readers can
    /// tell when the reward groups are complete. The temporary stamina cost is subtracted from the
    /// role's stamina at this point.
    /// </summary>
    private static void Activity_Init(ActivityStageResponse data)
    {
        CPermanentUI.getPerInstance.iMapToEnDoCwID = 0;
        CPermanentUI.getPerInstance.bGoodOn = false;
        CPermanentUI.getPerInstance.rData_List.Clear();
        AttributeData.GetIns.useRoleData.iUse_Physical -= CPermanentUI.getPerInstance.iRoleTyhTempCount;

         Debuger.Log("活动结算：" + data.stage_id + " " + AttributeData.GetIns.iGameOverID);
         Debuger.Log("活动结算：" + data.score);
        CPermanentUI.getPerInstance.rData_List.AddRange(GetLottery(data.awardnodelist, false));
        // Appends one extra group holding a single Unknown-type entry whose count is the activity
        // score, after the lottery reward groups.
        CReward_Data c1 = new CReward_Data();
        c1.iTemType = ItemType.Unknown;
        c1.iNumCount = data.score;
        AttributeData.GetIns.m_score = data.score;
        List<CReward_Data> rData = new List<CReward_Data>();
        rData.Add(c1);
        CPermanentUI.getPerInstance.rData_List.Add(rData);
        // The activity's remaining count drops only when the outcome is BattleActivities_Success.
        // The bMapGoNext send path records BattleLevel_Success instead, so it leaves the count
        // unchanged.
        if (AttributeData.GetIns.iGameOverID == EBattleLevelOverStage.BattleActivities_Success)
        {
            AttributeData.GetIns.sActivity_List[CPermanentUI.getPerInstance.iActivitiesTypeID].last_count -= 1;
        }
        CPermanentUI.getPerInstance.bGoodOn = true;

        if (GameLogic.Delegate.OnGameLevelResponseOver != null)
        {
            GameLogic.Delegate.OnGameLevelResponseOver();
        }

        GetAllMoney();
    }

    #endregion

    #region 关卡结算

    public static void Game_Level_AtkEnd()
    {
        AwardListRequest_List_Init_Socket(AwardListRequest_List_Init_NetCall, 11703);
    }

    /// <summary>
    /// Same two branches as Activity_List_Init_Socket, but sent as message 11703 for normal stage
    /// settlement.
    /// </summary>
    private static void AwardListRequest_List_Init_Socket(NetCall nc, int proid)
    {
        if (CPermanentUI.getPerInstance.bMapGoNext)
        {
            AwardListRequest protocol = new AwardListRequest();
            protocol.result = true;
            AttributeData.GetIns.iGameOverID = EBattleLevelOverStage.BattleLevel_Success;
            byte[] buffer = null;
            buffer = GameLogic.Serialize.GetProtocolBuffer<AwardListRequest>(protocol);

            MessageManager.instance.SendMessageToGameSvr(proid, buffer, nc);
        }
        else
        {
            AwardListRequest protocol = BattleDataClass.awardData;
            byte[] buffer = null;
            buffer = GameLogic.Serialize.GetProtocolBuffer<AwardListRequest>(protocol);
            MessageManager.instance.SendMessageToGameSvr(proid, buffer, nc);
        }
        
    }

    private static void AwardListRequest_List_Init_NetCall(byte[] msg)
    {
        AwardListResponse data = GameLogic.Serialize.GetByteBuffer<AwardListResponse>(msg);
        Debuger.Log("11703:" + data);
        if (data != null)
        {
            AwardListRequest_Init(data);
        }
    }

    /// <summary>
    /// Updates the matching stage entry, rebuilds rData_List with the lottery groups plus one
    /// summary group, adds newly unlocked stages, then notifies listeners and refreshes the bag.
    /// bGoodOn is false during the rebuild.
    /// </summary>
    private static void AwardListRequest_Init(AwardListResponse data)
    {
        CPermanentUI.getPerInstance.iMapToEnDoCwID = 0;
        CPermanentUI.getPerInstance.bGoodOn = false;
        CPermanentUI.getPerInstance.rData_List.Clear();
        AttributeData.GetIns.useRoleData.iUse_Physical -= CPermanentUI.getPerInstance.iRoleTyhTempCount;

        // Only the first stage whose copyid matches is updated, because of the break at the end of
        // the match.
        for (int i = 0; i < AttributeData.GetIns.sInfoGameLevel_List.Count; i++)
        {
            if (AttributeData.GetIns.sInfoGameLevel_List[i].copyid == data.copyid)
            {
                AttributeData.GetIns.sInfoGameLevel_List[i].gift = data.curstage.gift;
                AttributeData.GetIns.sInfoGameLevel_List[i].times = data.curstage.times;
                // When iLevel_UseKey is 2, the perfect flags are copied from the reply only if
                // m_ChallengeLevelPerfect is false, and the stored grade is always replaced with
                // curstage.grade.
                if (AttributeData.GetIns.iLevel_UseKey == 2)
                {
                    if (!AttributeData.GetIns.m_ChallengeLevelPerfect)
                    {
                        AttributeData.GetIns.sInfoGameLevel_List[i].perfect = data.curstage.perfect;
                        AttributeData.GetIns.sInfoGameLevel_List[i].have_received = data.curstage.have_received;

                        AttributeData.GetIns.m_ChallengeLevelPerfectShowTxt = data.curstage.perfect;
                        AttributeData.GetIns.m_IsGetChallengePerfectReward = data.curstage.have_received;

                        if(AttributeData.GetIns.m_ClickLevelItem!=null)
                        {
                            AttributeData.GetIns.m_ClickLevelItem.m_IsPerfect = data.curstage.perfect;
                            AttributeData.GetIns.m_ClickLevelItem.m_IsGetPerfectReward = data.curstage.have_received;
                        }
                    }
                    else
                    {
                        AttributeData.GetIns.m_ChallengeLevelPerfectShowTxt = false;
                    }
                    AttributeData.GetIns.sInfoGameLevel_List[i].grade = data.curstage.grade;
                }
                // A stored grade of 1 or less is replaced with data.grade, but only outside
                // iLevel_UseKey 2. A grade of 15 is never replaced. Any other grade is replaced
                // only if curstage.grade has more entries equal to 1 in get3SNum_List than the
                // stored grade does.
                if (AttributeData.GetIns.sInfoGameLevel_List[i].grade <= 1)
                {
                    if (AttributeData.GetIns.iLevel_UseKey != 2)
                    {
                        AttributeData.GetIns.sInfoGameLevel_List[i].grade = data.grade;
                    }
                }
                else if (AttributeData.GetIns.sInfoGameLevel_List[i].grade != 15)
                {
                    List<int> grades = CPermanentUI.getPerInstance.get3SNum_List(data.curstage.grade);
                    int gradesCount = 0;
                    for (int p = 0; p < grades.Count; p++)
                    {
                        if (grades[p] == 1)
                            gradesCount++;
                    }

                    List<int> userGrade = CPermanentUI.getPerInstance.get3SNum_List(AttributeData.GetIns.sInfoGameLevel_List[i].grade);
                    int userGradeCount = 0;
                    for (int p = 0; p < userGrade.Count; p++)
                    {
                        if (userGrade[p] == 1)
                            userGradeCount++;
                    }

                    // For example, if get3SNum_List gives [1,1,0] for the new grade (count 2) and
                    // [1,0,0] for the stored one (count 1), the stored grade becomes data.grade.
                    // Equal counts keep the old grade.
                    if (gradesCount > userGradeCount)
                    {
                        AttributeData.GetIns.sInfoGameLevel_List[i].grade = data.grade;
                    }
                }

                break;
            }
        }
        if (data.grade == 15)
        {
            Debuger.Log("战斗结算5：" + data.curstage.gift);
        }

        CPermanentUI.getPerInstance.rData_List.AddRange(GetLottery(data.awardnodelist, false));
        CReward_Data c1 = new CReward_Data();
        c1.iTemType = ItemType.Unknown;
        // Finds the first reward entry with iNumType 1 across all groups. The summary takes its
        // icon and shows curstage.gift; if no such entry exists, the summary shows 0.
        bool isPd = false;
        for (int i = 0; i < CPermanentUI.getPerInstance.rData_List.Count; i++)
        {
            List<CReward_Data> c2 = CPermanentUI.getPerInstance.rData_List[i];
            for (int p = 0; p < c2.Count; p++)
            {
                if (c2[p].iNumType == 1)
                {
                    c1.sIcon = c2[p].sIcon;
                    isPd = true;
                    break;
                }
            }

            if (isPd)
                break;
        }
         
        if (isPd)
        {
            c1.i3SCount = data.curstage.gift;
        }
        else
        {
            c1.i3SCount = 0;
        }

        // With bMapGoNext set, the summary count is the fixed value 998 instead of the reply's
        // score.
        if (CPermanentUI.getPerInstance.bMapGoNext)
        {
            c1.iNumCount = 998;
        }
        else
        {
            c1.iNumCount = data.score;
        }
        
        c1.iNumType = (int)data.grade;
        c1.sPh_Num7 = data.highestscore.ToString();
        c1.sPh_Num8 = data.highestrank.ToString();
        c1.sPh_Num9 = data.currentrank.ToString();

        Debuger.Log("战斗结算：" + c1.sPh_Num7 + " " + c1.sPh_Num8 + " " + c1.sPh_Num9);
        List<CReward_Data> rData = new List<CReward_Data>();
        rData.Add(c1);
        CPermanentUI.getPerInstance.rData_List.Add(rData);
        CPermanentUI.getPerInstance.bGoodOn = true;
        // Each newly unlocked stage gets its chapterlevel filled in and is appended to the stage
        // list. ckeckInt is the copyid's first digit minus 1; for example, copyid 20315 gives 1.
        for (int i = 0; i < data.nextcopy.Count; i++)
        {
            data.nextcopy[i].chapterlevel = AttributeData.GetIns.getChapterLevel(data.nextcopy[i].copyid.ToString());
            AttributeData.GetIns.sInfoGameLevel_List.Add(data.nextcopy[i]);
            int a = data.nextcopy[i].copyid;
            int ckeckInt = int.Parse(a.ToString().Substring(0, 1)) - 1;
            if (AttributeData.GetIns.iLevel_UseKey == ckeckInt && ckeckInt == 0 && ckeckInt == 1)
            {
                AttributeData.GetIns.m_BackMapChapId = int.Parse(data.nextcopy[i].copyid.ToString().Substring(0, 3));
            }
            Debuger.Log("战斗结算关卡基本信息：" + data.nextcopy[i].copyid);
            Debuger.Log("战斗结算关卡基本信息：" + data.nextcopy[i].times);
            Debuger.Log("战斗结算关卡基本信息：" + data.nextcopy[i].wipetimes);
            Debuger.Log("战斗结算关卡基本信息：" + data.nextcopy[i].grade);
        }

        BattleExpedition_Info_Net(data.grade);

        if (GameLogic.Delegate.OnGameLevelResponseOver != null)
        {
            GameLogic.Delegate.OnGameLevelResponseOver();
        }
        Bagpack_Init();

    }
    #endregion

    /// <summary>
    /// Sends a sweep request (message 11704) for the current stage in sLevel_UseKey, with iNum as
    /// the repeat count.
    /// </summary>
    public static void Game_SweepEnd(int iNum)
    {
        Debuger.Log("扫荡数量：" + iNum);
        Sweep_List_Init_Socket(Sweep_List_Init_NetCall, 11704, iNum);
    }

    #region 扫荡
    private static void Sweep_List_Init_Socket(NetCall nc, int proid, int iNum)
    {
        BattleRequest protocol = new BattleRequest();
        protocol.copyid = int.Parse(AttributeData.GetIns.sLevel_UseKey);
        protocol.num = iNum;
        byte[] buffer = null;
        buffer = GameLogic.Serialize.GetProtocolBuffer<BattleRequest>(protocol);
        MessageManager.instance.SendMessageToGameSvr(proid, buffer, nc);
    }

    private static void Sweep_List_Init_NetCall(byte[] msg)
    {
        AwardListResponse data = GameLogic.Serialize.GetByteBuffer<AwardListResponse>(msg);
        if (data != null)
        {
            SweepListRequest_Init(data);
        }
    }

    private static void SweepListRequest_Init(AwardListResponse data)
    {
        // Deducts iReawrdNumTemp from bag item 110001 and removes the item by its BagId once its
        // count reaches 0 or below. iRewardCount is clamped at 0 so it never goes negative.
        BagItemBase b = GameData.me.Bag[110001];
        if (b != null)
        {
            b.Count -= CPermanentUI.getPerInstance.iReawrdNumTemp;
            if (b.Count <= 0)
            {
                GameData.me.Bag.RemoveAt(b.BagId);
            }

            CPermanentUI.getPerInstance.iRewardCount -= CPermanentUI.getPerInstance.iReawrdNumTemp;
            if (CPermanentUI.getPerInstance.iRewardCount <= 0)
            {
                CPermanentUI.getPerInstance.iRewardCount = 0;
            }

            if (GameLogic.Delegate.Bagpack_Init_Prepared != null)
            {
                GameLogic.Delegate.Bagpack_Init_Prepared();
            }
        }

        CPermanentUI.getPerInstance.bGoodOn = false;
        CPermanentUI.getPerInstance.rData_List.Clear();
        // Unlike settlement, this loop has no break, so every stage entry with the matching copyid
        // gets the new times.
        for (int i = 0; i < AttributeData.GetIns.sInfoGameLevel_List.Count; i++)
        {
            if (AttributeData.GetIns.sInfoGameLevel_List[i].copyid == data.copyid)
            {
                AttributeData.GetIns.sInfoGameLevel_List[i].times = data.curstage.times;
            }
        }
        CPermanentUI.getPerInstance.rData_List.AddRange(GetLottery(data.awardnodelist, false));
        CPermanentUI.getPerInstance.bGoodOn = true;
        // More than one reward group opens "Panel_Sweep"; a single group or none opens
        // "Panel_Sweep1".
        if (CPermanentUI.getPerInstance.rData_List.Count > 1)
        {
            CPermanentUI.getPerInstance.newDynamicLayer("Panel_Sweep", false);
        }
        else
        {
            CPermanentUI.getPerInstance.newDynamicLayer("Panel_Sweep1", false);
        }
        CPermanentUI.getPerInstance.upMainLevelLayerUp();
        GetAllMoney();
    }

    #endregion





 
    /// <summary>
    /// phbType is stored before the request is sent, so it already holds the requested ranking type
    /// when the reply arrives.
    /// </summary>
    public static void WjAPlNum(int iType)
    {
        phbType = iType;
        WjRun_Init_Socket(WjRun_Init_NetCall, 12301, iType);
    }

    private static void WjRun_Init_Socket(NetCall nc, int proid, int iType)
    {
        GetRankingRequest protocol = new GetRankingRequest();
        protocol.rtype = iType;
        Debuger.Log("排行发送：" + iType);
        byte[] buffer = null;
        buffer = GameLogic.Serialize.GetProtocolBuffer<GetRankingRequest>(protocol);
        MessageManager.instance.SendMessageToGameSvr(proid, buffer, nc);
    }

    /// <summary>
    /// A reply that fails to deserialize is ignored; otherwise it is handed to WjRun_Init.
    /// </summary>
    private static void WjRun_Init_NetCall(byte[] msg)
    {
        GetRankingResponse data = GameLogic.Serialize.GetByteBuffer<GetRankingResponse>(msg);
        if (data != null)
        {
            WjRun_Init(data);
        }
    }



    #endregion
}
