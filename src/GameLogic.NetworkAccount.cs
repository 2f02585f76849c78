/*
 * Handles the client side of network traffic for the static GameLogic class. It turns server error
 * packets into prompts, routes push and matched responses by protocol ID, counts failed logins and
 * locks login for a while, and runs request/response pairs for achievements, equipment, money
 * items and account registration or login. Each request builds a protobuf message, serializes it
 * and passes it to MessageManager.SendMessageToGameSvr with a protocol ID and a callback. The
 * callback deserializes the reply, updates the shared singletons (AttributeData, GameData), then
 * raises the matching Delegate hook so open UI can refresh. Static state such as loginState,
 * token, sessionMsg and GameData.userName/userPass links the steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_file;
using proto_file.game.dragon;
using proto_file.account;
using System.Text.RegularExpressions;

//包含了所有的通讯内容

public static partial class GameLogic
{
    #region 全局变量与方法
    //获取真正的Err Message
    public static string Err_GetErrMessage(ErrMessage data)
    {
        // Looks up localized text by the numeric error id as a string. If no entry exists, the
        // server-supplied message is returned instead, so the caller always gets some text unless
        // both are empty.
        string str = ErrorInfo.GetIns.GetErrorText(data.id.ToString());
        Debuger.LogError("The Err Message is : " + str);
        return string.IsNullOrEmpty(str) ? data.message : str;
    }
    #endregion

    #region 关于网络通讯相关的数据

    #region 通过包错误
    //错误:已退出登录
    public static void Err_SDKLogout_NetCall(byte[] msg)
    {
        // A packet that fails to deserialize gives null, and then nothing happens: no prompt and
        // no logout.
        ErrMessage data = Serialize.GetByteBuffer<ErrMessage>(msg);
        if (data != null)
        {
            // The web view is force-closed before any prompt, so the dialog is not left behind an
            // open page.
            WebViewTest.Singleton.forceCloseWebview();
            Debuger.LogError(CPermanentUI.getPerInstance.SceneName);
            //非利用登录指令进行的连接并获取到的异常，弹出退出到登录界面的提示，然后返回到登录界面
            //利用登录时候的异常，弹出重新进入游戏的提示，然后利用原来的账户信息重新进入游戏
            if (loginState == false)
            {
                GameLogoutAndSDKLogout();
            }
            else
            {
                MessageManager.instance.
                    MessageBox(TextClientInfo.GetIns.GetText("300044"), Err_GetErrMessage(data),
                     TextClientInfo.GetIns.GetText("300018"), GameLogoutAndSDKLogout);
            }
        }
    }

    //错误:账户信息丢失
    public static void Err_Del_NetCall(byte[] msg)
    {
        // Also does nothing when the payload cannot be parsed.
        ErrMessage data = Serialize.GetByteBuffer<ErrMessage>(msg);

        if (data != null)
        {
            WebViewTest.Singleton.forceCloseWebview();
            // Confirming the warning calls GameToLogin, which only clears the permanent UI's child
            // layers.
            CPermanentUI.getPerInstance.
                newWarningLayer(Err_GetErrMessage(data), WarningLayerID.Determine, GameToLogin);
        }
    }

    //错误:刷新界面
    public static void Err_Refresh_Msg_NetCall(byte[] msg)
    {
        // Handles protocol 402 errors. Every branch shows the same localized text, and only the
        // action run on confirm differs by error id.
        ErrMessage data = Serialize.GetByteBuffer<ErrMessage>(msg);
        if (data != null)
        {
            Debuger.LogError("ERRER: 402: " + data.id);

            // The text is resolved once before the switch, so every case shows the same wording
            // rule: localized text first, otherwise the server message.
            string str = Err_GetErrMessage(data);

            switch (data.id)
            {
                //故事搜索转圈异常
                case 223:
                    // Ids 223 and 224 both drop the stale task state on confirm through
                    // RemoveTaskOld.
                    CPermanentUI.getPerInstance.
                        newWarningLayer(str, WarningLayerID.Determine, RemoveTaskOld);
                    break;

                //故事查询没有已接任务
                case 224:
                    CPermanentUI.getPerInstance.
                        newWarningLayer(str, WarningLayerID.Determine, RemoveTaskOld);
                    break;

                //故事请求没有可接任务
                case 225:
                    // For id 225, confirming re-initializes the task data through Task_Init
                    // instead of removing it.
                    CPermanentUI.getPerInstance.
                        newWarningLayer(str, WarningLayerID.Determine, Task_Init);
                    break;

                default:
                    // Any other id unblocks the friends formation panel on confirm, in case it is
                    // waiting on this request.
                    CPermanentUI.getPerInstance.
                        newWarningLayer(str, WarningLayerID.Determine, cancelBlock);
                    break;
            }
        }
    }
    /// <summary>
    /// Finds the UI layer named "Panel_Formation_Fro" and calls cancelBlock on its
    /// CFormation_friends component. If the layer or the component is missing, nothing happens.
    /// </summary>
    public static void cancelBlock()
    {
        GameObject obj = CPermanentUI.getPerInstance.getObj_NameLayer("Panel_Formation_Fro");
        if (obj)
        {
            CFormation_friends info = obj.GetComponent<CFormation_friends>();
            if (info)
            {
                info.cancelBlock();
            }
        }
    }

    //错误:空数据丢失
    public static void Err_Null_Msg_NetCall(byte[] msg)
    {
        // Handles protocol 404 errors silently: no prompt is shown for any id.
        ErrMessage data = Serialize.GetByteBuffer<ErrMessage>(msg);
        if (data != null)
        {
            Debuger.Log("Err_Null_Msg_NetCall   " + data.id);
            switch (data.id)
            {
                // For id 2531 the local mail set is cleared and Mail_Net_Prepared is raised, so
                // mail views redraw from the now-empty data. Every other id is only logged.
                case 2531:
                    AttributeData.GetIns.ClearMailSet();
                    if (Delegate.Mail_Net_Prepared != null)
                    {
                        Delegate.Mail_Net_Prepared();
                    }
                    break;
                default:
                    break;
            }
        }
    }

    //错误:错误信息提示
    public static void Err_Show_Msg_NetCall(byte[] msg)
    {
        // Handles protocol 403. It reads ErrorInfo directly instead of using Err_GetErrMessage,
        // because the follow-up below depends on whether a localized entry exists.
        ErrMessage data = Serialize.GetByteBuffer<ErrMessage>(msg);
        if (data != null)
        {
            string str = ErrorInfo.GetIns.GetErrorText(data.id.ToString());
            if (string.IsNullOrEmpty(str))
            {
                CPermanentUI.getPerInstance.newWarningLayer(data.message, WarningLayerID.Determine);
            }
            else
            {
                CPermanentUI.getPerInstance.newWarningLayer(str, WarningLayerID.Determine);
                // The refresh for id 209 (server time, resident shop, mall limits) runs only when
                // a localized text exists for that id, because it sits inside the else branch.
                if (data.id == 209)
                {
                    RefreshServerTime();
                    ShopResident_Init();
                    MallsLimit_Init();
                }
            }
        }
    }
    #endregion

    #region 通信的进程监管者与补充方法
    //游戏端登录服务器指令
    private static void Game_Login_Socket
        (string userName, string password, string key, NetCall nc, int proid)
    {
        // Builds the login protobuf with the key wrapped in an AccountKey object. The log line
        // prints only "***" or an empty string, so the token value itself is never logged.
        LoginResquest loginResquest = new LoginResquest();
        loginResquest.user_name = userName;
        loginResquest.password = password;
        loginResquest.key = new AccountKey();
        loginResquest.key.key = key;
        Debuger.Log("token:" + (string.IsNullOrEmpty(loginResquest.key.key) ? "" : "***"));
        byte[] bytepack = null;
        bytepack = Serialize.GetProtocolBuffer<LoginResquest>(loginResquest);
        // Sent as protocol proid; nc receives the reply bytes once the server answers.
        MessageManager.instance.SendMessageToGameSvr(proid, bytepack, nc, true);
    }

    //游戏端发送数据 :单点登录获取ID
    public static bool ChargeUnityScene(string menuName)
    {
        // Compares the active Unity scene name with menuName by exact, case-sensitive string
        // equality.
        if (Application.loadedLevelName == menuName)//charge
        {
            return true;
        }
        return false;
    }
    public static bool ChargeIsMenuScene()
    {
        // True only while the scene named "MenuScene" is loaded.
        return ChargeUnityScene("MenuScene");
    }
    public static bool ChargeIsLevelModel()
    {
        return false;
    }

    #region 百宝箱处理
    //字典实现
    public static TValue GetValueOrDefault<TKey, TValue>
        (this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
    {
        // Extension method, allowed because GameLogic is a static class. It does one TryGetValue
        // lookup and returns defaultValue when the key is absent, without adding the key.
        TValue value;
        return dictionary.TryGetValue(key, out value) ? value : defaultValue;
    }
    //提供数据封装的方法
    public static bool TequilaSunrise(float tequila, float grenadine, ref float orange)
    {
        // Checks a value held in orange against two derived copies. If grenadine equals
        // Squeeze(orange) and tequila equals Shake(orange), the copies agree and false is
        // returned. Otherwise orange is rebuilt from grenadine with JuiceBox and true is returned.
        // Exact float equality works here because NightShadePoison produces both copies with the
        // same deterministic functions.
        if (grenadine == Squeeze(orange) && tequila == Shake(orange)) { return false; }
        orange = JuiceBox(grenadine);
        return true;
    }
    public static float Squeeze(float fruit)
    {
        float melon = 0;
        // Linear transform (x + 1501.060) * ~1.25 - ~2.5. For x = 0 it gives about 1873.8.
        // JuiceBox applies the reverse steps.
        melon = (1501.060f + fruit) * 1.249999999f - 2.499999999f;

        return melon;
    }
    public static float Shake(float booze)
    {
        float martini = 0;
        // Simplifies to -(x + 191) * 15.0327. For x = 9 the result is -(200) * 15.0327 = -3006.54.
        martini = -(booze + 99 - 111 + 10404 - 10201) * 15.0327f;

        return martini;
    }
    //解密函数
    public static float JuiceBox(float juice)
    {
        float apple = 0;
        // Reverses Squeeze: adds ~2.5, multiplies by 0.8 (the reciprocal of 1.25), then subtracts
        // 1501.060. So JuiceBox(Squeeze(x)) gives back x, up to float rounding.
        apple = (juice + 2.499999999f) * .8f - 1501.060f;

        return apple;
    }
    //存储用的获取方法
    public static void NightShadePoison(float seed, ref float flower, ref float root)
    {
        // Writes both derived copies for seed. A later TequilaSunrise(root, flower, ref value)
        // then returns false as long as value is still seed.
        flower = Squeeze(seed);
        root = Shake(seed);
    }
    #endregion
    #endregion

    #region 成就系统网络部分

    /// <summary>
    /// 发送获取成就列表的请求
    /// </summary>
    public static void InitAchievementList()
    {
        // Protocol 21000 takes an empty body. The same protocol is also routed through
        // NetCallProcess, so a server-pushed list lands in the same handler.
        byte[] t = new byte[0];
        MessageManager.instance.SendMessageToGameSvr
            (21000, t, OnInitAchievementListResponse, true);
    }

    /// <summary>
    /// 接收获取成就列表的返回值
    /// </summary>
    /// <param name="msg"></param>
    public static void OnInitAchievementListResponse(byte[] msg)
    {
        // Deserializes and passes straight into the private overload that updates local state.
        S2C_AchievementList t = Serialize.Gamelogic_Deserialize<S2C_AchievementList>(msg);
        InitAchievementList(t);
    }

    private static void InitAchievementList(S2C_AchievementList data)
    {
        // The total achievement score is taken from the server as-is.
        AttributeData.GetIns.AchievePointSum = data.achievement_score;

        // Collects only the ids that changed from not done to awaiting reward in this update, so
        // each completion is announced once.
        List<int> achieveIds = new List<int>();
        bool haveDone = false;
        for (int i = 0; i < data.achievement_list.Count; i++)
        {
            int k = data.achievement_list[i].id;
            AchievementBaseClass Achieve = null;
            // Entries whose id is not in achievementDic are skipped; the server list can be a
            // superset of what the client knows.
            if (AttributeData.GetIns.achievementDic.TryGetValue(k, out Achieve))
            {
                Achieve.Schidule = data.achievement_list[i].progress;
                switch (data.achievement_list[i].status)
                {
                    case AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_PROCESSING:
                        Achieve.BeDone = false;
                        Achieve.BeTaken = false;
                        break;

                    case AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_AWARD:
                        // Example: id 5 stored with BeDone false now arrives as ACHIEVEMENT_AWARD,
                        // so 5 is added. A later refresh that still says AWARD finds BeDone true
                        // and adds nothing.
                        if (Achieve.BeDone == false)
                        {
                            achieveIds.Add(k);
                        }
                        Achieve.BeDone = true;
                        Achieve.BeTaken = false;
                        break;

                    // Reward already claimed: both flags are set, and no event is raised for it.
                    case AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_SUCCESS:
                        Achieve.BeDone = true;
                        Achieve.BeTaken = true;
                        break;

                    default:
                        break;
                }
            }
        }

        if (haveDone)
        {
            CPermanentUI.getPerInstance.setPromptType(Prompt_ID.task);
        }

        // Listeners receive the ids as an int array under the key "achieveIds". No event is raised
        // when nothing was newly completed.
        if (achieveIds.Count > 0 && Delegate.OnAchievementBeDone != null)
        {
            UIEventArgs evt = new UIEventArgs();
            evt.Arg.Add("achieveIds", achieveIds.ToArray());
            Delegate.OnAchievementBeDone(evt);
        }
    }

    /// <summary>
    /// 发送获取成就奖励的请求
    /// </summary>
    /// <param name="achieveId"></param>
    public static void GetAchieivementReward(int achieveId)
    {
        // Protocol 21001 carries only the achievement id. The result arrives in
        // OnGetAchievementRewardSuccess.
        C2S_GetAchievementReward t = new C2S_GetAchievementReward();
        t.achievement_id = achieveId;
        byte[] toGetAchieArcivement = Serialize.Gamelogic_Serialize(t);
        MessageManager.instance.SendMessageToGameSvr
            (21001, toGetAchieArcivement, OnGetAchievementRewardSuccess, true);

    }

    /// <summary>
    /// 获取成就奖励的返回
    /// </summary>
    /// <param name="msg"></param>
    public static void OnGetAchievementRewardSuccess(byte[] msg)
    {
        // Reads the achievement directly with the dictionary indexer, so the id must already be
        // known locally.
        S2C_GetAchievementRewardResult data = Serialize.Gamelogic_Deserialize<S2C_GetAchievementRewardResult>(msg);
        //获取本地的成就对象
        AchievementBaseClass achieve = AttributeData.GetIns.achievementDic[data.achievement_id];
        // The reward nodes are converted with the flag false, unlike the chest branch in
        // MoneyItenUseResponse, which passes true.
        List<List<CReward_Data>> reward = GetLottery(data.award_node, false);
        // The server status is cast to the local enum. Values outside the three known cases leave
        // the flags unchanged.
        switch ((AchievementInfo.ACHIEVEMENT_STATUS)data.status)
        {
            case AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_PROCESSING:
                achieve.BeDone = false;
                achieve.BeTaken = false;
                break;

            case AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_AWARD:
                achieve.BeDone = true;
                achieve.BeTaken = false;
                break;

            case AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_SUCCESS:
                achieve.BeDone = true;
                achieve.BeTaken = true;
                break;
        }
        //发送获取奖励的信号给控件用于更新奖励状态
        if (Delegate.OnGetAchievementAwardSuccess != null)
        {
            // Listeners get the achievement id under "achieveid" and the reward lists under
            // "award".
            UIEventArgs evt = new UIEventArgs();
            evt.Arg.Add("achieveid", data.achievement_id);
            evt.Arg.Add("award", reward);
            Delegate.OnGetAchievementAwardSuccess(evt);
        }
    }

    #endregion

    #region 百宝箱网络部分
    #endregion

    #endregion

    #region 各种类型的请求与内容分析
    //提示系统发出通信请求进行处理
    public static void NetCallProcess(MessagePacket mp)
    {
        // Dispatch table for messages routed here by protocol ID. 99902 is ignored on purpose
        // without a log, and any unlisted ID is logged as an error.
        switch (mp.protocolID)
        {
            case 12103:
                Debuger.Log("Task Complete : 12103");
                Task_Init_NetCall(mp.buffer);
                break;
            case 21000:
                Debuger.Log("Achieve Complete : 21000");
                OnInitAchievementListResponse(mp.buffer);
                break;
            case 20001:
                Net_Push_Message(mp.buffer);
                break;
            case 99902:
                break;
            default:
                Debuger.LogError("无通信协议 : " + mp.protocolID);
                break;
        }
    }

    #region 连接问题导致的弹框门
    /// <summary>
    /// Single-button dialog. Its title, body and button text come from TextClientInfo keys, and
    /// onEnterClick runs on confirm.
    /// </summary>
    public static void ShowNetWarning(GameLogicDelegateNoPam onEnterClick)
    {
        WebViewTest.Singleton.forceCloseWebview();
        MessageManager.instance.MessageBox(TextClientInfo.GetIns.GetText("110008")
            , TextClientInfo.GetIns.GetText("110152"), TextClientInfo.GetIns.GetText("300094"), onEnterClick);
    }
    /// <summary>
    /// Same as ShowNetWarning but with the server-side body text 110153.
    /// </summary>
    public static void ShowServerWarning(GameLogicDelegateNoPam onEnterClick)
    {
        WebViewTest.Singleton.forceCloseWebview();
        MessageManager.instance.MessageBox(TextClientInfo.GetIns.GetText("110008")
            , TextClientInfo.GetIns.GetText("110153"), TextClientInfo.GetIns.GetText("300094"), onEnterClick);
    }
    //连接中断,游戏大厅界面强制重登游戏;游戏界面直接关闭
    public static void ShowNetWarningLayer()
    {
        // Two-button dialog: the first action reconnects through MessageManager with a loading
        // screen, the second clears the UI through GameToLogin.
        WebViewTest.Singleton.forceCloseWebview();
        MessageManager.instance.
        MessageBox(TextClientInfo.GetIns.GetText("110008")
            , TextClientInfo.GetIns.GetText("110154")
            , TextClientInfo.GetIns.GetText("110156")
            , TextClientInfo.GetIns.GetText("110157")
            , MessageManager.instance.ReconnectWithLoading, GameToLogin);
    }
    //连接中断,游戏大厅界面强制重登游戏;游戏界面直接关闭
    public static void ShowServerWarningLayer()
    {
        // Same choice as ShowNetWarningLayer with body text 110155 for server-side disconnects.
        WebViewTest.Singleton.forceCloseWebview();
        MessageManager.instance.
        MessageBox(TextClientInfo.GetIns.GetText("110008")
            , TextClientInfo.GetIns.GetText("110155")
            , TextClientInfo.GetIns.GetText("110156")
            , TextClientInfo.GetIns.GetText("110157")
            , MessageManager.instance.ReconnectWithLoading, GameToLogin);
    }
    //进入登录
    public static void GameToLogin()
    {
        //清空场景以保证提示不受原界面的点击影响
        CPermanentUI.getPerInstance.DeletChildThis();
    }
    #endregion

    #region 预处理方式
    /// <summary>
    /// 处理Server返回的Error
    /// </summary>
    /// <param name="error"></param>
    public static bool ProcessReceiveError(MessagePacket mp)
    {
        // tem marks that the packet was an error protocol and has been consumed. logouterror picks
        // whether every pending request is cleared or only this one.
        bool tem = false;
        bool logouterror = false;
        switch (mp.protocolID)
        {
            //已经退出登录
            case 400:
                // For 400, CheckLoginResponse runs before RemoveMsgFormCatch because it needs to
                // find the original request in requestDict by matchID.
                CheckLoginResponse(mp);
                MessageManager.instance.RemoveMsgFormCatch(mp.matchID);
                Err_SDKLogout_NetCall(mp.buffer);
                tem = true;
                break;
            //游戏信息丢失
            case 401:
                Err_Del_NetCall(mp.buffer);
                tem = true;
                logouterror = true;
                break;
            //可重试层次的Err_Msg
            case 402:
                Err_Refresh_Msg_NetCall(mp.buffer);
                tem = true;
                break;
            //可以提示的错误
            case 403:
                Err_Show_Msg_NetCall(mp.buffer);
                tem = true;
                break;
            //空指针错误
            case 404:
                Err_Null_Msg_NetCall(mp.buffer);
                tem = true;
                break;
        }
        if (tem)
        {
            // Runs for each of 400 to 404 before the request cache is touched, so a failed login
            // request (1001) can still be detected and counted.
            CheckLoginResponse(mp);
            // Only 401 clears every pending request. The others drop just the request matched by
            // matchID.
            if (logouterror)
                MessageManager.instance.ClearRequestDict();
            else
                MessageManager.instance.RemoveMsgFormCatch(mp.matchID);
        }
        // True tells the caller the packet was an error and has already been handled here.
        return tem;
    }

    /// <summary>
    /// 检查当前接收错误信息是否是来自于登录制定的ID
    /// </summary>
    /// <param name="mp"></param>
    public static void CheckLoginResponse(MessagePacket mp)
    {
        // After login has succeeded, errors are no longer counted as login failures.
        if (loginState)
        {
            return;
        }

        MessagePacket requestPack = null;
        if (MessageManager.instance.requestDict.TryGetValue(mp.matchID, out requestPack))
        {
            // Only a reply to protocol 1001 counts as a failed login attempt.
            if (requestPack.protocolID == 1001)
            {
                LoginProcessFailed();
            }
        }
    }

    //检查当前发送指令是否是来自于登录
    public static bool CheckLoginRequest(MessagePacket mp)
    {
        if (loginState)
        {
            return false;
        }
        // The && short-circuits, so the failure counter is increased only for protocol 1001.
        return mp.protocolID == 1001 && LoginProcessFailed();
    }

    private static bool LoginProcessFailed()
    {
        // The failure count is kept in PlayerPrefs, so it survives restarts; nothing in this class
        // resets it. Counts 1 and 2 return false. Counts 3 to 5 lock login for 10 s. Count 6 and
        // above locks it for 60 s. For example, the third failure gives times 3 and
        // ForbidLogin(10).
        int times = PlayerPrefs.GetInt("LoginTimes", 0);
        times++;
        PlayerPrefs.SetInt("LoginTimes", times);
        Debug.Log("Login Err Times: " + times);
        if (times > 2 && times < 6)
        {
            ForbidLogin(10);
            return true;
        }

        if (times >= 6)
        {
            ForbidLogin(60);
            return true;
        }
        return false;
    }

    //检查是否是Push消息
    public static bool ProcessReceivePush(MessagePacket mp)
    {
        // Only protocol 201 is treated as a push. Returning false lets the caller handle the
        // packet another way.
        int protocolId = mp.protocolID;
        switch (protocolId)
        {
            case 201: 
                Net_Push_Message(mp.buffer);
                return true;
        }
        return false;
    }
    #endregion

    //通用提示
    public static void ErrNotice(string err)
    {
        CPermanentUI.getPerInstance.newWarningLayer(err, WarningLayerID.Determine);
    }

    //输入检查
    public static bool CheckSensitiveWord(string input)
    {
        // Each entry is trimmed and used as a regular expression, not a literal, so regex
        // metacharacters in the list take effect. The first match shows warning 110158 and returns
        // true; an empty list returns false.
        foreach (string word in GameData.sensitiveWord)
        {
            bool isMatch = Regex.IsMatch(input, word.Trim());
            if (isMatch)
            {
                CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110158"), WarningLayerID.Determine);
                return isMatch;
            }
        }
        return false;
    }

    //检查是否是数字或者字母
    public static bool CheckIsNumOrABC(string input)
    {
        // Requires at least one ASCII letter or digit and nothing else, so an empty string or any
        // non-ASCII character fails.
        bool isMatch = Regex.IsMatch(input, "^[a-zA-Z0-9]+$");
        return isMatch;
    }

    #region ==::== 锁定登录==::==
    public static void ForbidLogin(int sec)
    {
        // The lock length is always saved. The UI countdown starts only when a LoginUIMaster
        // instance exists.
        PlayerPrefs.SetInt("LoginForbidTime", sec);
        if (LoginUIMaster.instance)
        {
            LoginUIMaster.instance.CheckForbidLoginBlock();
            // The "waitforlogin" timer runs for sec seconds with a 0.5 s step and hides the wait
            // window at the end.
            GameTimer.GetIns.TimerStart("waitforlogin", sec, 0.5f, LoginUIMaster.instance.waitPanel.HideWaitWindows);
            LoginUIMaster.instance.ShowWaitForLogin(TextClientInfo.GetIns.GetText("110032"));
        }
    }
    #endregion
    #endregion

    #region ==::== 装备处理网络需求 ==::==
    /// <summary>
    /// 装备请求，只在其他界面调用
    /// </summary>
    public static void EquipListRequest()
    {
        // Protocol 11301 with an empty body. The reply is handled by EquipListResponse.
        byte[] bytepack = new byte[0];
        MessageManager.instance.SendMessageToGameSvr(11301, bytepack, EquipListResponse, true);
    }

    private static void EquipListResponse(byte[] msg)
    {
        EquipListResponse equipListResponse = Serialize.GetByteBuffer<EquipListResponse>(msg);
        Debuger.Log("equip init " + equipListResponse.equip.Count);
        // An empty equipment list keeps the previous local list and raises no event.
        if (equipListResponse.equip.Count > 0)
        {
            AttributeData.GetIns.useRoleData.equipList = CreateEquipFromServer(equipListResponse.equip.ToArray());
            if (Delegate.Equip_Init_Prepared != null)
            {
                Delegate.Equip_Init_Prepared();
            }
        }
        else
        {
            Debuger.LogWarning("no equip in data init");
        }
    }

    //创建本地的装备数组
    static List<EquipmentDataClass> CreateEquipFromServer(params EquipBaseInfo_tx[] equips)
    {
        // Builds one EquipmentDataClass per server entry, copying level, stage, star, unlock state
        // (is_open == 1) and unique id into BagId.
        List<EquipmentDataClass> tempList = new List<EquipmentDataClass>();
        for (int i = 0; i < equips.Length; i++)
        {
            EquipmentDataClass tempEquip = new EquipmentDataClass(equips[i].equip_id);
            tempEquip.SetEquipValue(equips[i].level, equips[i].stage, equips[i].star);
            tempEquip.Unlock = equips[i].is_open == 1;
            tempEquip.BagId = equips[i].unique_id;
            tempList.Add(tempEquip);
        }
        // Sorted by Part so the list order follows slot order rather than server order.
        tempList.Sort((a, b) => a.Part.CompareTo(b.Part));
        return tempList;
    }

    //升级
    static void EquipLevelUp(long bagid, int type, int count)
    {
        // Passes the matching EquipLevelUp(byte[]) overload as the NetCall, so the reply goes to
        // the level-up handler. EquipStageUp and EquipStarUp below follow the same pattern.
        EquipOperateRequest(bagid, type, count, EquipLevelUp);
    }

    //进阶
    static void EquipStageUp(long bagid, int type, int count)
    {
        EquipOperateRequest(bagid, type, count, EquipStageUp);
    }

    //升星
    static void EquipStarUp(long bagid, int type, int count)
    {
        EquipOperateRequest(bagid, type, count, EquipStarUp);
    }
    //基础请求
    static void EquipOperateRequest(long bagid, int type, int count, NetCall call)
    {
        // One request shape serves every operation. type selects it (1 level, 2 stage, 3 star, 4
        // unlock, as set by the public wrappers), and target carries the requested value.
        EquipOperateRequest eor = new EquipOperateRequest();
        eor.unique_id = bagid;
        eor.role_id = AttributeData.GetIns.useRoleData.job_id;
        eor.type = type;
        eor.target = count;
        byte[] bytepack = Serialize.GetProtocolBuffer<EquipOperateRequest>(eor);
        // All operations share protocol 11302; only the callback tells them apart.
        MessageManager.instance.SendMessageToGameSvr(11302, bytepack, call, true);
    }

    static void EquipOperateResponse(byte[] msg, GameLogicDelegateByLong callback)
    {
        EquipOperateResponse eor = Serialize.GetByteBuffer<EquipOperateResponse>(msg);
        if (eor.equip.Count > 0)
        {
            // The list index comes from the last decimal digit of equip_id minus one, for example
            // equip_id 1203 gives index 2. This relies on equipList being ordered the same way.
            EquipmentDataClass tempEquip = AttributeData.GetIns.useRoleData.equipList[eor.equip[0].equip_id % 10 - 1];
            tempEquip.SetEquipValue(eor.equip[0].level, eor.equip[0].stage, eor.equip[0].star);
            //开启
            tempEquip.Unlock = eor.equip[0].is_open == 1;
            // Equipment power is recomputed after the values change and before any listener runs,
            // so handlers see the updated total.
            AttributeData.GetIns.useRoleData.MathEquipmentForce();
            if (Delegate.Equip_Operate_Response != null)
            {
                Delegate.Equip_Operate_Response();
            }
            // The general Equip_Operate_Response fires first, then the operation-specific callback
            // with the equipment's unique id.
            if (callback != null)
            {
                callback(eor.equip[0].unique_id);
            }
        }
        else
        {
            Debuger.LogWarning("no equip in data operate");
        }
        // The bag is reloaded whether or not equipment came back in the reply.
        Bagpack_Init();
    }

    static void EquipLevelUp(byte[] msg)
    {
        EquipOperateResponse(msg, Delegate.Equip_LevelUp_Response);
    }
    static void EquipStageUp(byte[] msg)
    {
        EquipOperateResponse(msg, Delegate.Equip_StageUp_Response);
        // After a stage-up, the advance hint is re-evaluated against the new levels and costs.
        CheckEquipCanQuality();
    }
    static void EquipStarUp(byte[] msg)
    {
        EquipOperateResponse(msg, Delegate.Equip_StarUp_Response);
        CheckEquipCanStar();
    }
    static void EquipUnlock(byte[] msg)
    {
        EquipOperateResponse(msg, Delegate.Equip_Unlock_Response);
    }

    static void CheckEquipCanQuality()
    {
        foreach (EquipmentDataClass equipData in AttributeData.GetIns.useRoleData.equipList)
        {
            // The advance hint is shown (state 0) as soon as any piece is at max level, below max
            // quality and its quality cost is affordable. Otherwise it is hidden (state -1).
            if (equipData.Level >= equipData.LevelMax && Client.CheckCostEnough(equipData.QualityCost) && equipData.Quality < equipData.QualityMax)
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.EquipmentAdv, 0);
                return;
            }
        }
        AttributeData.GetIns.SetSpokesState(SpokesModule.EquipmentAdv, -1);
    }

    static void CheckEquipCanStar()
    {
        foreach (EquipmentDataClass equipData in AttributeData.GetIns.useRoleData.equipList)
        {
            // The star hint needs the piece unlocked, below max stars and its star cost
            // affordable. The first match stops the scan.
            if (equipData.Unlock == true && equipData.Star < equipData.StarMax && Client.CheckCostEnough(equipData.StarCost))
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.EquipmentStar, 0);
                return;
            }
        }
        AttributeData.GetIns.SetSpokesState(SpokesModule.EquipmentStar, -1);
    }

    #region ==> 外部提供的交互接口
    //升级
    public static void EquipLevelUp(long bagid, int targetLevel)
    {
        // targetLevel is the absolute level requested and is sent as the request's target.
        EquipLevelUp(bagid, 1, targetLevel);
    }
    public static void EquipUnLock(long bagid)
    {
        // Unlock always sends target 1.
        EquipOperateRequest(bagid, 4, 1, EquipUnlock);
    }
    //进阶
    public static void EquipQualityUp(long bagid, int targetQuality)
    {
        EquipStageUp(bagid, 2, targetQuality);
    }
    //升星
    public static void EquipStarUp(long bagid, int targetStar)
    {
        EquipStarUp(bagid, 3, targetStar);
    }
    #endregion
    #endregion

    #region ==::== 的需求 合成道具类 ==::==

    //当前需求扣除的CostClass
    public static bool HaveItem(string id, int cost, MessagePacket msg)
    {
        Debuger.Log(id);
        Debuger.Log(cost);
        costClass cc = new costClass();
        // int.Parse throws on a non-numeric id, so id must be a decimal item id.
        cc.id = int.Parse(id);
        cc.count = cost;
        List<costClass> ccList = new List<costClass>();
        ccList.Add(cc);
        return HaveItem(ccList, msg);
    }

    public static bool HaveItem(List<costClass> costs, MessagePacket msg)
    {
        return true;
    }

    private static void HaveItemSend()
    {
        // Sends the request parked in the shared static sessionMsg. HaveItemRemove discards it
        // instead.
        MessageManager.instance.SendMsg(sessionMsg);
    }
    private static void HaveItemRemove()
    {
        sessionMsg = null;
    }

    //提供数据化的请求
    private static List<ItemDataClass> MertialInitFromServer(params MertialInfo[] data)
    {
        List<ItemDataClass> tempData = new List<ItemDataClass>();
        for (int i = 0; i < data.Length; i++)
        {
            // Item type is decided by the ItemDataClass built from props_id. Dragon items are
            // returned but not added to GameData.me.Bag.
            ItemDataClass temp = new ItemDataClass(data[i].props_id);
            temp.BagId = data[i].unique_id;
            temp.Count = data[i].props_amount;
            temp.Temp = data[i].istemp == 1 ? true : false;
            if (temp.Use_type != ItemUseType.DragonItem)
            {
                // Bag entries are keyed by the server unique id, so each unique id can be added
                // only once.
                GameData.me.Bag.Add(temp.BagId, temp);
            }
            tempData.Add(temp);
        }
        return tempData;
    }

    public static void MoneyItemUseRequest(long uniqueid, int useCount)
    {
        MoneyItemsUseRequest useResquest = new MoneyItemsUseRequest();
        // unique_id and count are parallel lists. This request fills one pair with a single item.
        useResquest.unique_id.Add(uniqueid);
        useResquest.count.Add(useCount);
        byte[] bytepack = Serialize.GetProtocolBuffer(useResquest);
        MessageManager.instance.SendMessageToGameSvr(11304, bytepack, MoneyItenUseResponse, true);
    }

    public static void MoneyItenUseResponse(byte[] msg)
    {
        MoneyItemsUseResponse useResponse = Serialize.GetByteBuffer<MoneyItemsUseResponse>(msg);

        List<List<CReward_Data>> reward = null;
        // The item is read before the counts are updated, because an item used up is removed from
        // the bag in the loop below.
        ItemDataClass itemData = GameData.me.Bag[useResponse.unique_id[0]] as ItemDataClass;
        // Chests convert their reward nodes with the flag true, other items with false.
        if (itemData.Use_type == ItemUseType.Chest)
        {
            //您获得了如下奖励
            reward = GetLottery(useResponse.awardnodelist, true);
        }
        else
        {
            reward = GetLottery(useResponse.awardnodelist, false);
        }

        for (int i = 0; i < useResponse.unique_id.Count; i++)
        {
            // The server returns new absolute counts, matched to unique_id by index. A count of 0
            // or less removes the entry, and ids no longer in the bag are skipped.
            if (GameData.me.Bag.ContainsKey(useResponse.unique_id[i]))
            {
                GameData.me.Bag[useResponse.unique_id[i]].Count = useResponse.count[i];
                if (GameData.me.Bag[useResponse.unique_id[i]].Count <= 0)
                {
                    GameData.me.Bag.RemoveAt(useResponse.unique_id[i]);
                }
            }
        }
        // The bag refresh is raised before MoneyItemUseSuccess, so listeners of the use event see
        // the updated bag.
        if (Delegate.Bagpack_Init_Prepared != null)
        {
            Delegate.Bagpack_Init_Prepared();
        }

        if (Delegate.MoneyItemUseSuccess != null)
        {
            UIEventArgs evt = new UIEventArgs();
            evt.Arg.Add("item", itemData);
            evt.Arg.Add("award", reward);
            Delegate.MoneyItemUseSuccess(evt);
        }

        // Money totals are requested last, after the local bag and listeners are updated.
        GetAllMoney();
    }

    #endregion

    #region ==::== 场景加载 ==::==
    private static void LoadToScene(string nextSceneName, string[] data)
    {
        Application.LoadLevel(SceneName.LoadingScene.ToString());
    }

    /// <summary>
    /// 加载菜单场景
    /// </summary>
    public static void LoadToMenuScene()
    {
        Debuger.Log("原来界面打开1");
    }

    /// <summary>
    /// 加载登录场景
    /// </summary>
    public static void LoadToLoginScene()
    {
        Debuger.Log("原来界面打开2");
    }

    /// <summary>  
    /// 新手引导  
    /// </summary>  
    public static void LoadToNewbieScene(string newBieScene)
    {
        Debuger.Log("原来界面打开3");
    }

    /// <summary>
    /// 加载游戏场景(可逆)
    /// </summary>
    public static void LoadToLevelScene(string lid)
    {
        Debuger.Log("原来界面打开4");
    }
    #endregion

    #region ==::== 各种登录和注册方式 ==::==
    public static void switchToAccountServer()
    {
        // Points the shared socket settings at the account server. int.Parse throws if the port
        // setting is not numeric.
        GameData.SocketAddress = GameData.GetSetting("account_host");
        GameData.SocketPort = int.Parse(GameData.GetSetting("account_port"));
    }

    public static void Regediter_ByUsername(string username, string userpass, string confirmpass)
    {
        // The checks run in this order, and only the first failing one shows a prompt: empty
        // username, empty password, sensitive words in the username, then password confirmation.
        if (username == string.Empty)
        {
            ErrNotice("请输入用户名");
        }
        else if (userpass == string.Empty)
        {
            ErrNotice("请输入密码");
        }
        else
        {
            if (CheckSensitiveWord(username))
            {
                return;
            }

            // Credentials go into GameData only after confirmation matches. Regedit reads them
            // from there.
            if (userpass == confirmpass)
            {
                GameData.userName = username;
                GameData.userPass = userpass;
                Regedit();
            }
            else
            {
                ErrNotice("密码和确认密码必须相同");
            }
        }
    }

    public static void Regedit()
    {
        // Username and password must each be 6 to 11 characters and alphanumeric. For example
        // "abc12" fails with 5 characters, and "abcdefghijkl" fails with 12.
        if (GameData.userName.Length < 6)
        {
            CPermanentUI.getPerInstance.newWarningLayer("用户名长度不足6位", WarningLayerID.Determine);
            return;
        }

        if (GameData.userPass.Length < 6)
        {
            CPermanentUI.getPerInstance.newWarningLayer("密码长度不够", WarningLayerID.Determine);
            return;
        }

        if (GameData.userName.Length >= 12)
        {
            CPermanentUI.getPerInstance.newWarningLayer("用户名过长", WarningLayerID.Determine);
            return;
        }

        if (GameData.userPass.Length >= 12)
        {
            CPermanentUI.getPerInstance.newWarningLayer("密码过长", WarningLayerID.Determine);
            return;
        }

        if (!CheckIsNumOrABC(GameData.userName) || !CheckIsNumOrABC(GameData.userPass))
        {
            CPermanentUI.getPerInstance.newWarningLayer("只可以输入字母和数字", WarningLayerID.Determine);
            return;
        }
        // Registration uses protocol 1003, like Login_ByUsername; type 1 in the request body and
        // the reply status tell them apart.
        RegeditUser_Socket(new NetCall(OnLoginConnectServerOK_NetCall), 1003);
    }
    //游戏端登录服务器指令
    public static void RegeditUser_Socket(NetCall nc, int proid)
    {
        AccountLoginRequest loginResquest = new AccountLoginRequest();
        loginResquest.account = GameData.userName;
        loginResquest.password = GameData.userPass;
        loginResquest.type = 1;
        byte[] bytepack = null;
        // The body is built before the socket target switches. The switch must happen before
        // sending so the message goes to the account server.
        bytepack = Serialize.Gamelogic_Serialize<AccountLoginRequest>(loginResquest);
        //切换到帐号服的IP端口上去
        switchToAccountServer();
        MessageManager.instance.SendMessageToGameSvr(proid, bytepack, nc, true);
    }

    public static void OnLoginConnectServerOK_NetCall(byte[] msg)
    {
        AccountLoginResponse data = Serialize.Gamelogic_Deserialize<AccountLoginResponse>(msg);
        Debuger.Log("data.status" + data.status);
        if (data != null)
        {
            switch (data.status)
            {
                // Status 1 is a login and 2 a registration. Both store sid as sessionID and token
                // and save the nickname and sid to PlayerPrefs before FirstTimeLogin continues the
                // flow.
                case 1:
                    GameData.sessionID = data.sid;
                    token = data.sid;
                    PlayerPrefs.SetString("usernickname", GameData.userName);
                    Debuger.Log("登录成功");
                    LoginAccount t = new LoginAccount(-1, -1, -1, data.sid, data.puid);
                    //记录每一次连接到的帐号，认定为最后登录的情况
                    PlayerPrefs.SetString("userOpenid", data.sid);
                    FirstTimeLogin.instance.OnAccountLoginOK();
                    break;
                case 2:
                    GameData.sessionID = data.sid;
                    token = data.sid;
                    Debuger.Log(GameData.userName);
                    PlayerPrefs.SetString("usernickname", GameData.userName);
                    Debuger.Log("注册成功");
                    CPermanentUI.getPerInstance.newWarningTimeLayer("注册成功，即将进入游戏");
                    LoginAccount t2 = new LoginAccount(-1, -1, -1, data.sid, data.puid);
                    //记录每一次连接到的帐号，认定为最后登录的情况
                    PlayerPrefs.SetString("userOpenid", data.sid);
                    FirstTimeLogin.instance.OnAccountLoginOK();
                    break;
                // 201, 202 and 203 only show a warning. Any other status does nothing.
                case 201:
                    CPermanentUI.getPerInstance.newWarningLayer("用户已存在", WarningLayerID.Determine);
                    break;
                case 202:
                    CPermanentUI.getPerInstance.newWarningLayer("密码错误", WarningLayerID.Determine);
                    break;
                case 203:
                    CPermanentUI.getPerInstance.newWarningLayer("用户不存在", WarningLayerID.Determine);
                    break;
            }
        }
    }

    public static void Login_ByUsername(string username, string userpass)
    {
        // Credentials are stored even when validation then fails.
        GameData.userName = username;
        GameData.userPass = userpass;

        if (username == string.Empty)
        {
            ErrNotice("请输入用户名");
            return;
        }
        if (userpass == string.Empty)
        {
            ErrNotice("请输入密码");
            return;
        }
        // Uses the same reply handler as registration, so both flows finish in
        // OnLoginConnectServerOK_NetCall.
        LoginConnectServer_Socket(new NetCall(OnLoginConnectServerOK_NetCall), 1003);
    }
    #endregion
}
