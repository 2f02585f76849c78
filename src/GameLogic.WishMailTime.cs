/*
 * Handles the client side of several server exchanges inside the partial GameLogic class:
 * wish-pavilion claims and cooldowns, mail, server time, and shop purchases. Each feature pairs a
 * request builder with a NetCall handler. The builder serializes a protocol buffer message and
 * hands it to MessageManager. The handler decodes the reply, updates shared state on
 * AttributeData, GameData.me or static GameLogic fields, and raises a Delegate event for the UI.
 * Wish cooldowns run as GameTimer entries named "wish_" plus the type, and their expiry resets the
 * spokes indicator. Server time is kept as the last server second count plus the real time elapsed
 * since it arrived, and the energy recovery countdown is measured against it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using proto_file.game.dragon;

public static partial class GameLogic
{
    /*------------------------------------------------------------------------------*/
    #region 心愿阁协议
    /// <summary>
    /// 心愿阁初始化
    /// </summary>
    static void Wish_Init_NetCall(byte[] msg)
    {
        // Decodes the full list of wish slots. wishServerList is cleared first, so afterwards it
        // holds only the slots from this reply that are cooling down or used up.
        GetSupplicationInfoResponse wishArgs = Serialize.GetByteBuffer<GetSupplicationInfoResponse>(msg);
        UIEventArgs sendData = new UIEventArgs();
        AttributeData.GetIns.wishServerList.Clear();

        // An empty list is treated as an error: nothing is sent to the UI and wishServerList stays
        // empty.
        if (wishArgs.supplication_info.Count > 0)
        {
            for (int i = 0; i < wishArgs.supplication_info.Count; i++)
            {
                WishServerClass wishdata = new WishServerClass() { id = wishArgs.supplication_info[i].stype, times = wishArgs.supplication_info[i].surplus_times, cdTime = wishArgs.supplication_info[i].cd_time };
                // Every slot, locked or not, goes to the UI keyed by its type as a string.
                sendData.Arg.Add(wishArgs.supplication_info[i].stype.ToString(), wishdata);
                if (wishArgs.supplication_info[i].surplus_times > -1) //说明已解锁
                {
                    // A slot with no uses left or a running cooldown is recorded and gets a timer
                    // named "wish_" plus its type, lasting cd_time, whose callback sets the
                    // indicator back to 0; until then the indicator is -1. Example: surplus_times
                    // 0 and cd_time 120 on a type below TYPE_REWARD_PET starts "wish_<type>" for
                    // 120 and sets Wish to -1. surplus_times 3 with cd_time 0 sets Wish to 0 and
                    // starts no timer.
                    if (wishArgs.supplication_info[i].surplus_times == 0 || wishArgs.supplication_info[i].cd_time > 0)
                    {
                        AttributeData.GetIns.wishServerList.Add(wishdata);
                        // Types below TYPE_REWARD_PET drive the Wish indicator, the rest drive
                        // PetLottery.
                        if (wishArgs.supplication_info[i].stype < (int)WishType.TYPE_REWARD_PET)
                        {
                            GameTimer.GetIns.TimerStart("wish_" + wishArgs.supplication_info[i].stype, wishArgs.supplication_info[i].cd_time, 10, SetSpokesStateWish);
                            AttributeData.GetIns.SetSpokesState(SpokesModule.Wish, -1);
                        }
                        else
                        {
                            GameTimer.GetIns.TimerStart("wish_" + wishArgs.supplication_info[i].stype, wishArgs.supplication_info[i].cd_time, 10, SetSpokesStatePet);
                            AttributeData.GetIns.SetSpokesState(SpokesModule.PetLottery, -1);
                        }
                    }
                    else
                    {
                        if (wishArgs.supplication_info[i].stype < (int)WishType.TYPE_REWARD_PET)
                        {
                            AttributeData.GetIns.SetSpokesState(SpokesModule.Wish, 0);
                        }
                        else
                        {
                            AttributeData.GetIns.SetSpokesState(SpokesModule.PetLottery, 0);
                        }
                    }
                }
            }

            // The UI is told only after every slot has been processed, so it sees the finished
            // state.
            if (Delegate.OnWishStateRequestSuccess != null)
            {
                Delegate.OnWishStateRequestSuccess(sendData, null);
            }
        }
        else
        {
            Debuger.LogError("Response Data is Error");
        }
    }

    /// <summary>
    /// 改变心愿阁心愿写轮显示
    /// </summary>
    static void SetSpokesStateWish()
    {
        //心愿阁写轮状态改变
        AttributeData.GetIns.SetSpokesState(SpokesModule.Wish, 0);
    }
    /// <summary>
    /// 改变宠物抽奖写轮显示
    /// </summary>
    static void SetSpokesStatePet()
    {
        //宠物抽奖写轮状态改变
        AttributeData.GetIns.SetSpokesState(SpokesModule.PetLottery, 0);
    }

    /// <summary>
    /// 心愿阁领取
    /// </summary>
    public static void WishAwardRequest(int wishtype)
    {
        ItemClassBase it;
        // The cost comes from the local wishDataList entry for this type. The request goes out
        // only if the check passes, and its reply is handled by Wish_Award_NetCall.
        if (Client.CheckCostEnough(GameData.me.wishDataList[wishtype].WishCost, out it))
        {
            byte[] send_byte = new byte[0];
            SupplicationRequest wishRequest = new SupplicationRequest()
            {
                stype = wishtype,
            };
            send_byte = GameLogic.Serialize.GetProtocolBuffer(wishRequest);
            MessageManager.instance.SendMessageToGameSvr((int)proto_code.CODE_REQUEST_SUPPLCATION, send_byte, Wish_Award_NetCall, true);
        }
        else
        {
            // When the cost is short, the item reported through the out parameter supplies the
            // warning text, and confirming the warning opens that item's Link layer.
            CPermanentUI.getPerInstance.newWarningLayer(it.Name + TextClientInfo.GetIns.GetText("100001"), WarningLayerID.SpecialAndDetermine, () => { CPermanentUI.getPerInstance.upLayerUp(it.Link); }, null, null);
        }
    }
    /// <summary>
    /// 心愿阁领取协议
    /// </summary>
    static void Wish_Award_NetCall(byte[] msg)
    {
        SupplicationResponse wishArgs = Serialize.GetByteBuffer<SupplicationResponse>(msg);
        List<List<CReward_Data>> TargetLottery = new List<List<CReward_Data>>();
        // Only the rewards from itemlist are passed to the UI; mustitem also goes through
        // GetLottery, with false, but its result is not kept here.
        TargetLottery = GetLottery(wishArgs.itemlist, true);
        GetLottery(wishArgs.mustitem, false);

        // Cooldown bookkeeping runs only when OnWishAwardRequestSuccess has a subscriber.
        // Otherwise only OnSetPetLotteryResponse is raised, and neither wishServerList nor the
        // timers change.
        if (Delegate.OnWishAwardRequestSuccess != null)
        {
            UIEventArgs sendData = new UIEventArgs();
            WishServerClass wishdata = new WishServerClass() { id = wishArgs.stype, cdTime = wishArgs.cd_time, times = wishArgs.surplus_times };
            sendData.Arg.Add("wish", wishdata);
            sendData.Arg.Add("award", TargetLottery);

            // The claimed slot follows the same timer and indicator rules as in Wish_Init_NetCall,
            // keyed by the same "wish_" timer name.
            if (wishArgs.surplus_times > -1 )
            {
                if (wishArgs.surplus_times == 0 || wishArgs.cd_time > 0)
                {
                    AttributeData.GetIns.wishServerList.Add(wishdata);
                    if (wishArgs.stype < (int)WishType.TYPE_REWARD_PET)
                    {
                        GameTimer.GetIns.TimerStart("wish_" + wishArgs.stype, wishArgs.cd_time, 10, SetSpokesStateWish);
                        AttributeData.GetIns.SetSpokesState(SpokesModule.Wish, -1); //心愿阁写轮可显示
                    }
                    else
                    {
                        GameTimer.GetIns.TimerStart("wish_" + wishArgs.stype, wishArgs.cd_time, 10, SetSpokesStatePet);
                        AttributeData.GetIns.SetSpokesState(SpokesModule.PetLottery, -1); //宠物抽奖写轮可显示
                    }
                }
                else
                {
                    if (wishArgs.stype < (int)WishType.TYPE_REWARD_PET)
                    {
                        AttributeData.GetIns.SetSpokesState(SpokesModule.Wish, 0);
                    }
                    else
                    {
                        AttributeData.GetIns.SetSpokesState(SpokesModule.PetLottery, 0);
                    }
                }
            }
            Delegate.OnWishAwardRequestSuccess(sendData, null);
        }
        else if(Delegate.OnSetPetLotteryResponse != null)
            Delegate.OnSetPetLotteryResponse();

        // The bag is reloaded after every claim reply, whichever event fired.
        Bagpack_Init();
    }
    #endregion

    /*--------------------------------------------------------------------*/
    #region 邮件协议
    /// <summary>
    /// 初次运行判断是否有信件
    /// </summary>
    public static void Letter_Init()
    {
        // initLetter is set by the Have_Letter_NetCall push. Only then is the list fetched again;
        // otherwise the cached myemails are reported ready at once.
        if (initLetter)
        {
            Letter_Socket((int)proto_code.CODE_LETTERS, Letter_Init_NetCall);
        }
        else if (Delegate.Letter_Init_Prepared != null)
        {
            Delegate.Letter_Init_Prepared();
        }
    }

    /// <summary>
    /// 判断是否有邮件
    /// </summary>
    public static bool HaveLetter()
    {
        //如果邮件状态等于1，未标记为已读，返回状态为真
        if (GameData.me.emailState == EmailClass.HaveEmail)
        {
            // A pending push counts as mail even before the list has been fetched.
            return true;
        }
        //遍历邮件列表
        foreach (KeyValuePair<int, EmailClass> e in GameData.me.myemails)
        {
            ///如果有未标记为已读的邮件，标记为真
            if (!e.Value.BeRead)
            {
                return true;
            }
        }
        // Reached when emailState is not HaveEmail and every cached letter is read, which includes
        // an empty cache.
        return false;
    }
    /// <summary>
    /// 获取信件内容
    /// </summary>
    /// <param name="letterId"></param>
    public static void Letter_GetContext(int letterId)
    {
        Debuger.LogWarning(letterId);
        // The reply is handled by Letter_GetContext_NetCall, which stores the text and marks the
        // letter read.
        Letter_GetText_Socket((int)proto_code.CODE_TEXT, Letter_GetContext_NetCall, letterId);
    }
    /// <summary>
    /// 领取邮件物品
    /// </summary>
    public static void Letter_GetItem(int letterId)
    {
        // The single id is wrapped into a one-element list by the overload that takes an int.
        Letter_Socket((int)proto_code.CODE_ATTACHMENT, Letter_GetItem_NetCall, letterId);
    }
    /// <summary>
    /// 领取所有邮件物品
    /// </summary>
    public static void Letter_GetAllEnergy()
    {
        List<int> letterList = new List<int>();
        Debuger.Log("1111111111111");
        foreach (var item in GameData.me.myemails.Values)
        {
            // Only letters whose EmailType is IEntity are collected, and all of them go into one
            // attachment request. With none, no request is sent.
            if (item.EmailType == EmailClass.IEntity)
            {
                letterList.Add(item.Id);
            }
        }
        if (letterList.Count == 0)
        {
            return;
        }
        Letter_Socket((int)proto_code.CODE_ATTACHMENT, Letter_GetItem_NetCall, letterList);
    }
    /// <summary>
    /// 进入页面调用该方法
    /// </summary>
    /// <param name="proid"></param>
    /// <param name="nc"></param>
    static void Letter_Socket(int proid, NetCall nc)
    {
        // The letter list request has an empty body.
        byte[] send_byte = new byte[0];
        MessageManager.instance.SendMessageToGameSvr(proid, send_byte, nc, true);
    }
    static void Letter_Socket(int proid, NetCall nc, int letterId)
    {
        List<int> list = new List<int>();
        list.Add(letterId);
        Letter_Socket(proid, nc, list);
    }
    /// <summary>
    /// 得到信件正文消息时调用方法
    /// </summary>
    /// <param name="proid"></param>
    /// <param name="nc"></param>
    static void Letter_GetText_Socket(int proid, NetCall nc, int letterId)
    {
        TextRequest request = new TextRequest() { letterid = letterId };
        byte[] send_byte = null;
        send_byte = GameLogic.Serialize.GetProtocolBuffer<TextRequest>(request);
        MessageManager.instance.SendMessageToGameSvr(proid, send_byte, nc, true);
    }
    /// <summary>
    /// 领取信件物品调用方法
    /// </summary>
    /// <param name="proid"></param>
    /// <param name="nc"></param>
    static void Letter_Socket(int proid, NetCall nc, List<int> letterId)
    {
        GetAttachmentRequest request = new GetAttachmentRequest();
        // All ids travel in one GetAttachmentRequest, so one reply may cover several letters.
        request.letterid.AddRange(letterId);
        byte[] send_byte = null;
        send_byte = GameLogic.Serialize.GetProtocolBuffer<GetAttachmentRequest>(request);
        MessageManager.instance.SendMessageToGameSvr(proid, send_byte, nc, true);
    }
    /// <summary>
    /// 邮件推送
    /// </summary>
    /// <param name="msg"></param>
    static void Have_Letter_NetCall(byte[] msg)
    {
        ChangeState have = Serialize.GetByteBuffer<ChangeState>(msg);
        if (have != null)
        {
            //是进入游戏后的推送标记
            if (have.type == (int)proto_code.CODE_LETTERS)
            {
                GameData.me.emailState = EmailClass.HaveEmail;
                initLetter = true;
            }
        }
    }
    /// <summary>
    /// 得到邮件信息
    /// </summary>
    /// <param name="msg"></param>
    static void Letter_Init_NetCall(byte[] msg)
    {
        LettersResponse letterInfo = Serialize.GetByteBuffer<LettersResponse>(msg);
        if (letterInfo != null)
        {
            // Clearing the flag means the next Letter_Init uses the cache until another push
            // arrives.
            initLetter = false;
            GameData.me.emailState = 0;
            if ((GameData.me.myemails) == null)
            {
                GameData.me.myemails = new Dictionary<int, EmailClass>();
            }
            else
            {
                GameData.me.myemails.Clear();
            }
            foreach (proto_file.game.dragon.Letter item in letterInfo.letters)
            {
                Debuger.Log("item.sender" + item.sender.ToString());
                Debuger.Log(item.isread);
                EmailClass email = new EmailClass(item.letterid, item.title, item.summary, item.icon);
                email.BeRead = item.isread;
                email.EmailFrom = item.sender.ToString();
                email.EmailType = item.type;
                // Letters of type MailOwner are kept whether read or not. Other types are kept
                // only while unread, so read ones drop out of the cache.
                if (email.EmailType == EmailClass.MailOwner || (!email.BeRead))
                {
                    GameData.me.myemails.Add(email.Id, email);
                }
            }
            if (Delegate.Letter_Init_Prepared != null)
            {
                Delegate.Letter_Init_Prepared();
            }
        }
    }

    /// <summary>
    /// 得到邮件文本详情
    /// </summary>
    /// <param name="msg"></param>
    static void Letter_GetContext_NetCall(byte[] msg)
    {
        TextResponse responseText = Serialize.GetByteBuffer<TextResponse>(msg);
        if (responseText != null)
        {
            // The text is stored on the cached letter, and marking it read stops it counting in
            // HaveLetter.
            EmailClass data = GameData.me.myemails[responseText.letterid];
            data.Info = responseText.text.ToArray();
            data.BeRead = true;
            Delegate.Letter_GetContext_Prepared();
        }
    }
    /// <summary>
    /// 得到邮件物品信息
    /// </summary>
    /// <param name="msg"></param>
    static void Letter_GetItem_NetCall(byte[] msg)
    {
        AttachmentResponse getItemInfo = Serialize.GetByteBuffer<AttachmentResponse>(msg);
        if (getItemInfo != null)
        {
            foreach (AttachmentNode node in getItemInfo.attachmentlist)
            {
                EmailClass data = null;
                // Letters not in the cache are skipped. Each one found loses its goods and is
                // removed, and Letter_GetItem_Prepared fires once per removed letter, whatever
                // emailState holds.
                if (GameData.me.myemails.TryGetValue(node.letterid, out data))
                {
                    data.Goods.Clear();
                    GameData.me.myemails.Remove(data.Id);
                    if (GameData.me.emailState > EmailClass.NoEmail)
                    {
                        if (Delegate.Letter_GetItem_Prepared != null)
                        {
                            Delegate.Letter_GetItem_Prepared();
                        }
                    }
                    else if (Delegate.Letter_GetItem_Prepared != null)
                    {
                        Delegate.Letter_GetItem_Prepared();
                    }
                }
            }
        }
    }
    #endregion

    /*------------------------------------------------------------------------------*/
    #region 时间

    /// <summary>
    /// 将服务器秒数转换为时间
    /// </summary>
    static DateTime ConvertInDateTime(int d)
    {
        // The start is the Unix epoch moved eight hours later, so a count of seconds since the
        // epoch comes out as wall time eight hours ahead of UTC. Example: 3600 gives 1970-01-01
        // 09:00.
        System.DateTime dtStart = new DateTime(1970, 1, 1, 8, 0, 0, 0);
        DateTime d2 = dtStart.AddSeconds(d);
        return d2;
    }

    /// <summary>
    /// 得到服务器时间的方法
    /// </summary>
    static void Server_Time_Socket(int type, NetCall nc, int proid)
    {
        TimeRequest timeRequest = new TimeRequest();
        // Type selects which times the server returns. RefreshAllTime passes -1 here, while the
        // other refresh methods pass a single TimeCode.
        timeRequest.Type = type;
        byte[] send_byte = null;
        send_byte = GameLogic.Serialize.GetProtocolBuffer<TimeRequest>(timeRequest);
        MessageManager.instance.SendMessageToGameSvr(proid, send_byte, nc, true);
    }
    /// <summary>
    /// 得到服务器时间
    /// </summary>
    static void Server_Time_NetCall(byte[] msg)
    {
        TimeResponse serverTimeInfo = Serialize.GetByteBuffer<TimeResponse>(msg);
        if (serverTimeInfo != null && serverTimeInfo.timers != null)
        {
            GetSeverTimeMsg(serverTimeInfo.timers);
        }
    }
    static void GetSeverTimeMsg(List<TimeNode> timers)
    {
        // Reset first so that a reply without an energy node leaves the countdown at zero:
        // MinValue minus the server time is negative, and GetHpRecoverTimeCountDown clamps it.
        hpRecoverTime = DateTime.MinValue;
        foreach (var node in timers)
        {
            TimeSpan dt;
            DateTime svrTime;

            switch (node.Type)
            {
                case (int)TimeCode.TIME_TYPE_SERVER:
                    // dt is the gap between the local clock and the server clock. svrTime
                    // therefore equals the converted server time, apart from the ticks between the
                    // two DateTime.Now reads, and Day and Hour are taken from it.
                    dt = DateTime.Now - ConvertInDateTime(node.time);
                    // Servertime and StartTime are kept as a pair: GetServerTime adds the real
                    // seconds elapsed since StartTime to Servertime.
                    Servertime = (int)node.time;
                    StartTime = Time.realtimeSinceStartup;
                    svrTime = DateTime.Now - dt;
                    AttributeData.GetIns.DayPoint = Convert.ToInt32(svrTime.Day.ToString());
                    AttributeData.GetIns.HourPoint = Convert.ToInt32(svrTime.Hour.ToString());
                    break;
                case (int)TimeCode.TIME_TYPE_LOTTERY_TIME://心愿阁时间
                    break;
                case (int)TimeCode.TIME_TYPE_POOL_LOTTERY_TIME:
                    break;
                case (int)TimeCode.TIME_TYPE_ENERGY_RECOVER_TIME:
                    // Example: node.time 1000 with vitality_recover 360 gives 1360 seconds. The
                    // countdown is measured with GetServerTime, so a server node earlier in this
                    // list or in an earlier reply must already have set Servertime.
                    int recoverTime = node.time + Convert.ToInt32(BaseConfig.GetIns.vitality_recover);
                    hpRecoverTime = GameLogic.ConvertInDateTime(recoverTime);
                    TimeSpan ts = GetHpRecoverTimeCountDown();
                    AttributeData.GetIns.iSevTime = Convert.ToInt32(ts.TotalSeconds);
                    CPermanentUI.getPerInstance.newUpTime();
                    break;
                case (int)TimeCode.TIME_TYPE_DINNER_REFRESH: //宴会日常服务器刷新轮数
                    // The timer lasts node.time. On expiry DinnerTaskInit reloads the banquet task
                    // track and requests all times again, which starts this timer anew from the
                    // fresh value.
                    GameTimer.GetIns.TimerStart("dinnerTask", node.time, 5, DinnerTaskInit);
                    Debuger.Log("dinner time :" + node.time);
                    break;
                case (int)TimeCode.TIME_TYPE_LEGEND_REFRESH: //奇遇服务器刷新轮数
                    GameTimer.GetIns.TimerStart("randomTask", node.time, 1, RandomTaskInit);
                    Debuger.Log("random time :" + node.time);
                    break;
            }
        }
        // oneDateTime is set from the server time only while it still holds MinValue, so later
        // replies leave it unchanged.
        if (oneDateTime == DateTime.MinValue)
        {
            oneDateTime = GetServerTime();
        }
    }

    private static void DinnerTaskInit()
    {
        // Called by the dinnerTask timer. RandomTaskInit does the same for the randomTask timer,
        // and the refresh that follows restarts both timers.
        GameLogic.Task_Init(TaskClassBase.TrackDailyBanquet);
        GameLogic.RefreshAllTime();
    }

    private static void RandomTaskInit()
    {
        GameLogic.Task_Init(TaskClassBase.TrackRandomDaily);
        GameLogic.RefreshAllTime();
    }

    /// <summary>
    /// 刷新所有时间
    /// </summary>
    public static void RefreshAllTime()
    {
        Server_Time_Socket(-1, Server_Time_NetCall, (int)proto_code.CODE_SERVER_TIME);
    }
    /// <summary>
    /// 刷新服务器时间
    /// </summary>
    public static void RefreshServerTime()
    {
        Server_Time_Socket((int)TimeCode.TIME_TYPE_SERVER, Server_Time_NetCall, (int)proto_code.CODE_SERVER_TIME);
    }

    /// <summary>
    /// 刷新抽奖时间
    /// </summary>
    static void RefreshLotteryTime()
    {
        Server_Time_Socket((int)TimeCode.TIME_TYPE_LOTTERY_TIME, Server_Time_NetCall, (int)proto_code.CODE_SERVER_TIME);
    }

    /// <summary>
    /// 刷新抽奖时间合集
    /// </summary>
    static void RefreshLotteriesTime()
    {
        Server_Time_Socket((int)TimeCode.TIME_TYPE_POOL_LOTTERY_TIME, Server_Time_NetCall, (int)proto_code.CODE_SERVER_TIME);
    }

    public static TimeSpan GetHpRecoverTimeCountDown()
    {
        // A negative span is clamped to zero, so a recovery time already in the past reads as 0.
        long ticks = (hpRecoverTime - GetServerTime()).Ticks;
        if (ticks <= 0)
        {
            ticks = 0;
        }

        return new TimeSpan(ticks);
    }
    /// <summary>
    /// 得到服务器时间
    /// </summary>
    /// <returns></returns>
    public static DateTime GetServerTime()
    {
        // Example: Servertime 1000, StartTime 50.0 and realtimeSinceStartup 80.4 give 30.4 elapsed
        // seconds. That rounds to 30, so the result is ConvertInDateTime(1030).
        DateTime time = GameLogic.ConvertInDateTime(Servertime + Convert.ToInt32(Time.realtimeSinceStartup - StartTime));
        return time;
    }

    public static int ConvertDateTimeInt(DateTime time)
    {
        // The epoch is converted with the device's current time zone, while ConvertInDateTime uses
        // a fixed eight-hour shift. The two match only when the device is eight hours ahead of
        // UTC. The int cast drops fractional seconds.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        int t = (int)(time - startTime).TotalSeconds;
        return t;
    }
    #endregion

    /*------------------------------------------------------------------------------*/
    #region 商城
    /// <summary>
    /// 购买物品
    /// </summary>
    public static void BuyItem(costClass item)
    {
        MessagePacket getMessage;
        string s = item.id.ToString ();
        // Passing false builds the packet without sending it, so HaveItem can check it first. The
        // packet goes out only if that check passes.
        getMessage = Item_Socket(s, item.count, Item_Buy_NetCall, (int)proto_code.CODE_ITEM, false);//发送协议并不发出去
        if (HaveItem(item.id.ToString(), item.count, getMessage))
        {
            MessageManager.instance.SendMsg(getMessage);//检验成功则发出协议
        }
    }

    /// <summary>
    /// 得到十万竞技场场景里都有物品
    /// </summary>
    public static void GetItems()
    {
        // Requests the shop list with id "0" and count 0, sent immediately, with the reply handled
        // by Item_Get_NetCall.
        Item_Socket("0", 0, Item_Get_NetCall, (int)proto_code.CODE_SHOP_ITEM, true);
    }

    static void GetOrder(string storeId, int num)
    {
    }
    /// <summary>
    /// 购物代码
    /// </summary>
    /// <param name="propId"></param>
    /// <param name="num"></param>
    /// <param name="nc"></param>
    /// <param name="proid"></param>
    /// <returns></returns>
    static MessagePacket Item_Socket(string propId, int num, NetCall nc, int proid, bool send)
    {
        byte[] send_byte = new byte[0];
        // A BuyItemRequest body is built only for protocol codes above 51; for other codes an
        // empty body is sent. The packet is returned either way, so a caller that passed send as
        // false can send it later.
        if (proid > 51)
        {
            BuyItemRequest info = new BuyItemRequest();
            info.itemid = propId;
            info.num = num;
            send_byte = GameLogic.Serialize.GetProtocolBuffer<BuyItemRequest>(info);
        }
        return MessageManager.instance.SendMessageToGameSvr(proid, send_byte, nc, send);
    }


    static MessagePacket Item_Order_Socket(string propId, int num, NetCall nc, int proid)
    {
        byte[] send_byte = new byte[0];
        // Uses the same threshold as Item_Socket, but this version always sends at once.
        if (proid > 51)
        {
            OrderGetReuest info = new OrderGetReuest();
            info.productcode = propId;
            info.productcount = num;
            send_byte = GameLogic.Serialize.GetProtocolBuffer<OrderGetReuest>(info);
        }
        return MessageManager.instance.SendMessageToGameSvr(proid, send_byte, nc, true);
    }

    static void Item_Order_NetCall(byte[] msg)
    {
        OrderGetResponse orderInfo = Serialize.GetByteBuffer<OrderGetResponse>(msg);
        if (orderInfo != null)
        {
            Debuger.Log("name   " + name);
            // The order's id is saved in PlayerPrefs under SessionOrder, then the order is passed
            // to MessageManager.SendMessage under the name PaymentBuyProduct.
            order = new Order(orderInfo.OrderId, orderInfo.price, orderInfo.uid, orderInfo.serverid, orderInfo.productcode, orderInfo.productcount, name);
            PlayerPrefs.SetString("SessionOrder", order.OrderId);
            MessageManager.instance.SendMessage("PaymentBuyProduct", order);
        }
    }

    static void Item_Get_NetCall(byte[] msg)
    {
        ItemListResponse itemInfo = Serialize.GetByteBuffer<ItemListResponse>(msg);
        if (itemInfo != null)
        {
            Item_Get(itemInfo.ownitemlist);
        }
    }

    static void Item_Buy_NetCall(byte[] msg)
    {
        ItemListResponse itemInfo = Serialize.GetByteBuffer<ItemListResponse>(msg);
        if (itemInfo != null)
        {
            // After the items are processed, money totals are refreshed through GetAllMoney.
            Item_Get(itemInfo.ownitemlist);
            string itemID = null;
            for (int i = 0; i < itemInfo.ownitemlist.Count; i++)
            {
                itemID = itemInfo.ownitemlist[i].itemid.ToString ();
            }
            GameLogic.GetAllMoney();
        }
        // BuyItemDel is raised even when the reply fails to decode, so its listeners cannot take a
        // call as proof of a completed purchase.
        if (BuyItemDel != null)
        {
            GameLogic.BuyItemDel();
        }
    }

    static void Item_Get(List<proto_file.game.dragon.Item> items)
    {
        string ss = null;
        for (int i = 0; i < items.Count; i++)
        {
            ss = items[i].itemid.ToString();
        }
    }


    #endregion
}
