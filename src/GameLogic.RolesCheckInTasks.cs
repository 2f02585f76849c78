/*
 * Client-side game logic that sends requests to the game server and folds the replies into the
 * shared player state: login, server push notices, newbie-guide progress, quality setting, role
 * list, buying and using roles, string encryption, monthly sign-in and tasks. Most features follow
 * one pattern: a public method builds a protobuf message, serializes it and passes it to
 * MessageManager with a protocol number and a callback. That callback deserializes the reply,
 * updates the AttributeData and GameData singletons, then raises the matching GameLogic.Delegate
 * event if anyone has subscribed. Two static fields, tasktype and taskIdGetAward, carry context
 * from a task request to its reply. Each task reply ends by recomputing the task prompt and spokes
 * badges through CheckTaskHasAward.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using proto_file.game.dragon;

/// <summary>
/// 所有GameLogic 需要暴露出去的方法都要放在这里.
/// </summary>
public static partial class GameLogic
{
    #region 连接服务器 登陆
    /// <summary>
    /// 连接登陆Socket Server
    /// </summary>
    /// <param name="nc"></param>
    /// <param name="proid"></param>
    public static void LoginConnectServer_Socket(NetCall nc, int proid)
    {
        // Credentials come straight from GameData, so userName and userPass must already be filled
        // in before this is called.
        proto_file.game.dragon.AccountLoginRequest info = new proto_file.game.dragon.AccountLoginRequest();
        info.account = GameData.userName;
        info.password = GameData.userPass;
        // The login type is sent as the fixed value 2 on every call from this method.
        info.type = 2;

        byte[] sendinfo = null;
        sendinfo = Serialize.Gamelogic_Serialize<AccountLoginRequest>(info);

		// The switch is made before the send, so any connection change it makes is already in
		// place when the login packet goes out.
		switchToAccountServer();
        // The caller supplies both the protocol id and the reply callback, so this method only
        // builds and sends the packet and never reads the reply itself.
        MessageManager.instance.SendMessageToGameSvr(proid, sendinfo, nc, true);
    }

    #endregion
    #region Socket (游戏服连接)监听 处理器
    public static void Net_Push_Message(Byte[] msg)
    {
        // The hex text is built with two lowercase digits per byte, for example bytes 0x0A 0xFF
        // give "0aff".
        StringBuilder s = new StringBuilder(msg.Length * 2);
        for (int i = 0; i < msg.Length; i++)
        {
            s.AppendFormat("{0:x2}", msg[i]);
        }
        // Decodes the push as a ChangeStateList; a null result, such as from an unreadable buffer,
        // causes nothing to happen.
        ChangeStateList OpenItems_Changed = Serialize.GetByteBuffer<ChangeStateList>(msg);
        if (OpenItems_Changed != null)
        {
            // Only the id list is passed on, so each push id is handled on its own in
            // Net_Push_List.
            Net_Push_List(OpenItems_Changed.ids);
        }
    }

    /// <summary>
    /// 处理 推送消息
    /// </summary>
    /// <param name="list"></param>
    public static void Net_Push_List(List<int> list)
    {
        // Ids are handled in arrival order. A repeated id runs its handler again. Ids that match
        // no case fall through the switch and are ignored.
        for (int i = 0; i < list.Count; i++)
        {
            // The raw int is cast with no range check, so an unknown number becomes an enum value
            // that no case matches.
            ENetPushMsg iNetPushID = (ENetPushMsg)list[i];
            switch (iNetPushID)
            {
                case ENetPushMsg.Net_Push_Assignment:
                    break;
                case ENetPushMsg.Net_Push_Mail:
                    // A mail push shows the permanent mail prompt and also sets the Email spokes
                    // state. Both steps are needed for the notice to appear in both places.
                    NetPusg_Mail();
                    AttributeData.GetIns.SetSpokesState(SpokesModule.Email);
                    break;
                case ENetPushMsg.Net_Push_Activity:
                    // An activity push does the same as mail, but for the activities prompt and
                    // the Activity spokes module.
                    NetPusg_Activity();
                    AttributeData.GetIns.SetSpokesState(SpokesModule.Activity);
                    break;
            }
        }
    }

    static void NetPusg_Activity()
    {
        // Shows the activities prompt on the permanent UI layer. No data is fetched here.
        CPermanentUI.getPerInstance.setPromptType(Prompt_ID.activities);
    }

    static void NetPusg_Mail()
    {
        // Shows the mail prompt on the permanent UI layer. No data is fetched here.
        CPermanentUI.getPerInstance.setPromptType(Prompt_ID.mail);
    }

    static void Back_Net_Push(List<int> listId)
    {
        // Acknowledges push ids by copying all of them into a RogerThat message.
        RogerThat rothat = new RogerThat();
        rothat.ids.AddRange(listId);
        Byte[] sendInfo = null;
        sendInfo = GameLogic.Serialize.GetProtocolBuffer<proto_file.game.dragon.RogerThat>(rothat);
        // Protocol 20002 is sent with a null callback, so no reply is handled for this
        // acknowledgement.
        MessageManager.instance.SendMessageToGameSvr(20002, sendInfo, null, true);
    }
    #endregion

    #region 新手引导

    /// <summary>
    /// 新手引导请求
    /// </summary>
    /// <param name="newbieid">Newbieid.</param>
    public static void SetNewbieSchedule(int newbieid)
    {
        // Reports that the player has reached a newbie-guide step. The reply arrives in
        // SetNewbieSchedule_NetCall through protocol 131.
        SetNewbieRequest newbieRequest = new SetNewbieRequest();

        newbieRequest.newbieid = newbieid;

        Byte[] sendInfo = GameLogic.Serialize.GetProtocolBuffer<SetNewbieRequest>(newbieRequest);
        MessageManager.instance.SendMessageToGameSvr(131, sendInfo, SetNewbieSchedule_NetCall, true);
    }
    public static void SetNewbieSchedule_NetCall(Byte[] msg)
    {
        // The server echoes back a newbie id. That id is treated as a guide type, the same value
        // SetNewbieGuideOver derives from trigger keys.
        SetNewbieResponse newbieResponse = GameLogic.Serialize.Gamelogic_Deserialize<SetNewbieResponse>(msg);

        int guideType = newbieResponse.newbieid;

        // The cleanup runs only the first time a type finishes. If the type is already in
        // newbieGuideList, its triggers are taken as removed already.
        if (!AttributeData.GetIns.newbieGuideList.Contains((ENewbieModule)guideType))
        {
            SetNewbieGuideOver(guideType);
        }

        // Listeners are told after local state is updated, so they see the finished guide already
        // removed.
        if (Delegate.OnSetNewbieResponse != null)
        {
            Delegate.OnSetNewbieResponse();
        }
    }
    static void SetNewbieGuideOver(int newbieOverId)
    {
        // Keys are collected first and removed after the loop, because removing entries from a
        // Dictionary while enumerating it throws InvalidOperationException.
        List<int> removeKeys = new List<int>();
        foreach (var trigger in AttributeData.GetIns.newbieGuideDataDic)
        {
            // The guide type is the hundreds-and-thousands part of the key. For key 120305: 120305
            // % 10000 = 305, then 305 / 100 = 3. Abs keeps negative keys on the same type: -120305
            // % 10000 = -305, which becomes 305, then 3.
            int guideType = Mathf.Abs(trigger.Key % 10000) / 100;
            if (newbieOverId == guideType)
            {
                //首先从玩家数据集合里面移除已完成的项
                removeKeys.Add(trigger.Key);
                // The Contains check keeps newbieGuideList free of duplicates when several
                // triggers share one guide type.
                if (!AttributeData.GetIns.newbieGuideList.Contains((ENewbieModule)guideType))
                {
                    AttributeData.GetIns.newbieGuideList.Add((ENewbieModule)guideType);
                }
            }
        }
        // This guard only skips an empty loop. Removing nothing has the same effect.
        if (removeKeys.Count > 0)
        {
            for (int i = 0; i < removeKeys.Count; i++)
            {
                AttributeData.GetIns.newbieGuideDataDic.Remove(removeKeys[i]);
            }
        }
    }
    /// <summary>
    /// 这里是游戏进入场景时候将已经完成的新手引导删除.
    /// </summary>
    /// <param name="guideIds"></param>
    public static void InitNewbieList(List<int> guideIds)
    {
        // The finished-guide list is rebuilt from scratch, so entries from an earlier session do
        // not survive the reload.
        AttributeData.GetIns.newbieGuideList.Clear();
        // Each id is stored as its absolute value, so -3 and 3 both record module 3.
        AttributeData.GetIns.newbieGuideList.AddRange(guideIds.ConvertAll<ENewbieModule>(a => (ENewbieModule)Mathf.Abs(a)));
        List<int> removeKeys = new List<int>();
        foreach (var trigger in AttributeData.GetIns.newbieGuideDataDic)
        {
            // Uses the same key-to-type mapping as SetNewbieGuideOver. For key 40712: 40712 %
            // 10000 = 712, then 712 / 100 = 7.
            int guideType = Mathf.Abs(trigger.Key % 10000 / 100);
            if (guideIds.Contains(guideType))
            {
                removeKeys.Add(trigger.Key);
            }
        }
        // Removal happens after enumeration, for the same reason as in SetNewbieGuideOver.
        for (int i = 0; i < removeKeys.Count; i++)
        {
            AttributeData.GetIns.newbieGuideDataDic.Remove(removeKeys[i]);
        }
    }
    #endregion

    #region Tools
    /// <summary>
    /// 设置游戏质量
    /// </summary>
    public static void PlayerSettings_Quality(string state)
    {
        // Only the exact string "0" selects low quality. Any other value, null included, selects
        // high.
        if (state == "0")
        {
            PlayerSettings_SetQuality_Low();
        }
        else
        {
            PlayerSettings_SetQuality_Heigh();
        }
    }
    /// <summary>
    /// 把质量设置为高
    /// </summary>
    /// 
    public static void PlayerSettings_SetQuality_Heigh()
    {
        // The choice is stored under the "useSetPP" PlayerPrefs key as "1", and the flag is set in
        // memory for the current session.
        PlayerPrefs.SetString("useSetPP", "1");
        GameData.isHighQuality = true;
    }
    /// <summary>
    /// 把质量设置为低
    /// </summary>
    public static void PlayerSettings_SetQuality_Low()
    {
        // Stores "0" under the same key, the value PlayerSettings_Quality maps back to low.
        PlayerPrefs.SetString("useSetPP", "0");
        GameData.isHighQuality = false;
    }

    #endregion
    #region 角色列表信息
#region 请求服务器 信息 角色列表

    public static void RoleListInit()
    {
       
            // Sends the request at once. The role data is filled in later, when OnRoleListResponse
            // runs.
            RoleListRequest();

    }

    static void RoleListRequest()
    {
        // The role-list request has an empty payload, because protocol 11405 alone tells the
        // server what is asked.
        Byte[] buffer = new byte[0];
        MessageManager.instance.SendMessageToGameSvr(11405, buffer, OnRoleListResponse, true);
    }

    static void OnRoleListResponse(Byte[] buffer)
    {
        // The role-list, buy-role and use-role replies all decode as RoleListResponse.
        RoleListResponse response = Serialize.Gamelogic_Deserialize<RoleListResponse>(buffer);

        //添加数据
        RoleListInit(response.jobnode);
        //处理逻辑
        if (Delegate.OnRoleInitResponse != null)
        {
            // Listeners are raised only after RoleListInit has updated every listed role.
            Delegate.OnRoleInitResponse();
        }
    }

#endregion


    /// <summary>
    /// Only the roles the server lists are updated; roles that are not listed keep their current
    /// state.
    /// </summary>
    static void RoleListInit(List<JobState> jobList)
    {
        for (int i = 0; i < jobList.Count; i++)
        {
            // Each job id must already be a key in GameData.me.roleDataDic, because its entry is
            // updated in place and never created here.
            RoleData data = GameData.me.roleDataDic[jobList[i].job];
            data.unlockState = jobList[i].state;
            data.duration = jobList[i].duration;

            // An empty equip list from the server keeps the current equipment. A non-empty list
            // replaces it, and equipment force is worked out again.
            if (jobList[i].equip.Count > 0)
            {
                data.equipList.Clear();
                data.equipList.AddRange(CreateEquipFromServer(jobList[i].equip.ToArray()));
                data.MathEquipmentForce();
            }

            // A role with state 0 and time left starts a countdown timer. Its key is "role" plus
            // the job id, for example "role3" for job 3. It ticks every 1 second and calls
            // LockRole on that role.
            if (jobList[i].state == 0 && jobList[i].duration > 0)
            {
                //之前有闹bug 因为职业的赛选是通过key 所以给key统一先这样做
                GameTimer.GetIns.TimerStart(string.Concat("role" , jobList[i].job.ToString()), jobList[i].duration, 1f, GameData.me.roleDataDic[jobList[i].job].LockRole);
            }

        }
    }

#region 购买角色信息

    /// <summary>
    /// 购买角色正式数据.
    /// </summary>
    /// <param name="job"></param>
    /// <param name="day"></param>
    public static void BuyRoleData(int job, int day)
    {
        // Sends the job and the number of days to buy. The reply goes to OnBuyRoleResponse through
        // protocol 11406.
        BuyRoleRequest request = new BuyRoleRequest();
        request.job = job;
        request.days = day;

        byte[] sendinfo = Serialize.Gamelogic_Serialize<BuyRoleRequest>(request);

        MessageManager.instance.SendMessageToGameSvr(11406, sendinfo, OnBuyRoleResponse, true);
    }

    public static void OnBuyRoleResponse(Byte[] msg)
    {
        // A purchase reply carries the updated role list, so it goes through the same RoleListInit
        // path as the full role list.
        RoleListResponse response = Serialize.Gamelogic_Deserialize<RoleListResponse>(msg);
        //添加数据
        RoleListInit(response.jobnode);
        // Currency balances are fetched again after a purchase, and listeners are raised
        // afterwards.
        GetAllMoney();
        //处理逻辑
        if (Delegate.OnRoleBuyResponse != null)
        {
            Delegate.OnRoleBuyResponse();
        }
    }

    #endregion


#region 使用角色信息

    public static void UseRoleData(int job)
    {
        // Asks to switch the active role to this job through protocol 11407.
        UseRoleRequest request = new UseRoleRequest();
        request.job=job;
        byte[] sendinfo = Serialize.Gamelogic_Serialize<UseRoleRequest>(request);

        MessageManager.instance.SendMessageToGameSvr(11407, sendinfo, OnUseRoleDataResponse, true);
    }

    public static void OnUseRoleDataResponse(Byte[] msg)
    {
        RoleListResponse response = Serialize.Gamelogic_Deserialize<RoleListResponse>(msg);
        // Only the first job in the reply is used. An empty reply leaves the active role unchanged
        // but still raises OnRoleUseResponse.
        if (response.jobnode.Count > 0)
        {
            // The new active role is built from the chosen job's data at the current active role's
            // level, so the level carries over across the switch. Equipment force is then worked
            // out again for the new object.
            AttributeData.GetIns.useRoleData = AttributeData.GetIns.roleDataDic[response.jobnode[0].job].upRoleData(AttributeData.GetIns.useRoleData.iLevel);
            AttributeData.GetIns.useRoleData.MathEquipmentForce();
        }
        //处理逻辑
        if (Delegate.OnRoleUseResponse != null)
        {
            Delegate.OnRoleUseResponse();
        }
    }

#endregion

    #endregion
    /// <summary>
    /// Encrypt the specified toEncrypt and aeskey.
    /// </summary>
    /// <param name="toEncrypt">To encrypt.</param>
    /// <param name="aeskey">Aeskey.</param>
    /// 加密
    public static string Encrypt(string toEncrypt, string aeskey)
    {
        // The key is the UTF-8 bytes of aeskey. Its byte length must be a valid Rijndael key size
        // (16, 24 or 32), or setting Key throws.
        byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(aeskey);
        byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(toEncrypt);
        System.Security.Cryptography.RijndaelManaged rDel = new System.Security.Cryptography.RijndaelManaged();
        rDel.Key = keyArray;
        // ECB mode needs no IV, so the same plaintext and key always give the same Base64 output.
        // Decrypt must use the same mode and padding.
        rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
        rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
        System.Security.Cryptography.ICryptoTransform cTransform = rDel.CreateEncryptor();
        // PKCS7 padding rounds the output up to whole 16-byte blocks. A 5-byte input gives 16
        // bytes, and a 16-byte input gives 32.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return System.Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    /// <summary>
    /// Decrypt the specified toDecrypt and aeskey.
    /// </summary>
    /// <param name="toDecrypt">To decrypt.</param>
    /// <param name="aeskey">Aeskey.</param>
    /// 解密
    public static string Decrypt(string toDecrypt, string aeskey)
    {
        byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(aeskey);
        // Input must be Base64 text as produced by Encrypt. Invalid Base64 throws FormatException
        // before any decryption takes place.
        byte[] toEncryptArray = System.Convert.FromBase64String(toDecrypt);
        System.Security.Cryptography.RijndaelManaged rDel = new System.Security.Cryptography.RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
        rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
        System.Security.Cryptography.ICryptoTransform cTransform = rDel.CreateDecryptor();
        // A wrong key or corrupted data usually fails the PKCS7 padding check and throws
        // CryptographicException.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        // The decrypted bytes are read as UTF-8, which matches the encoding Encrypt used.
        return System.Text.Encoding.UTF8.GetString(resultArray);
    }

    #region 签签签签签签签签签签签

    //请求月签的信息
    public static void SignStatusRequest()
    {
        // The monthly sign-in status request has an empty payload and is sent as protocol 11101.
        Byte[] buffer = new byte[0];
        MessageManager.instance.SendMessageToGameSvr(11101, buffer, OnSignStatusResponse, true);
    }

    static void OnSignStatusResponse(Byte[] msg)
    {
        // The bytes overload only decodes the reply and hands it to the overload that takes the
        // decoded message, where all state changes happen.
        SignStatusResponse response = Serialize.GetByteBuffer<SignStatusResponse>(msg);
        OnSignStatusResponse(response);
    }

    /// <summary>
    /// 数据设置更新
    /// </summary>
    /// <param name="data"></param>
    static void OnSignStatusResponse(SignStatusResponse data)
    {
        //改变签到次数
        for (int i = 0; i < AttributeData.GetIns.signRewardDataList.Count; i++)
        {
            // Every day is cleared before marking, so a smaller count from the server correctly
            // un-marks days.
            AttributeData.GetIns.signRewardDataList[i].beSign = 0; //先全重设一次
        }

        // The first already_sign_days rewards are marked as signed. For 3 days, indices 0, 1 and 2
        // are set to 1. The count must not be larger than signRewardDataList, or indexing fails.
        for (int i = 0; i < data.already_sign_days; i++)
        {
            AttributeData.GetIns.signRewardDataList[i].beSign = 1;
        }

        AttributeData.GetIns.signRewardCount = data.already_sign_days;
        AttributeData.GetIns.continueSigned = data.continuous_sign_days;
        AttributeData.GetIns.signTimeLeave = data.surplus_times;
        // is_sign is an int flag, where 0 means not signed today and any other value means signed.
        AttributeData.GetIns.todayhadSigned = (data.is_sign == 0 ? false : true);

        if (Delegate.OnSignStatusResponse != null)
        {
            // UI listeners receive the raw server values under the keys "days", "issign" and
            // "times", not the adjusted AttributeData fields.
            UIEventArgs args = new UIEventArgs();
            args.Arg.Add("days", data.already_sign_days);
            args.Arg.Add("issign", data.is_sign);
            args.Arg.Add("times", data.surplus_times);
            Delegate.OnSignStatusResponse(args, null);
        }
    }

    //请求签到  //日签
    public static void SignInRequest(int signtype)
    {
        // The empty buffer is replaced by the serialized request below.
        Byte[] buffer = new byte[0];
        SignInRequest sendmsg = new SignInRequest();
        // stype picks the kind of sign-in. Only 1 and 2 are handled in the reply: 1 marks today as
        // signed, and 2 uses up a make-up sign-in.
        sendmsg.stype = signtype;
        buffer = Serialize.GetProtocolBuffer<SignInRequest>(sendmsg);

        MessageManager.instance.SendMessageToGameSvr(11102, buffer, OnSignInResponse, true);
        Debuger.Log("send 11102");
    }

    static void OnSignInResponse(Byte[] msg)
    {
        SignInResponse response = Serialize.GetByteBuffer<SignInResponse>(msg);

        AttributeData.GetIns.signRewardCount = response.already_sign_days;
         
        AttributeData.GetIns.continueSigned = response.continuous_sign_days;

        // Once today is marked as signed, it stays marked, so a later type-2 reply cannot clear
        // it.
        if (!AttributeData.GetIns.todayhadSigned)
            AttributeData.GetIns.todayhadSigned = response.stype == 1;

         
        if (response.stype == 2)
        {
            // A type-2 sign-in uses one remaining attempt and subtracts the diamond price. The
            // price is the first entry parsed from the "signed_price" base config, and it is
            // subtracted on the client without a balance refresh from the server.
            AttributeData.GetIns.signTimeLeave--;
            GameData.me.Coins[CoinType.Diamond].Count -= costClass.GetList(GameData.baseConfig["signed_price"])[0].count;
		 
        }
        
         
        
        // The signed marks are rebuilt the same way as in the status handler, so both replies
        // leave the list in the same form.
        for (int i = 0; i < AttributeData.GetIns.signRewardDataList.Count; i++)
        {
            AttributeData.GetIns.signRewardDataList[i].beSign = 0; //先全重设一次
        }
         
        for (int i = 0; i < response.already_sign_days; i++)
        {
            AttributeData.GetIns.signRewardDataList[i].beSign = 1; 
        }


        if (Delegate.OnSignInResponse != null)
        {
            UIEventArgs args = new UIEventArgs();

            args.Arg.Add("days", response.already_sign_days);
            // Rewards are turned into display lists and shown in a reward popup. This happens only
            // inside the subscriber check, so no popup appears when nothing listens to
            // OnSignInResponse.
            List<List<CReward_Data>> reward_List = GetLottery(response.awards, false);
            CPermanentUI.getPerInstance.newWarningLayer(string.Empty, WarningLayerID.Reward, null, null, reward_List);
            Delegate.OnSignInResponse(args, null);
        }
    }

    //一键领取
    public static void DrawSigninAwardRequest(int days)
    {
        Byte[] buffer = new byte[0];
        // Sends the number of days to claim together as protocol 11103.
        DrawSigninAwardReuest sendmsg = new DrawSigninAwardReuest();
        sendmsg.num = days;
        buffer = Serialize.GetProtocolBuffer<DrawSigninAwardReuest>(sendmsg);

        MessageManager.instance.SendMessageToGameSvr(11103, buffer, OnDrawSigninAwardResponse, true);
        Debuger.Log("send 11103");
    }

    static void OnDrawSigninAwardResponse(Byte[] msg)
    {
    }

    #endregion

    #region 任务任务任务任务任务任务任务
    #region 检查网络连接

    /// <summary>
    /// 检查网络连接
    /// </summary>
    /// <returns><c>true</c>, if internet reachability was charged, <c>false</c> otherwise.</returns>
	public static bool ChargeInternetReachability()
	{
		// Only NotReachable counts as offline. Carrier data and local-network access both return
		// true, but neither proves the game server can be reached.
		NetworkReachability network = Application.internetReachability;
		if (network == NetworkReachability.NotReachable) 
		{
			return false;
		}
		return true;
	}

    #endregion

    //14 任务请求
    static void Task_Init_Socket(int ttype, NetCall nc, int proid)
    {
        // The requested type is stored in the static tasktype field, where the reply handler reads
        // it. A second request sent before the first reply arrives overwrites it.
        tasktype = ttype;
        TaskListRequest request = new TaskListRequest();
        request.tasktype = tasktype;
        byte[] sendInfo = Serialize.Gamelogic_Serialize<TaskListRequest>(request);
        MessageManager.instance.SendMessageToGameSvr(proid, sendInfo, nc, true);
    }
    public static void Task_Init(int taskType)
    {
        // Asks for tasks of one type, and the reply then refreshes only the random-task entries of
        // that type.
        Task_Init_Socket(taskType, Task_Init_NetCall, 12101);
    }
    public static void Task_Init()
    {
        // Type 0 requests all tasks, and the reply then clears the random-task collections
        // completely before refilling them.
        Task_Init_Socket(0, Task_Init_NetCall, 12101);
    }
    static void Task_Init_NetCall(Byte[] msg)
    {
        TaskListResponse response = Serialize.GetByteBuffer<TaskListResponse>(msg);
        // A reply that cannot be read is treated as an empty task list, so clearing still happens
        // and listeners still fire.
        if (response != null)
        {
            Task_Init(response.tasklist);
        }
        else
        {
            Task_Init(new List<TaskNode>());
        }
    }
    static void Task_Init(List<TaskNode> tasks)
    {
        // Only the random-task collections are pruned or cleared here. Main, daily, dragon and
        // equip tasks are updated in place by task id.
        if (tasktype != 0)
        {
            List<int> remove = new List<int>();
            foreach (KeyValuePair<int, TaskDailyDataClass> temp in AttributeData.GetIns.taskRandomDic)
            {
                if ((int)temp.Value.Type == tasktype)
                {
                    remove.Add(temp.Key);
                }
            }
            for (int i = 0; i < remove.Count; i++)
            {
                // The task is removed from the list before its dictionary entry, because the entry
                // is needed to find the list object.
                AttributeData.GetIns.taskRandomList.Remove(AttributeData.GetIns.taskRandomDic[remove[i]]);
                AttributeData.GetIns.taskRandomDic.Remove(remove[i]);
            }
            // tasktype goes back to 0 so the next reply defaults to a full refresh unless another
            // typed request is made.
            tasktype = 0;
        }
         
        else
        {
            AttributeData.GetIns.taskRandomList.Clear();
            AttributeData.GetIns.taskRandomDic.Clear();
        }
        for (int i = 0; i < tasks.Count; i++)
        {
            TaskNode node = tasks[i];
            switch ((TaskType)node.tasktype)
            {
                case TaskType.Main:
                    InitTaskMainDic(node);
                    break;
                case TaskType.Daily:
                    InitTaskDailyDic(node);
                    break;
                case TaskType.DragonAdv:
                    InitTaskDragonDic(node);
                    break;
                case TaskType.Random:
                    InitTaskRandomDic(node);
                    break;
                // Dinner tasks are stored in the random-task collections, together with Random
                // tasks.
                case TaskType.Dinner:
                    InitTaskRandomDic(node);
                    break;
                case TaskType.EquipUnlock:
                    InitTaskEquipDic(node);
                    break;
                default:
                    // Any unrecognized task type is stored as a main task.
                    InitTaskMainDic(node);
                    break;
            }
        }
        // Listeners are raised after every node has been merged, and before the spokes and prompt
        // state is checked again.
        if (Delegate.Task_Init_Prepared != null)
        {
            Delegate.Task_Init_Prepared();
        }
        GameLogic.Client.SpokesCheckTask();
        CheckTaskHasAward();
    }
    static void CheckTaskHasAward()
    {
        // Looks for a finished main task whose ForegroundId is not a live key in taskMainDic.
        // Finding one turns on the task prompt and the Task spokes state.
        for (int i = 0; i < GameData.me.taskMainList.Count; i++)
        {
            if (GameData.me.taskMainList[i].BeDone && !GameData.me.taskMainDic.ContainsKey(GameData.me.taskMainList[i].ForegroundId) && GameData.me.taskMainList[i].Type == TaskType.Main)
            {
				CPermanentUI.getPerInstance.setPromptType (Prompt_ID.task);
                AttributeData.GetIns.SetSpokesState(SpokesModule.Task);
                // The early return means that when a main task is found, the daily loop and the
                // clearing below are skipped, and the Daily spokes state is left as it was.
                return;
            }
        }
        for (int i = 0; i < GameData.me.taskDailyList.Count; i++)
        {
            if (GameData.me.taskDailyList[i].BeDone && GameData.me.taskDailyList[i].Type == TaskType.Daily)
            {
                CPermanentUI.getPerInstance.setPromptType (Prompt_ID.task);
                AttributeData.GetIns.SetSpokesState(SpokesModule.Daily);
                return;
            }
        }
        // When no finished task is found, both spokes states are set to -1 and the task prompt is
        // removed.
        AttributeData.GetIns.SetSpokesState(SpokesModule.Task,-1);
        AttributeData.GetIns.SetSpokesState(SpokesModule.Daily, -1);
        CPermanentUI.getPerInstance.deletPromt (Prompt_ID.task);
    }
    /// <summary>
    /// 收集主线任务
    /// </summary>
    /// <param name="taskNode"></param>
    static void InitTaskMainDic(TaskNode taskNode)
    {
        // Tasks are merged by task id: an existing entry is updated, and a new one is added to
        // both the dictionary and its list.
        TaskMainDataClass mainData = null;
        if (AttributeData.GetIns.taskMainDic.ContainsKey(taskNode.taskid))
        {
            mainData = AttributeData.GetIns.taskMainDic[taskNode.taskid];
        }
        else
        {
            mainData = new TaskMainDataClass(taskNode.taskid.ToString());
            AttributeData.GetIns.taskMainDic.Add(taskNode.taskid, mainData);
            AttributeData.GetIns.taskMainList.Add(mainData);
        }

        mainData.BeDone = taskNode.isover;
        mainData.BeTaken = taskNode.getaward;
        mainData.Schedule = taskNode.times;

        //如果该任务已领取，则移除
        if (mainData.BeTaken)
        {
            AttributeData.GetIns.taskMainDic.Remove(mainData.Id);
            AttributeData.GetIns.taskMainList.Remove(mainData);
        }
    }

    static void InitTaskDragonDic(TaskNode taskNode)
    {
        // Dragon-adventure tasks use only a dictionary, with no parallel list, but are merged and
        // dropped the same way as main tasks.
        TaskMainDataClass mainData = null;
        if (AttributeData.GetIns.taskDragonAdvDic.ContainsKey(taskNode.taskid))
        {
            mainData = AttributeData.GetIns.taskDragonAdvDic[taskNode.taskid];
        }
        else
        {
            mainData = new TaskMainDataClass(taskNode.taskid.ToString());
            AttributeData.GetIns.taskDragonAdvDic.Add(taskNode.taskid, mainData);
        }

        mainData.BeDone = taskNode.isover;
        mainData.BeTaken = taskNode.getaward;
        mainData.Schedule = taskNode.times;

        //如果该任务已领取，则移除
        if (mainData.BeTaken)
        {
            AttributeData.GetIns.taskDragonAdvDic.Remove(mainData.Id);
        }
    }

    static void InitTaskEquipDic(TaskNode taskNode)
    {
        // Equip-unlock tasks are merged like the others but are never dropped here, even once
        // taken. Removal happens only when an award reply names them.
        TaskMainDataClass mainData = null;
        if (AttributeData.GetIns.taskEquipUnlockDic.ContainsKey(taskNode.taskid))
        {
            mainData = AttributeData.GetIns.taskEquipUnlockDic[taskNode.taskid];
        }
        else
        {
            mainData = new TaskMainDataClass(taskNode.taskid.ToString());
            AttributeData.GetIns.taskEquipUnlockDic.Add(taskNode.taskid, mainData);
        }

        mainData.BeDone = taskNode.isover;
        mainData.BeTaken = taskNode.getaward;
        mainData.Schedule = taskNode.times;
    }

    /// <summary>
    /// 收集日常任务
    /// </summary>
    /// <param name="taskNode"></param>
    static void InitTaskDailyDic(TaskNode taskNode)
    {
        // Daily tasks are merged into their dictionary and list, and are dropped once the reward
        // has been taken.
        TaskDailyDataClass mainData = null;
        if (AttributeData.GetIns.taskDailyDic.ContainsKey(taskNode.taskid))
        {
            mainData = AttributeData.GetIns.taskDailyDic[taskNode.taskid];
        }
        else
        {
            mainData = new TaskDailyDataClass(taskNode.taskid.ToString());
            AttributeData.GetIns.taskDailyDic.Add(taskNode.taskid, mainData);
            AttributeData.GetIns.taskDailyList.Add(mainData);
        }

        mainData.BeDone = taskNode.isover;
        mainData.BeTaken = taskNode.getaward;
        mainData.Schedule = taskNode.times;

        //如果该任务已领取，则移除
        if (mainData.BeTaken)
        {
            AttributeData.GetIns.taskDailyDic.Remove(mainData.Id);
            AttributeData.GetIns.taskDailyList.Remove(mainData);
        }

    }

    /// <summary>
    /// 收集随机任务
    /// </summary>
    /// <param name="taskNode"></param>
    static void InitTaskRandomDic(TaskNode taskNode)
    {
        // This collection is the one Task_Init prunes by type or clears completely, so the entries
        // here are rebuilt on every task-list reply.
        TaskDailyDataClass mainData = null;
        if (AttributeData.GetIns.taskRandomDic.ContainsKey(taskNode.taskid))
        {
            mainData = AttributeData.GetIns.taskRandomDic[taskNode.taskid];
        }
        else
        {
            mainData = new TaskDailyDataClass(taskNode.taskid.ToString());
            AttributeData.GetIns.taskRandomDic.Add(taskNode.taskid, mainData);
            AttributeData.GetIns.taskRandomList.Add(mainData);
        }

        mainData.BeDone = taskNode.isover;
        mainData.BeTaken = taskNode.getaward;
        mainData.Schedule = taskNode.times;
        //如果该任务已领取，则移除
        if (mainData.BeTaken)
        {
            AttributeData.GetIns.taskRandomDic.Remove(mainData.Id);
            AttributeData.GetIns.taskRandomList.Remove(mainData);
        }
    }
  

    //16 任务领取  由UI调用
    public static void Task_GetAward(int taskid)
    {
        Debuger.Log(taskid);
        // The task id is kept in taskIdGetAward until the reply arrives. The reply handler resets
        // it to 0 and works from the id the server returns.
        taskIdGetAward = taskid;
        Task_GetAward_Socket(taskid, Task_GetAward_NetCall, 12102);
    }
    static void Task_GetAward_Socket(int taskid, NetCall nc, int proid)
    {
        // Builds the award claim for one task and sends it on the protocol and callback given by
        // Task_GetAward.
        TaskAwardRequest request = new TaskAwardRequest();
        request.taskid = taskid;
        byte[] sendInfo = null;
        sendInfo = Serialize.GetProtocolBuffer<TaskAwardRequest>(request);
        MessageManager.instance.SendMessageToGameSvr(proid, sendInfo, nc, true);
    }
    static void RemoveTaskOld()
    {
        // Removes the stored task from the first collection that holds it, checked in the order
        // main, daily, random, dragon, then equip.
        if (AttributeData.GetIns.taskMainDic.ContainsKey(taskIdGetAward))
        {
            TaskMainDataClass mainTask = AttributeData.GetIns.taskMainDic[taskIdGetAward];
            AttributeData.GetIns.taskMainList.Remove(mainTask);
            AttributeData.GetIns.taskMainDic.Remove(taskIdGetAward);
        }
        else if (AttributeData.GetIns.taskDailyDic.ContainsKey(taskIdGetAward))
        {
            TaskDailyDataClass dailyTask = AttributeData.GetIns.taskDailyDic[taskIdGetAward];
            AttributeData.GetIns.taskDailyList.Remove(dailyTask);
            AttributeData.GetIns.taskDailyDic.Remove(taskIdGetAward);
        }
        else if (AttributeData.GetIns.taskRandomDic.ContainsKey(taskIdGetAward))
        {
            TaskDailyDataClass dailyTask = AttributeData.GetIns.taskRandomDic[taskIdGetAward];
            AttributeData.GetIns.taskRandomList.Remove(dailyTask);
            AttributeData.GetIns.taskRandomDic.Remove(taskIdGetAward);
        }
        else if (AttributeData.GetIns.taskDragonAdvDic.ContainsKey(taskIdGetAward))
        {
            AttributeData.GetIns.taskDragonAdvDic.Remove(taskIdGetAward);
        }
        else if (AttributeData.GetIns.taskEquipUnlockDic.ContainsKey(taskIdGetAward))
        {
            AttributeData.GetIns.taskEquipUnlockDic.Remove(taskIdGetAward);
        }
        CheckTaskHasAward();
        GameLogic.Client.SpokesCheckTask();  
        if (Delegate.Task_GetAward_Prepared != null)
        {
            UIEventArgs args = new UIEventArgs();
            // The award is reported as null because this path has no server reward list.
            // taskIdGetAward is reset only when a listener exists.
            args.Arg["id"] = taskIdGetAward;
            args.Arg["award"] = null;
            taskIdGetAward = 0;
            Delegate.Task_GetAward_Prepared(args, null);
        }
    }

    static void Task_GetAward_NetCall(Byte[] msg)
    {
        // The stored id is cleared before the reply is read. From here on, only response.taskid
        // decides which task is removed.
        taskIdGetAward = 0;
        TaskAwardListResponse response = Serialize.GetByteBuffer<TaskAwardListResponse>(msg);
        List<List<CReward_Data>> reward_List = null;
        if (response != null)
        {
            // Reward lists are built before any state changes, so listeners still get the rewards
            // even if the task is not found locally.
            reward_List = GetLottery(response.awardnodelist, false);
             
            
            if (AttributeData.GetIns.taskMainDic.ContainsKey(response.taskid))
            {
                TaskMainDataClass mainTask = AttributeData.GetIns.taskMainDic[response.taskid];
                AttributeData.GetIns.taskMainDic.Remove(response.taskid);
                AttributeData.GetIns.taskMainList.Remove(mainTask);
            }
            else if (AttributeData.GetIns.taskDailyDic.ContainsKey(response.taskid))
            {
                TaskDailyDataClass dailyTask = AttributeData.GetIns.taskDailyDic[response.taskid];
                AttributeData.GetIns.taskDailyList.Remove(dailyTask);
                AttributeData.GetIns.taskDailyDic.Remove(response.taskid);
            }
            else if (AttributeData.GetIns.taskRandomDic.ContainsKey(response.taskid))
            {
                TaskDailyDataClass dailyTask = AttributeData.GetIns.taskRandomDic[response.taskid];
                AttributeData.GetIns.taskRandomList.Remove(dailyTask);
                AttributeData.GetIns.taskRandomDic.Remove(response.taskid);
            }
            else if (AttributeData.GetIns.taskDragonAdvDic.ContainsKey(response.taskid))
            {
                AttributeData.GetIns.taskDragonAdvDic.Remove(response.taskid);
            }
            else if (AttributeData.GetIns.taskEquipUnlockDic.ContainsKey(response.taskid))
            {
                TaskMainDataClass task = AttributeData.GetIns.taskEquipUnlockDic[response.taskid];
                // Only the first cost entry is charged. A coin cost lowers that coin's count, an
                // equipment cost charges nothing, and any other item lowers its bag stack,
                // removing it at zero or below.
                if (task.taskCost.Count > 0)
                {
                    switch (task.taskCost[0].type)
                    {
                        case ItemType.Coin:
                            AttributeData.GetIns.Coins[(CoinType)task.taskCost[0].id].Count -= task.taskCost[0].count;
                            break;
                        case ItemType.Equipment:
                            break;
                        default:
                            //先找到道具
                            BagItemBase itemBase = AttributeData.GetIns.Bag[task.taskCost[0].id];
                            itemBase.Count -= task.taskCost[0].count;
                            if (itemBase.Count <= 0)
                            {
                                AttributeData.GetIns.Bag.RemoveAt(itemBase.BagId);
                            }
                            break;
                    }
                    // RefreshMoney fires whenever a cost entry was present, including the
                    // equipment case where nothing was deducted.
                    if (GameLogic.Delegate.RefreshMoney != null)
                    {
                        GameLogic.Delegate.RefreshMoney();
                    }
                }
                AttributeData.GetIns.taskEquipUnlockDic.Remove(response.taskid);
            }


        }
        // The prompt and spokes state are checked again even for an unreadable reply, and
        // listeners then receive id 0 with a null award list.
        CheckTaskHasAward();
        GameLogic.Client.SpokesCheckTask();  
        if (Delegate.Task_GetAward_Prepared != null)
        {
            UIEventArgs args = new UIEventArgs();
            args.Arg["id"] = response != null ? response.taskid : 0;
            args.Arg["award"] = reward_List;
            Delegate.Task_GetAward_Prepared(args, null);
        }
    }

    #region 许愿池数据请求
    /// <summary>
    /// 许愿池数据请求
    /// </summary>
    public static void WishInfoRequest()
    {
        // The wish-pool info request has an empty payload and is sent as protocol 12311, and its
        // reply is handled by Wish_Init_NetCall.
        Byte[] buffer = new byte[0];
        MessageManager.instance.SendMessageToGameSvr(12311, buffer, Wish_Init_NetCall, true);
    }
    #endregion


    #endregion
}
