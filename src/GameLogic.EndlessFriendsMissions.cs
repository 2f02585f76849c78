/*
 * Client-side request and reply handlers for ranking data, pre-battle shop purchases, quick-clear
 * purchases, friend gifts and details, the first and second dragon slots, share rewards, stage
 * attempt resets, battle wishes and dragon expedition missions. Most features follow one chain: a
 * public entry wraps its reply handler in a NetCall and passes a protocol id to a _Socket method,
 * which fills a protobuf message, serializes it with Serialize.GetProtocolBuffer and sends it with
 * MessageManager.instance.SendMessageToGameSvr. The reply handler deserializes the bytes with
 * Serialize.GetByteBuffer and, when the result is not null, passes it on to an _Init or Return
 * method. Those methods write into the shared singletons CPermanentUI.getPerInstance and
 * AttributeData.GetIns, then refresh the layer returned by getObj_Layer through the component that
 * layer is expected to carry. Some requests read fields that callers must set first, such as
 * iDragonTempID or m_CompleteSelectTaskItem.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public static partial class GameLogic
{
    #region 排名数据
    /// <summary>
    /// Rebuilds rankingAllData_List from a ranking reply and tells the current ranking layer to
    /// redraw for data.rtype. The list is cleared first, so entries from an earlier reply never mix
    /// with this one.
    /// </summary>
    static void WjRun_Init(proto_file.game.dragon.GetRankingResponse data)
    {
        CPermanentUI.getPerInstance.rankingAllData_List.Clear();
        Debuger.Log("数据界面排名：" + data.worldrankinfo.Count + " " + data.myrankinfo);
        // The current top layer; it may be null, so each use below is guarded by Unity's object
        // truth test.
        GameObject times = CPermanentUI.getPerInstance.getObj_Layer();



        //数据无效状态
        if (data.worldrankinfo.Count == 0)
        {
            CPermanentUI.getPerInstance.ranking_Use = null;
            if (times)
            {
                CRankingAllDataLayer ScriptTimes = times.GetComponent<CRankingAllDataLayer>();
                if (ScriptTimes)
                {
                    ScriptTimes.newChild(data.rtype);
                }
            }
            return;
        }

        //展示状态
        if (AttributeData.GetIns.is_show_ranking == 1)
        {
            CPermanentUI.getPerInstance.ranking_Use = data.myrankinfo;
            CPermanentUI.getPerInstance.rankingAllData_List.AddRange(data.worldrankinfo);
            if (times)
            {
                // Sorts ascending by rank, e.g. ranks 3, 1, 2 become 1, 2, 3; this happens only
                // when a layer exists, otherwise the entries keep the server's order.
                CPermanentUI.getPerInstance.rankingAllData_List.Sort(delegate(proto_file.game.dragon.RankingInfo a, proto_file.game.dragon.RankingInfo b) { return a.rank.CompareTo(b.rank); });
                CRankingAllDataLayer ScriptTimes = times.GetComponent<CRankingAllDataLayer>();
                if (ScriptTimes)
                {
                    ScriptTimes.newChild(data.rtype);
                }
            }
        }
        
        CPermanentUI.getPerInstance.bRankingOn = true;
    }
    #endregion

    #region 无尽Shop_Init
    //商店购买
    /// <summary>
    /// 无尽战前购买请求
    /// </summary>
    /// <param name="iID"></param>
    /// <param name="iNum"></param>
    public static void Game_Level_PrewarBuyGoodsRequest(int iID, int iNum)
    {
        // Sends protocol 12004 with the goods id and count; the reply is handled by
        // PrewarBuyGoodsRequest_Init_NetCall.
        PrewarBuyGoodsRequest_Init_Socket(new NetCall(PrewarBuyGoodsRequest_Init_NetCall), 12004, iID, iNum);
    }
    static void PrewarBuyGoodsRequest_Init_Socket(NetCall nc, int proid, int iID, int iNum)
    {
        proto_file.game.dragon.OperateBuyRequest Info = new proto_file.game.dragon.OperateBuyRequest();
        Info.id = iID;
        Info.count = iNum;
        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.OperateBuyRequest>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void PrewarBuyGoodsRequest_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.BuyAwardList _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.BuyAwardList>(msg);

        if (_RecMsg != null)
        {
            PrewarBuyGoodsRequest_Init(_RecMsg);
        }
    }
    /// <summary>
    /// Applies a purchase reply: stores the rewards from GetLottery in rData_List, updates the shop
    /// sprite count for the first reward found, refreshes currency and shows a result message.
    /// </summary>
    static void PrewarBuyGoodsRequest_Init(proto_file.game.dragon.BuyAwardList data)
    {
        // bGoodOn is false while rData_List is cleared and refilled, and set back to true once the
        // new rewards are in place.
        CPermanentUI.getPerInstance.bGoodOn = false;
        CPermanentUI.getPerInstance.rData_List.Clear();
        Debuger.Log("无尽战前购买：" + data.awards.Count);

        CPermanentUI.getPerInstance.rData_List.AddRange(GetLottery(data.awards, false));

        CPermanentUI.getPerInstance.bGoodOn = true;

        CReward_Data _RewardData = null;
        // Tries each CoinType value from 0 to 12 and stops at the first one for which
        // getRewardData returns data; e.g. if types 0 and 1 give null and 2 gives data, type 2 is
        // used.
        for (int i = 0; i < 13; i++)
        {
            _RewardData = CPermanentUI.getPerInstance.getRewardData((CoinType)i, 0);
            if (_RewardData != null)
                break;
        }
        if (_RewardData != null)
        {
            GameObject times = CPermanentUI.getPerInstance.getObj_Layer();
            // The sprite count is only updated when the shop panel is the top layer; the currency
            // refresh and message below still run on any other layer.
            if (times.name == "Panel_WjShop")
            {
                CFwjShopLayer Scripttimes = times.GetComponent<CFwjShopLayer>();
                // The sprite name is built from the reward id, so item 5 gives
                // "Sprite_WjShopIte_5", and its count is read from GameData.me.Bag under the same
                // id.
                string obj = "Sprite_WjShopIte_" + _RewardData.id.ToString();

                Scripttimes.upShopLayerData(obj, GameData.me.Bag[_RewardData.id].Count);
            }

            //货币刷新
            GetAllMoney();

            //警示层
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("100034"));
        }
        else
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("100035"));
        }


    }
    #endregion

    #region 快速完成无尽
    /// <summary>
    /// 快速完成无尽
    /// </summary>
    public static void ScorebuyRequest()
    {
        // Sends protocol 11706 for the level held in AttributeData.GetIns.sLevel_UseKey.
        Scorebuy_Init_Socket(new NetCall(Scorebuy_Init_NetCall), 11706);
    }
    static void Scorebuy_Init_Socket(NetCall nc, int proid)
    {
        proto_file.game.dragon.ScorebuyRequest Info = new proto_file.game.dragon.ScorebuyRequest();
        // int.Parse throws FormatException if sLevel_UseKey is not a decimal integer string, so
        // the key must be set to a numeric level id before the call.
        Info.copyid = int.Parse(AttributeData.GetIns.sLevel_UseKey);

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.ScorebuyRequest>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void Scorebuy_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.ScorebuyResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.ScorebuyResponse>(msg);

        if (_RecMsg != null)
        {
            Scorebuy_Init(_RecMsg);
        }
    }
    /// <summary>
    /// Applies a quick-clear reply: the reward list goes through GetLottery, whose returned lists
    /// are discarded here, and data.stage updates the stored map level data before currency is
    /// refreshed.
    /// </summary>
    static void Scorebuy_Init(proto_file.game.dragon.ScorebuyResponse data)
    {
        Debuger.Log("3S购买：" + data.awardnodelist.Count);

        GetLottery(data.awardnodelist, false);
        AttributeData.GetIns.upMapLevelData(data.stage);

        //货币刷新
        GetAllMoney();

        //警示层
        CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("100034"));
    }
    #endregion

    #region 收取(领取)
    public static void changeIsAccept(long role_id, string openid, string fbid)
    {
        // Sends protocol 12322 carrying the friend's role id, openid and fbid.
        changeIsAccept_Init_Socket(new NetCall(changeIsAccept_Init_NetCall), 12322, role_id, openid, fbid);
    }
    static void changeIsAccept_Init_Socket(NetCall nc, int proid, long role_id, string openid, string fbid)
    {
        proto_file.game.dragon.SendPhysicalRequest Info = new proto_file.game.dragon.SendPhysicalRequest();
        Info.friend_uid = role_id;
        Info.openid = openid;
        Info.fbid = fbid;

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.SendPhysicalRequest>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void changeIsAccept_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.SendPhysicalResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.SendPhysicalResponse>(msg);
        if (_RecMsg != null)
        {
            changeIsAccept_Init(_RecMsg);
        }
    }
    /// <summary>
    /// The notice layer shows data.fbid as its text, then upFriendsSend updates the UI entry for
    /// the friend uid echoed back in the reply.
    /// </summary>
    static void changeIsAccept_Init(proto_file.game.dragon.SendPhysicalResponse data)
    {
        //获得
        Debuger.Log("好友赠送：" + data.openid);
        CPermanentUI.getPerInstance.newWarningLayer(data.fbid, WarningLayerID.Notice, null, null, null);

        //刷新UI状态
        CPermanentUI.getPerInstance.upFriendsSend(data.friend_uid);
    }

    public static void changeIsUseAccept()
    {
        // Sends protocol 12321 with an empty message; the reply's status is passed to
        // upUseFormation.
        changeIsUseAccept_Init_Socket(new NetCall(changeIsUseAccept_Init_NetCall), 12321);
    }
    static void changeIsUseAccept_Init_Socket(NetCall nc, int proid)
    {
        proto_file.game.dragon.ChangeIsAcceptResponse Info = new proto_file.game.dragon.ChangeIsAcceptResponse();

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.ChangeIsAcceptResponse>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }

    static void changeIsUseAccept_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.ChangeIsAcceptResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.ChangeIsAcceptResponse>(msg);
        if (_RecMsg != null)
        {
            changeIsUseAccept_Init(_RecMsg);
        }
    }
    static void changeIsUseAccept_Init(proto_file.game.dragon.ChangeIsAcceptResponse data)
    {
        //获得
        Debuger.Log("自己赠送：" + data.status);

        //刷新UI状态
        CPermanentUI.getPerInstance.upUseFormation(data.status);
    }
    #endregion

    #region 自己详细数据
    /// <summary>
    /// iType is stored in iPhyTypeID before sending, so the value is already in place when the
    /// reply arrives.
    /// </summary>
    public static void GetFriendInfo(long role_id, int iType)
    {
        CPermanentUI.getPerInstance.iPhyTypeID = iType;
        // Protocol 12323 carries the friend's role id and the requested type.
        GetFriendInfo_Init_Socket(new NetCall(GetFriendInfo_Init_NetCall), 12323, role_id, iType);
    }
    static void GetFriendInfo_Init_Socket(NetCall nc, int proid, long role_id, int iType)
    {
        proto_file.game.dragon.GetFriendInfoRequest Info = new proto_file.game.dragon.GetFriendInfoRequest();
        Info.friend_uid = role_id;
        Info.ftype = iType;
        Debuger.Log("好友详细：" + role_id + " " + iType);

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.GetFriendInfoRequest>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void GetFriendInfo_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.GetFriendInfoResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.GetFriendInfoResponse>(msg);

        if (_RecMsg != null)
        {
            GetFriendInfo_Init(_RecMsg);
        }
    }
    /// <summary>
    /// Copies a friend-detail reply into a fresh CFriends_detailedData, so equipment, role, dragon
    /// and pet data from an earlier friend are not merged in, then opens the friend data panel.
    /// </summary>
    static void GetFriendInfo_Init(proto_file.game.dragon.GetFriendInfoResponse data)
    {
        Debuger.Log("好友详细：" + data.role_id);
        Debuger.Log("好友详细ID：" + data.friend_uid);
        Debuger.Log("好友详细龙：" + data.dragon_info.Count);
        Debuger.Log("好友详细装备：" + data.equip_info.Count);
        CPermanentUI.getPerInstance.fr_DataTemp = new CFriends_detailedData();
        CPermanentUI.getPerInstance.fr_DataTemp.role_id = data.role_id;
        CPermanentUI.getPerInstance.fr_DataTemp.uid = data.friend_uid;
        CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Equ_List.AddRange(data.equip_info);
        CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Role_List.AddRange(data.role_battle_attr);
        CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Dragon_List.AddRange(data.dragon_info);
        CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Pet_Info = data.pet_info;
        CPermanentUI.getPerInstance.fr_DataTemp.friend_Other_Info = data.other_info;
        // The panel is opened only after fr_DataTemp is fully filled, so the panel finds this
        // friend's data when it is created.
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_Friends_data", false, null, null);
    }
    #endregion

    #region 上下阵飞龙
    /// <summary>
    /// 换上阵飞龙
    /// </summary>
    /// <param name="dragon_id"></param>
    public static void DragonNextInfo(int dragon_id)
    {
        // Sends protocol 11202; the slot type is read from
        // CPermanentUI.getPerInstance.iDragonTempID, which must be set before this call.
        DragonNextInfo_Init_Socket(new NetCall(DragonNextInfo_Init_NetCall), 11202, dragon_id);
    }
    static void DragonNextInfo_Init_Socket(NetCall nc, int proid, int dragon_id)
    {
        proto_file.game.dragon.OperateDragonRequest Info = new proto_file.game.dragon.OperateDragonRequest();
        Info.dragon_id = dragon_id;
        Info.type = CPermanentUI.getPerInstance.iDragonTempID;

        Debuger.Log("发送换号编号：" + CPermanentUI.getPerInstance.iDragonTempID + " " + dragon_id);

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.OperateDragonRequest>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void DragonNextInfo_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.OperateDragonResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.OperateDragonResponse>(msg);
        if (_RecMsg != null)
        {
            DragonNextInfo_Init(_RecMsg);
        }
    }
    /// <summary>
    /// The reply is handled according to iDragonTempID, which may change between sending and the
    /// reply arriving; both branches end by redrawing the formation view.
    /// </summary>
    static void DragonNextInfo_Init(proto_file.game.dragon.OperateDragonResponse data)
    {
        // Slot type 5 hands the reply to Dragon_Init_NetCall instead of updating the second dragon
        // fields.
        if (CPermanentUI.getPerInstance.iDragonTempID == 5)
        {
            Dragon_Init_NetCall(data);
            GameObject ob = CPermanentUI.getPerInstance.getObj_Layer();
            // The top layer may be a CFormation or an ExpeditionDragon; the CFormation is tried
            // first and the ExpeditionDragon is used otherwise.
            CFormation ScriptS = ob.GetComponent<CFormation>();
            if (ScriptS != null)
            {
                ScriptS.newChild_1_Data();
            }
            else
            {
                ExpeditionDragon ScriptDragon_E = ob.GetComponent<ExpeditionDragon>();
                ScriptDragon_E.newChild_1_Data();
            }
        }
        else
        {
            // A second dragon id of 0 means the slot is empty, so frineds_Dragon_L is cleared; any
            // other id is stored as a string in both upFrinedsL and secondDragonId.
            if (data.second_drgaon_id == 0)
            {
                AttributeData.GetIns.frineds_Dragon_L = null;
            }
            else
            {
                AttributeData.GetIns.upFrinedsL(data.second_drgaon_id.ToString());
                AttributeData.GetIns.secondDragonId = data.second_drgaon_id.ToString();
            }

            GameObject ob = CPermanentUI.getPerInstance.getObj_Layer();
            CFormation ScriptS = ob.GetComponent<CFormation>();

            if (ScriptS != null)
            {
                ScriptS.newChild_1_Data();
            }
            else
            {
                ExpeditionDragon ScriptDragon_E = ob.GetComponent<ExpeditionDragon>();
                ScriptDragon_E.newChild_1_Data();
            }
        }
    }
    /// <summary>
    /// 上线时飞龙数据请求
    /// </summary>
    public static void DragonNextGetInfo()
    {
        // CTool.bSocketOneDragon is set once the request is sent and is not reset here, so
        // repeated calls send protocol 11201 only once.
        if (!CTool.bSocketOneDragon)
        {
            DragonNextGeInfo_Init_Socket(new NetCall(DragonNextGeInfo_Init_NetCall), 11201);
            CTool.bSocketOneDragon = true;
        }
    }
    static void DragonNextGeInfo_Init_Socket(NetCall nc, int proid)
    {
        // The request body is an empty DragonListResponse message; the reply uses the same message
        // type.
        proto_file.game.dragon.DragonListResponse Info = new proto_file.game.dragon.DragonListResponse();

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.DragonListResponse>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void DragonNextGeInfo_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.DragonListResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.DragonListResponse>(msg);
        if (_RecMsg != null)
        {
            DragonNextGeInfo_Init(_RecMsg);
        }
    }
    /// <summary>
    /// Same empty-slot rule as the second-dragon branch of DragonNextInfo_Init, but secondDragonId
    /// is not written here.
    /// </summary>
    static void DragonNextGeInfo_Init(proto_file.game.dragon.DragonListResponse data)
    {
        //无值
        Debuger.Log("上线取飞龙：" + data.second_drgaon_id);
        if (data.second_drgaon_id == 0)
        {
            AttributeData.GetIns.frineds_Dragon_L = null;
        }
        else
        {
            AttributeData.GetIns.upFrinedsL(data.second_drgaon_id.ToString());
        }
    }
    /// <summary>
    /// 请求好友飞龙
    /// </summary>
    public static void FriendDragonNextGetInfo(long uid, string droId)
    {
        // Sends protocol 11707 with the friend's uid, and droId goes into the friend_openid field.
        FriendDragonNextGeInfo_Init_Socket(new NetCall(FriendDragonNextGeInfo_Init_NetCall), 11707, uid, droId);
    }
    static void FriendDragonNextGeInfo_Init_Socket(NetCall nc, int proid, long uid, string droId)
    {
        proto_file.game.dragon.FriendDragonRequest Info = new proto_file.game.dragon.FriendDragonRequest();
        Info.friend_uid = uid;
        Info.friend_openid = droId;

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.FriendDragonRequest>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void FriendDragonNextGeInfo_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.FriendDragonResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.FriendDragonResponse>(msg);

        if (_RecMsg != null)
        {
            FriendDragonNextGeInfo_Init(_RecMsg);
        }
    }
    /// <summary>
    /// Toggles the borrowed friend dragon: if the stored one already belongs to the replying friend
    /// it is cleared, otherwise the reply replaces it.
    /// </summary>
    static void FriendDragonNextGeInfo_Init(proto_file.game.dragon.FriendDragonResponse data)
    {
        Debuger.Log("好友取飞龙：" + data.dragon_id);

        if (AttributeData.GetIns.frineds_Dragon_R != null)
        {
            //查看是否换值
            if (AttributeData.GetIns.frineds_Dragon_R.lUseID == data.friend_uid)
            {
                AttributeData.GetIns.frineds_Dragon_R = null;
            }
            else
            {
                CPermanentUI.getPerInstance.upFriendsOutSj(data);
                AttributeData.GetIns.upFrinedsR(data);
            }
        }
        else
        {
            CPermanentUI.getPerInstance.upFriendsOutSj(data);
            AttributeData.GetIns.upFrinedsR(data);
        }
    }
    #endregion

    #region 分享
    /// <summary>
    /// 分享调出
    /// </summary>
    /// <param name="sOPID"></param>
    public static void upSDKPermanentUI(string sOPID)
    {
        // Parses share callbacks of the form "type&id" and sends protocol 12331; defaults are type
        // 1 and id 9.
        Debuger.Log("分享回调：" + sOPID);

        string[] data = sOPID.Split('&');
        // Only the first two '&' parts are read; e.g. "2&5" sends (2, 5), while a string without
        // '&' sends (1, 9).
        if (data.Length > 1)
        {
            int iType = 0;
            // A failed TryParse leaves the value at 0, so "x&5" sends type 1 and "2&x" sends id 9,
            // just like an explicit zero.
            int.TryParse(data[0], out iType);
            if (iType == 0)
            {
                iType = 1;
            }
            int iId = 0;
            int.TryParse(data[1], out iId);
            if (iId == 0)
            {
                iId = 9;
            }
            SnsRequestInfo(iType, iId);
        }
        else
        {
            SnsRequestInfo(1, 9);
        }
    }
    static void SnsRequestInfo(int isns_type, int iNum)
    {
        SnsRequestInfo_Init_Socket(new NetCall(SnsRequestInfo_Init_NetCall), 12331, isns_type, iNum);
    }
    static void SnsRequestInfo_Init_Socket(NetCall nc, int proid, int isns_type, int iNum)
    {
        proto_file.game.dragon.SnsRequest Info = new proto_file.game.dragon.SnsRequest();
        Info.sns_type = isns_type;
        Info.sns_id = iNum;

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.SnsRequest>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void SnsRequestInfo_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.SnsResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.SnsResponse>(msg);
        // shareState is set to true on every reply, before the null check, so it changes even when
        // the bytes fail to deserialize.
        if (!AttributeData.GetIns.shareState)
        {
            AttributeData.GetIns.shareState = true;
        }
        if (_RecMsg != null)
        {
            SnsRequestInfo_Init(_RecMsg);
        }
    }
    /// <summary>
    /// Rewards are only shown when itemlist has entries; an empty or null list gives no panel and
    /// no currency refresh.
    /// </summary>
    static void SnsRequestInfo_Init(proto_file.game.dragon.SnsResponse data)
    {
        //刷新数据
        if (data.itemlist != null && data.itemlist.Count > 0)
        {
            List<List<CReward_Data>> _RewardData = GetLottery(data.itemlist, false);
            //面板
            CPermanentUI.getPerInstance.newWarningLayer("恭喜获得", WarningLayerID.Reward, null, null, _RewardData);
            //货币
            if (Delegate.RefreshMoney != null)
            {
                Delegate.RefreshMoney();
            }
        }
    }
    #endregion

    #region 刷新进入剧情副本CD
    /// <summary>
    /// 入口
    /// </summary>
    public static void upResetAtkTimesRequest(string sOPID)
    {
        // int.Parse throws FormatException unless sOPID is a decimal integer string; the value is
        // sent as the stage id with protocol 11708.
        ResetAtkTimesRequestInfo(int.Parse(sOPID));
    }
    static void ResetAtkTimesRequestInfo(int isns_type)
    {
        ResetAtkTimesRequestInfo_Init_Socket(new NetCall(ResetAtkTimesResponseInfo_Init_NetCall), 11708, isns_type);
    }
    static void ResetAtkTimesRequestInfo_Init_Socket(NetCall nc, int proid, int isns_type)
    {
        proto_file.game.dragon.ResetAtkTimesRequest Info = new proto_file.game.dragon.ResetAtkTimesRequest();
        Info.stage_id = isns_type;

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.ResetAtkTimesRequest>(Info);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void ResetAtkTimesResponseInfo_Init_NetCall(byte[] msg)
    {
        proto_file.game.dragon.ResetAtkTimesResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.ResetAtkTimesResponse>(msg);

        if (_RecMsg != null)
        {
            ResetAtkTimesResponseInfo_Init(_RecMsg);
        }
    }
    /// <summary>
    /// Copies the new refresh and attempt counts into the first level entry with a matching copyid;
    /// if none matches, the list is left unchanged, but the layer and currency are still refreshed.
    /// </summary>
    static void ResetAtkTimesResponseInfo_Init(proto_file.game.dragon.ResetAtkTimesResponse data)
    {
        Debuger.Log("精英刷新："+data.stage.copyid +" "+ data.stage.freshtimes+" "+data.stage.times);

        //刷新数据
        for (int i = 0; i < AttributeData.GetIns.sInfoGameLevel_List.Count; i++)
        {
            if (data.stage.copyid == AttributeData.GetIns.sInfoGameLevel_List[i].copyid)
            {
                AttributeData.GetIns.sInfoGameLevel_List[i].freshtimes = data.stage.freshtimes;
                AttributeData.GetIns.sInfoGameLevel_List[i].times = data.stage.times;
                // Stops at the first match, so only one entry is updated even if copyid repeats in
                // the list.
                break;
            }
        }

        GameObject times = CPermanentUI.getPerInstance.getObj_Layer();
        if (times)
        {
            // Only a top layer that carries a CReward component redraws its attempt counts.
            CReward ScriptED = times.GetComponent<CReward>();
            if (ScriptED)
            {
                ScriptED.upMapToAtkNum();
            }
        }

        //货币刷新
        GetAllMoney();
    }
    #endregion

    #region 战前许愿请求
    public static void BattleWish_RequestData(int type)
    {
        // Sends protocol 12014 with the wish type in o_type.
        BattleWish_Request(new NetCall(BattleWish_Response), 12014, type);
    }
    static void BattleWish_Request(NetCall nc, int proid, int type)
    {
        proto_file.game.dragon.BattleWishRequest data = new proto_file.game.dragon.BattleWishRequest();
        data.o_type = type;

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.BattleWishRequest>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void BattleWish_Response(byte[] msg)
    {
        proto_file.game.dragon.BattleWishResponse _RecMsg = Serialize.GetByteBuffer<proto_file.game.dragon.BattleWishResponse>(msg);
        if (_RecMsg != null)
        {
            ReturnBattleWishResponse(_RecMsg);
        }
    }
    /// <summary>
    /// The returned buff id is kept in AttributeData for later reads; the shop item is redrawn only
    /// when the top layer carries a CFwjShopLayer, but currency is refreshed in any case.
    /// </summary>
    static void ReturnBattleWishResponse(proto_file.game.dragon.BattleWishResponse data)
    {
        AttributeData.GetIns.m_BattleWish_Response_buffId = data.buff_id;
        GameObject ob = CPermanentUI.getPerInstance.getObj_Layer();
        if (ob)
        {
            CFwjShopLayer ScriptW = ob.GetComponent<CFwjShopLayer>();
            if (ScriptW)
            {
                ScriptW.ZFShopItem();
            }
        }
        GetAllMoney();
    }


    #endregion

    #region 新的飞龙出征规则

    #region 出征任务
    /// <summary>
    /// 点击飞龙出征按钮，进行出征任务数据请求
    /// </summary>
    public static void DragonMission_RequestData()
    {
        // Requests the mission list with protocol 22000 and an empty payload.
        DragonMission_Request(new NetCall(DragonMissionResponse), 22000);
    }

    public static void DragonMission_Request(NetCall nc, int proid)
    {
        MessageManager.instance.SendMessageToGameSvr(proid, new byte[0], nc, true);
    }
    static void DragonMissionResponse(byte[] msg)
    {
        proto_file.game.dragon.S2C_DragonMissionListResult MsgRec_DragonMission = Serialize.GetByteBuffer<proto_file.game.dragon.S2C_DragonMissionListResult>(msg);
        if (MsgRec_DragonMission != null)
        {

            ReturnDragonMissionResponse(MsgRec_DragonMission);
        }
    }

    /// <summary>
    /// Rebuilds the mission table from a list reply and, if the player opened it from the button,
    /// chooses which panel to show.
    /// </summary>
    static void ReturnDragonMissionResponse(proto_file.game.dragon.S2C_DragonMissionListResult data)
    {
        // DragonMissionInfoList and DragonMissionStatus are both cleared here, so only this
        // reply's statuses count in the check below.
        AttributeData.GetIns.DragonMissionInfoList.Clear();
        AttributeData.GetIns.DragonMissionStatus.Clear();
        // The refresh timer and count apply to the whole list and are also copied onto each
        // mission item below.
        AttributeData.GetIns.g_refresh_time = data.left_refresh_time;
        AttributeData.GetIns.m_RefreshCount = data.refresh_count;
        for (int i = 0; i < data.mission_list.Count; i++)
        {
            DragonMissionInfoData item;
            item = new DragonMissionInfoData(data.mission_list[i].id.ToString());
            item.m_times = data.mission_list[i].left_time;
            item.m_dragonId = data.mission_list[i].dragon_id_list;
            item.m_TaskStateus = (int)data.mission_list[i].status;
            item.m_showFail = data.mission_list[i].show;//获取成功失败的状态
            // Only missions with zero time left add their status, e.g. (id 7, left 0, status 1)
            // and (id 8, left 30, status 2) give DragonMissionStatus [1].
            if (item.m_times == 0)
            {
                AttributeData.GetIns.DragonMissionStatus.Add(item.m_TaskStateus);
            }
            item.m_TaskId = data.mission_list[i].id.ToString();
            item.m_RefreshCount = data.refresh_count;
            // A repeated mission id keeps the first entry from the reply and skips later ones.
            if (!AttributeData.GetIns.DragonMissionInfoList.ContainsKey(data.mission_list[i].id))
            {
                AttributeData.GetIns.DragonMissionInfoList.Add(data.mission_list[i].id, item);
            }
        }
        // The panel is only opened when the UI root exists and m_isClickDragonMissionBtn is true;
        // the flag is cleared afterwards, so later list replies only update data until it is set
        // again.
        if (CPermanentUI.getPerInstance.Ngui_uiLayer != null && AttributeData.GetIns.m_isClickDragonMissionBtn == true)
        {
            CPermanentUI.getPerInstance.deletAllData();
            // A finished mission with status 1 or 3 opens the account panel; otherwise the task
            // panel is opened, after deletAllData has run.
            if (AttributeData.GetIns.DragonMissionStatus.Contains(1) || AttributeData.GetIns.DragonMissionStatus.Contains(3))
            {
                CPermanentUI.getPerInstance.newDynamicLayer("DragonTravelAccount", false, null, null);
            }
            else
            {
                CPermanentUI.getPerInstance.newDynamicLayer("Panel_Task", false, null, null);
            }

            AttributeData.GetIns.m_isClickDragonMissionBtn = false;
        }






    }
    #endregion

    #region 领取成功奖励
    /// <summary>
    /// 点击成功的出征任务,领取奖励
    /// </summary>
    public static void DragonMissionReward_ResquestData(List<int> missionIdList)
    {
        // Sends protocol 22001 with every mission id to claim in one request.
        DragonMissionReward_Resquest(new NetCall(DragonMissionRewardResponse), 22001, missionIdList);
    }

    public static void DragonMissionReward_Resquest(NetCall nc, int proid, List<int> missionIdList)
    {
        proto_file.game.dragon.C2S_GetDragonMissionReward data = new proto_file.game.dragon.C2S_GetDragonMissionReward();
        data.mission_id_list.AddRange(missionIdList);

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.C2S_GetDragonMissionReward>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);

    }
    static void DragonMissionRewardResponse(byte[] msg)
    {
        proto_file.game.dragon.S2C_GetDragonMissionRewardResult MsgRec_RewardResult = Serialize.GetByteBuffer<proto_file.game.dragon.S2C_GetDragonMissionRewardResult>(msg);
        if (MsgRec_RewardResult != null)
        {
            //发包前已经检测，确定领取奖励后才会进行数据通信，现领取奖励成功进行对应界面显示
            GameObject ob = CPermanentUI.getPerInstance.getObj_Layer();
            if (ob != null)
            {
                // m_GetOneReward picks the follow-up: 0 closes the account panel, 1 reopens it,
                // and any other value leaves the UI as it is.
                if (AttributeData.GetIns.m_GetOneReward == 0)
                {
                    UI_DragonTravelAccountPanel ScriptW = ob.GetComponent<UI_DragonTravelAccountPanel>();
                    if (ScriptW != null)
                    {
                        ScriptW.CloseCurrPanel();
                    }
                }
                else if (AttributeData.GetIns.m_GetOneReward == 1)
                {
                    CPermanentUI.getPerInstance.newDynamicLayer("DragonTravelAccount", false, null, null);
                }
            }
        }

        // Bagpack_Init runs on every reply, even one that fails to deserialize.
        Bagpack_Init();
    }
    #endregion
    #region 刷新任务
    public static void RefreshDragonMission_RequestData()
    {
        // Asks for a fresh mission list with protocol 22002 and an empty payload; the reply uses
        // the same list message as protocol 22000.
        RefreshDragonMission_Request(new NetCall(RefreshDragonMissionResponse), 22002);
    }

    public static void RefreshDragonMission_Request(NetCall nc, int proid)
    {
        MessageManager.instance.SendMessageToGameSvr(proid, new byte[0], nc, true);
    }
    static void RefreshDragonMissionResponse(byte[] msg)
    {
        proto_file.game.dragon.S2C_DragonMissionListResult RefreshDragonMission = Serialize.GetByteBuffer<proto_file.game.dragon.S2C_DragonMissionListResult>(msg);
        if (RefreshDragonMission != null)
        {

            ReturnRefreshDragonMissionResponse(RefreshDragonMission);
        }
    }

    /// <summary>
    /// Unlike ReturnDragonMissionResponse, this keeps DragonMissionStatus as it was, leaves
    /// m_showFail unset and never opens a panel; it only hands the new list to an open task panel.
    /// </summary>
    static void ReturnRefreshDragonMissionResponse(proto_file.game.dragon.S2C_DragonMissionListResult data)
    {
        AttributeData.GetIns.DragonMissionInfoList.Clear();

        AttributeData.GetIns.g_refresh_time = data.left_refresh_time;
        AttributeData.GetIns.m_RefreshCount = data.refresh_count;
        for (int i = 0; i < data.mission_list.Count; i++)
        {
            DragonMissionInfoData item;
            item = new DragonMissionInfoData(data.mission_list[i].id.ToString());
            item.m_times = data.mission_list[i].left_time;
            item.m_dragonId = data.mission_list[i].dragon_id_list;
            item.m_TaskStateus = (int)data.mission_list[i].status;
            item.m_TaskId = data.mission_list[i].id.ToString();
            item.m_RefreshCount = data.refresh_count;
            // Entries are added with Add, without the ContainsKey check used by the first list
            // handler.
            AttributeData.GetIns.DragonMissionInfoList.Add(data.mission_list[i].id, item);
        }

        GameObject _GameObjUITask = CPermanentUI.getPerInstance.getObj_Layer();
        if (_GameObjUITask != null)
        {
            UI_Task_Panel _ScriptUITask = _GameObjUITask.GetComponent<UI_Task_Panel>();
            if (_ScriptUITask != null)
            {
                _ScriptUITask.BackRefreshDragonMissionData();
            }
        }
        // The bag is reloaded after the task panel has been refreshed.
        Bagpack_Init();

    }
    #endregion
    #region 启动飞龙任务(执行任务)
    public static void StartDragonMission_ResquestData(DragonMissionInfoData item)
    {
        // Sends protocol 22003 to start one mission with the dragons listed on the item.
        StartDragonMission_Resquest(new NetCall(StartDragonMissionResult), 22003, item);
    }

    public static void StartDragonMission_Resquest(NetCall nc, int proid,DragonMissionInfoData item)
    {
        proto_file.game.dragon.C2S_StartDragonMission data = new proto_file.game.dragon.C2S_StartDragonMission();
        // m_TaskId holds the id as a string, written by the list handlers with ToString, so
        // int.Parse turns it back into the number the message needs.
        data.mission_id = int.Parse(item.m_TaskId);

        data.dragon_id_list.AddRange(item.m_dragonId);

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.C2S_StartDragonMission>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    static void StartDragonMissionResult(byte[] msg)
    {
        proto_file.game.dragon.S2C_StartDragonMissionResult MsgRec_StatusResult = Serialize.GetByteBuffer<proto_file.game.dragon.S2C_StartDragonMissionResult>(msg);
        if (MsgRec_StatusResult != null)
        {
            GameObject _GameObjUITask = CPermanentUI.getPerInstance.getObj_Layer();
            if (_GameObjUITask != null)
            {
                UI_Task_Panel _ScriptUITask = _GameObjUITask.GetComponent<UI_Task_Panel>();
                if (_ScriptUITask != null)
                {
                    // Only the success flag is passed on, and only to a top layer that carries
                    // UI_Task_Panel.
                    _ScriptUITask.StartDragonMissionResult(MsgRec_StatusResult.isSuccess);
                }
            }
        }
    }
    #endregion
    #region 完成任务(瞬间完成任务)
    public static void CompleteDragonMission_ResquestData()
    {
        // Sends protocol 22004 to finish the mission stored in m_CompleteSelectTaskItem at once.
        CompleteDragonMission_Resquest(new NetCall(CompleteDragonMissionResult), 22004);
    }

    public static void CompleteDragonMission_Resquest(NetCall nc, int proid)
    {
        // The item being completed is copied into m_SelectTaskItem before the message is built, so
        // code that reads m_SelectTaskItem later sees this mission.
        AttributeData.GetIns.m_SelectTaskItem = AttributeData.GetIns.m_CompleteSelectTaskItem;

        proto_file.game.dragon.C2S_CompleteDragonMissionNow data = new proto_file.game.dragon.C2S_CompleteDragonMissionNow();
        // m_TaskId is passed on as a string here, while StartDragonMission_Resquest parses it to
        // an int.
        data.mission_id = AttributeData.GetIns.m_SelectTaskItem.m_TaskId;

        byte[] _dbBytes = null;
        _dbBytes = Serialize.GetProtocolBuffer<proto_file.game.dragon.C2S_CompleteDragonMissionNow>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, _dbBytes, nc, true);
    }
    #endregion
    #endregion
}
