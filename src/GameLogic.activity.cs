/*
 * Sends activity, friend, challenge reward, rolling notice, fund and lucky-cat requests to the
 * game server, and handles the replies. Most features pair a request method, which sends a
 * numbered message with a NetCall, with a handler that parses the reply. Activity data flows from
 * InitActivesListResponse into InitActivesList, which clears and rebuilds the per-view groups in
 * GameData.me and sets the activity prompts, then into InitMoneyCatHistoryList and
 * InitMonthCardLastTime. Award and purchase handlers update those groups, recompute the prompts
 * and call GetAllMoney or InitActivesListRequest. GetRewardDataBycoststring turns award config
 * strings into CReward_Data for display.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_file.game.dragon;
using System;

public static partial class GameLogic
{
	public static void GetFriendInfo()
	{
		// Sends message 12324 with an empty body; the reply reaches GetFriendInfoResponse(byte[]),
		// which parses it and hands the result to its overload.
		GetFriendInfo_Request(new NetCall(GetFriendInfoResponse),12324);
	}
	/// <summary>
	/// The message id and callback come from the caller, so the same empty-body request can be
	/// routed to another handler.
	/// </summary>
	public static void GetFriendInfo_Request(NetCall nc,int proid)
	{
		MessageManager.instance.SendMessageToGameSvr(proid, new byte[]{}, nc);
	}
    static void GetFriendInfoResponse(byte[] msg)
    {
		GetFriendListResponse data=Serialize.GetByteBuffer<GetFriendListResponse>(msg);
		if(data!=null)
		{
			GetFriendInfoResponse(data);
		}

    }	
	/// <summary>
	/// Passes the friends from the reply to upFriendsList; the logs on either side print
	/// rankingWorld_List.Count before and after that call.
	/// </summary>
	static void GetFriendInfoResponse(GetFriendListResponse data)
	{
		Debuger.Log(CPermanentUI.getPerInstance.rankingWorld_List.Count + "判断解锁第一条龙黑锋.///////////////////////////201好友數量之前");
		CPermanentUI.getPerInstance.upFriendsList(data.friends_info);
		Debuger.Log(CPermanentUI.getPerInstance.rankingWorld_List.Count + "判断解锁第一条龙黑锋.///////////////////////////201好友數量之後");
	}
	
	/// <summary>
	/// Passes isSuccess to the UI_Task_Panel on the current layer object when both exist, then
	/// calls GetAllMoney whether or not the reply parsed.
	/// </summary>
	static void CompleteDragonMissionResult(byte[] msg)
	{
		S2C_CompleteDragonMissionNowResult data=Serialize.GetByteBuffer<S2C_CompleteDragonMissionNowResult>(msg); 
		if(data!=null)
		{
			GameObject LayerObj = CPermanentUI.getPerInstance.getObj_Layer();
			if(LayerObj)
			{
				UI_Task_Panel taskPanel=LayerObj.GetComponent<UI_Task_Panel>();
				if(taskPanel)
				{
					taskPanel.CompleteDragonMissionNowResult(data.isSuccess);
				}
			}
		}
		//在完成龙之试炼后获取金币灵力
		GetAllMoney();
	}
	//与关卡结算一样，首先获取到服务器下发的列表，然后进行判断显示
	public static void GetChallengeAward(int stage_id)
	{
		// Sends message 11711 carrying stage_id; ChallengeAwardResult shows the reply.
		ChallengeAward_Resquest(new NetCall(ChallengeAwardResult),11711,stage_id);
	}
	public static void ChallengeAward_Resquest(NetCall nc,int proid,int stage_id)
	{
		 byte[] msg_data = null;
		 msg_data = Serialize.GetProtocolBuffer<int>(stage_id);
		MessageManager.instance.SendMessageToGameSvr(proid, msg_data, nc);
	}
	static void ChallengeAwardResult(byte[] msg)
	{
		ChallengeAwardResponse data=Serialize.GetByteBuffer<ChallengeAwardResponse>(msg);
		if(data!=null)
		{
			// The award nodes are turned into nested CReward_Data lists, which are passed with the
			// stage id to the CReward component on the current layer.
			List<List<CReward_Data>>  Dlist=GetLottery(data.awardnodelist);
			//在这里进行判断一下条件
			GameObject LayerObj = CPermanentUI.getPerInstance.getObj_Layer();
			if(LayerObj)
			{
				CReward ReWard = LayerObj.GetComponent<CReward>();
				if(ReWard)
				{
					ReWard.SetChallengeRewardStatus(data.stage_id,Dlist);
				}
			}
		}
		
		// Runs whether or not the reply parsed, requesting the whole bag again with message 11501.
		Bagpack_Init();
	}

    public static void GetRollingNoticeRequest()
    {
        // The last roll_time received is kept in PlayerPrefs under rollingVersion and sent back to
        // the server; it is 0 when nothing has been stored yet.
        int tempRollingVersion = PlayerPrefs.GetInt("rollingVersion", 0);
        RollNoticeRequest data = new RollNoticeRequest();
        data.roll_time = tempRollingVersion;
        byte[] msg = Serialize.Gamelogic_Serialize<RollNoticeRequest>(data);
        MessageManager.instance.SendMessageToGameSvr(1005, msg, new NetCall(GetRollingNoticeResponse));
    }

    public static void GetRollingNoticeResponse(byte[] msg)
    {
        RollNoticeResponse data = Serialize.Gamelogic_Deserialize<RollNoticeResponse>(msg);

        string textMsg = string.Empty;
        //如果没有返回数据，则取本地数据
        if (data.status == 0)
        {
            textMsg = PlayerPrefs.GetString("rollingText", string.Empty);
        }
        else
        {
            // A nonzero status carries new text: its roll_time and text overwrite the cached pair,
            // so the next request sends this roll_time and a later status 0 reply shows this text.
            int tempRollingVersion = data.roll_time;
            textMsg = data.roll_text;
            PlayerPrefs.SetInt("rollingVersion", tempRollingVersion);
            PlayerPrefs.SetString("rollingText", textMsg);
        }

        // Receives the cached text, the new text, or an empty string when status is 0 and nothing
        // was ever cached.
        GameLogic.Delegate.OnRollingNoticeResponse(textMsg);
    }

    public static void InitActivesListRequest()
    {
        byte[] data=new byte[]{};
        // Sends message 12501 with an empty body; InitActivesListResponse rebuilds all activity
        // state from the reply.
        MessageManager.instance.SendMessageToGameSvr(12501,data,new NetCall(InitActivesListResponse));
    }
    
    static void InitActivesListResponse(byte[] msg)
    {
        ActivityListResponse data=Serialize.GetByteBuffer<ActivityListResponse>(msg);
        if(data!=null)
        {
            // currentMoneyCatId must be set before InitActivesList, which keeps only the view 24
            // node whose activity_id matches it.
            currentMoneyCatId = data.cur_lucky_cat;
            InitActivesList(data.activity_list);
            AttributeData.GetIns.hadBuyDragonFund = data.buy_fund;
            InitMoneyCatHistoryList(data.lucky_cat);
            // Month card days are applied only when the reply has entries and view 14 exists in
            // AttributeData.GetIns.activesViewInfoDic; InitMonthCardLastTime checks for the view
            // again itself.
            if(data.month_card_info.Count > 0 && AttributeData.GetIns.activesViewInfoDic.ContainsKey(14))
            {
                InitMonthCardLastTime(data.month_card_info);
            }

            if(GameLogic.Delegate.OnSetActivesLisResponse != null){GameLogic.Delegate.OnSetActivesLisResponse();}
        }
    }

    /// <summary>
    /// For each month card entry, sets LastTime to left_day on the first view 14 node with the same
    /// activity id; entries with no matching node are ignored.
    /// </summary>
    static void InitMonthCardLastTime(List<MonthCardInfo> list)
    {
        if(AttributeData.GetIns.activesViewInfoDic.ContainsKey(14))
        {
            ActivesTopInfo topInfo = AttributeData.GetIns.activesViewInfoDic[14];
            for(int i = 0; i < list.Count; i++)
            {
                for(int j = 0; j < topInfo.Nodes.Count; j++)
                {
                    if(topInfo.Nodes[j].getActivityId() == list[i].act_id)
                    {
                        topInfo.Nodes[j].LastTime = list[i].left_day;
                        break;
                    }
                }
            }
        }
    }


    public static void InitActivesList(List<ActivityNode> list)
    {
        //initlist  news
        GameData.me.loginRewardList.Clear();
        // The three collections are emptied first, so the reply fully replaces earlier activity
        // data and a node missing from the reply disappears.
        GameData.me.activesViewInfoList.Clear();
        GameData.me.activesViewInfoDic.Clear();

        int thisZoneId = GameData.selectedZone.id;
        int thisZoneIndex = thisZoneId - (thisZoneId / 1000) * 1000;
        bool haveInvastAnimation = false;
        bool haveNewActive = false;
        bool haveNewTimeLimitActives = false;

        for(int i=0;i<list.Count;i++)
        {
            ActivityNode temp=list[i];
            ActivesNode an=new ActivesNode();

            an.setViewid(temp.view_id);
            an.setActivityId(temp.activity_id);
            an.setState(temp.state);
            // A state 1 node sets the new-activity flag even if it is dropped further down;
            // ActivesAwardInResponse also treats state 1 as a reward still to claim.
            if(temp.state == 1 && !haveNewActive){haveNewActive = true;}
            an.setAwardsconfig(temp.awards_config);
            // rewards are parsed from the same awards_config string that setAwardsconfig stores.
            an.rewards = GetRewardDataBycoststring(temp.awards_config);
            an.setCount(temp.count);

			an.StartTime = ConvertInDateTime(temp.s_time);
			// An s_time of 0 marks a node without a start time; any other value makes it
			// time-limited.
			if(temp.s_time != 0)
			{
                an.TimeLimit = true;
				if(!haveNewTimeLimitActives)
				{
					// TimeSpan.Days truncates toward zero, so this holds when the start is less
					// than a full day before or after server time: a start 10 hours ahead gives 0
					// and flags a new time-limited activity, while 30 hours ago gives -1 and does
					// not.
					if((an.StartTime - GetServerTime()).Days == 0)
					{
						haveNewTimeLimitActives = true;
					}
				}
			}
			an.EndTime = ConvertInDateTime(temp.e_time);

			// Only view 4 also resolves a game level name, looked up from total as a string; every
			// view stores total converted to int.
			if(temp.view_id==4)
			{
				an.setTotal((int)temp.total);
				an.setGamelevel(AttributeData.GetIns.getGameLevel_smName(temp.total.ToString()));
			}
			else{
				an.setTotal((int)temp.total);
			}

			// View 24 keeps only the node for the current lucky cat; other view 24 nodes are
			// dropped.
			if(temp.view_id==24)
			{
				if(temp.activity_id==currentMoneyCatId)
				{
					if(GameData.me.activesViewInfoDic.ContainsKey(temp.view_id))
					{
						GameData.me.activesViewInfoDic[temp.view_id].Nodes.Add(an);
					}
					else{
						ActivesTopInfo ati=new ActivesTopInfo(temp.view_id);
                        ati.Nodes.Add(an);
                        GameData.me.activesViewInfoList.Add(ati);
                        GameData.me.activesViewInfoDic.Add(ati.id, ati);
                    }
                }
            }
            else
            {
                // Later nodes of a view already seen join its group; the first node of a view
                // creates the group only when GameData.activesViewInfoList has the view id as a
                // string key, otherwise the node is skipped.
                if(GameData.me.activesViewInfoDic.ContainsKey(temp.view_id))
                {
                     GameData.me.activesViewInfoDic[temp.view_id].Nodes.Add(an);
                }
                else
                {
                    if(temp.view_id == 14 && haveInvastAnimation != false)
                    {
                        continue;
                    }
                    if(GameData.activesViewInfoList.ContainsKey(temp.view_id.ToString()))
                     {
                         ActivesTopInfo ati = new ActivesTopInfo(temp.view_id);
                         ati.Nodes.Add(an);
                         GameData.me.activesViewInfoList.Add(ati);
                         GameData.me.activesViewInfoDic.Add(ati.id, ati);
                     }
                     else
                     {
                         continue;
                     }
                }

                // View 21 nodes that reached a group are also listed in loginRewardList.
                if(temp.view_id == 21)
                {
                    GameData.me.loginRewardList.Add(an);
                }
            }
        }

        for(int i=0; i<AttributeData.GetIns.activesViewInfoList.Count; i++)
        {
            // Within each group, nodes are ordered by ascending activity id: for ids 7 and 3 the
            // comparer returns 4, which puts 3 first.
            AttributeData.GetIns.activesViewInfoList[i].Nodes.Sort((a, b) =>
            {
                return a.getActivityId() - b.getActivityId();
            });
        }

        // Spoke state 0 with the activities prompt when any node in the reply had state 1,
        // otherwise -1 with the prompt removed; ActivesAwardInResponse applies the same rule after
        // a claim.
        if(haveNewActive)
        {
            AttributeData.GetIns.SetSpokesState(SpokesModule.Activity, 0);
			CPermanentUI.getPerInstance.setPromptType(Prompt_ID.activities);
        }
        else
        {
            AttributeData.GetIns.SetSpokesState(SpokesModule.Activity, -1);
            CPermanentUI.getPerInstance.deletPromt(Prompt_ID.activities);
        }

        if(haveNewTimeLimitActives)
        {
            CPermanentUI.getPerInstance.setPromptType(Prompt_ID.activityForNew);
        }
        else
        {
            CPermanentUI.getPerInstance.deletPromt(Prompt_ID.activityForNew);
        }

        // Groups are ordered by ascending order, and login rewards by ascending activity id.
        AttributeData.GetIns.activesViewInfoList.Sort((a, b) => 
        {
            return a.order - b.order;
        });

        GameData.me.loginRewardList.Sort((a, b) =>
        {
            return a.getActivityId() - b.getActivityId();
        });
    }

    /// <summary>
    /// Rebuilds the purchase history from the reply, sorted by ascending cost; OnBuyMoneyCatRequest
    /// uses its Count as the number of purchases already made.
    /// </summary>
    public static void InitMoneyCatHistoryList(List<LuckCatInfo> list)
    {
        AttributeData.GetIns.moneyCatHistoryList.Clear();
        MoneyCatHistoryInfo temp;
        for(int i = 0; i < list.Count; i++)
        {
            temp = new MoneyCatHistoryInfo();
            temp.costCount = list[i].cost;
            temp.awardCount = list[i].award;
            AttributeData.GetIns.moneyCatHistoryList.Add(temp);
        }
        AttributeData.GetIns.moneyCatHistoryList.Sort((a,b) =>
        {
            return a.costCount - b.costCount;
        });
    }

    public static void ActivesAwardRequest(ActivesNode node)
    {
        byte[] data=new byte[]{};
        ActivityAwardListRequest dd=new ActivityAwardListRequest();
        // Kept so the reply can update this node's state; only one node is held, so a second
        // request sent before the reply replaces it.
        customActivesNode=node;
        dd.activity_id=node.getActivityId();
        dd.total=node.getTotal();
        data=Serialize.GetProtocolBuffer<ActivityAwardListRequest>(dd);
        MessageManager.instance.SendMessageToGameSvr(12502,data,new NetCall(ActivesAwardInResponse));
    }

    public static void ActivesAwardInResponse(byte[] msg)
    {
        ActivityAwardListResponse file=Serialize.GetByteBuffer<ActivityAwardListResponse>(msg);
        if(customActivesNode!=null)
        {
            // A reply that fails to parse leaves the node's state as it was, but the node is
            // still cleared.
            if(file!=null){customActivesNode.setState((int)file.act_status);}
            customActivesNode=null;
        }

        List<List<CReward_Data>>  Dlist;
        if(file!=null)
        {
            // The reward popup and OnSetActivesRewardResponse run only when the reply parsed and
            // that delegate is set.
            Dlist=GetLottery(file.awards);
            if(GameLogic.Delegate.OnSetActivesRewardResponse!=null)
            {
                CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110109"), WarningLayerID.Reward, null, null,Dlist);

                GameLogic.Delegate.OnSetActivesRewardResponse();
            }
        }

        // Scans every group for a node still in state 1, stopping at the first one found; the
        // result drives the same spoke and prompt updates as InitActivesList.
        bool haveReward = false;
        for(int i = 0; i < AttributeData.GetIns.activesViewInfoList.Count; i++)
        {
            ActivesTopInfo temp = AttributeData.GetIns.activesViewInfoList[i];
            for(int j=0; j<temp.Nodes.Count; j++)
            {
                if(temp.Nodes[j].getState() == 1)
                {
                    haveReward = true;
                    break;
                }
            }
            if(haveReward){break;}
        }

        if(haveReward)
        {
            AttributeData.GetIns.SetSpokesState(SpokesModule.Activity, 0);
            CPermanentUI.getPerInstance.setPromptType(Prompt_ID.activities);
        }
        else
        {
            AttributeData.GetIns.SetSpokesState(SpokesModule.Activity, -1);
            CPermanentUI.getPerInstance.deletPromt(Prompt_ID.activities);
        }
    }

    public static void BuyFundRequest()
    {
        // When is_fund is 0 at the current VIP level, nothing is sent: if Is_Fund yields true the
        // warning names toVipLevel and offers OpenVipPanel, otherwise a plain notice is shown.
        if(AttributeData.GetIns.vipDic[AttributeData.GetIns.VipLevel].is_fund == 0)
        {
            VipInfoDataClass vipInfo = new VipInfoDataClass(AttributeData.GetIns.VipLevel);
            int toVipLevel = 0;
            if(vipInfo.Is_Fund(out toVipLevel))
            {
                CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("500188"), toVipLevel), WarningLayerID.VIP, OpenVipPanel);
            }
            else
            {
                CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110020"), WarningLayerID.Determine, null);
            }
            return;
        }
        byte[] data=new byte[]{};
        // Message 12504 has an empty body.
        MessageManager.instance.SendMessageToGameSvr(12504, data, new NetCall(OnBuyFundResponse));
    }

    static void OnBuyFundResponse(byte[] msg)
    {
        BuyFundResponse data = Serialize.Gamelogic_Deserialize<BuyFundResponse>(msg);
        // Money and the full activity list are requested again before the result popup, whatever
        // success says.
        GetAllMoney();

        InitActivesListRequest();
        if(data.success)
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110021"), WarningLayerID.Determine, null);
        }
        else
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110022"), WarningLayerID.Determine, null);
        }
    }

    public static void OnBuyMoneyCatRequest()
    {
        // fortune_cat is compared with the purchase count plus one: with fortune_cat 3 and 2 past
        // purchases, 3 < 3 fails and the request goes out; with 3 past purchases, 3 < 4 blocks it.
        if(AttributeData.GetIns.vipDic[AttributeData.GetIns.VipLevel].fortune_cat < AttributeData.GetIns.moneyCatHistoryList.Count + 1)
        {
            VipInfoDataClass vipInfo = new VipInfoDataClass(AttributeData.GetIns.VipLevel);
            int toVipLevel = 0;
            if(vipInfo.Fortune_catTimes(out toVipLevel))
            {
                CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("500189"), toVipLevel), WarningLayerID.VIP, OpenVipPanel);
            }
            else
            {
                CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110023"), WarningLayerID.Determine, null);
            }
            return;
        }
        byte[] data=new byte[]{};
        MessageManager.instance.SendMessageToGameSvr(12505, data, new NetCall(OnBuyMoneyCatResponse));
    }
    
    static void OnBuyMoneyCatResponse(byte[] msg)
    {
        BuyLuckyCatResponse data = Serialize.Gamelogic_Deserialize<BuyLuckyCatResponse>(msg);

        ActivityNode temps = data.activity;
        // The reply's view id is looked up in activesViewInfoDic; that group's nodes are replaced
        // below by the single returned node.
        ActivesTopInfo temp = AttributeData.GetIns.activesViewInfoDic[data.activity.view_id];
        // This local shadows the static customActivesNode, so the node pending for
        // ActivesAwardInResponse is not touched.
        ActivesNode customActivesNode = new ActivesNode();
		customActivesNode.setViewid(temps.view_id);
		customActivesNode.setActivityId(temps.activity_id);
		customActivesNode.setState(temps.state);
		customActivesNode.setAwardsconfig(temps.awards_config);
        customActivesNode.rewards = GetRewardDataBycoststring(temps.awards_config);
		customActivesNode.setCount(temps.count);
		customActivesNode.StartTime = ConvertInDateTime(temps.s_time);
		if(temps.s_time == 0)
		{
			customActivesNode.TimeLimit = true;
		}
		customActivesNode.EndTime = ConvertInDateTime(temps.e_time);
		
		if(temps.view_id==4)
		{
			customActivesNode.setTotal((int)temps.total);
			customActivesNode.setGamelevel(AttributeData.GetIns.getGameLevel_smName(temps.total.ToString()));
		}
		else{
			customActivesNode.setTotal((int)temps.total);
		}

        List<List<CReward_Data>> Dlist = GetLottery(data.awards);
        CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110024"), WarningLayerID.Reward, null, null, Dlist);

        // The lucky cat group then holds only the returned node, just as InitActivesList keeps one
        // view 24 node.
        temp.Nodes.Clear();
        temp.Nodes.Add(customActivesNode);

        // History, money and the activity listeners are refreshed after the reward popup.
        InitMoneyCatHistoryList(data.lucky_cat);
        GetAllMoney();
        if(GameLogic.Delegate.OnSetActivesLisResponse != null){GameLogic.Delegate.OnSetActivesLisResponse();}
    }
    
    /// <summary>
    /// Parses entries joined by ';', each 'type|id|count'. For "3|1001|5;2|7" the first entry
    /// yields id 1001 and, for coin, pet and item types, count 5, while the second entry, with only
    /// two fields, is skipped. A null or empty string gives an empty list, and a non-numeric field
    /// makes int.Parse throw.
    /// </summary>
    static List<CReward_Data> GetRewardDataBycoststring(string coststring)
    {
        List<CReward_Data> findData = new List<CReward_Data>();
        if(string.IsNullOrEmpty(coststring)){return findData;}
        string[] awardConfigString = coststring.Split(';');
        for (int i=0;i<awardConfigString.Length;i++)
        {
            CReward_Data temp=new CReward_Data();
            // sPh_Num7 keeps the raw entry and sPh_Num8 the type text.
            temp.sPh_Num7=awardConfigString[i];
            string[] awardInfo = awardConfigString[i].Split('|');
            if(awardInfo.Length < 3){continue;}
            temp.id=int.Parse(awardInfo[1]);
            temp.sPh_Num8 = awardInfo[0];
            ItemDataClass itemInfo = null;
            switch ((ItemType)(int.Parse(awardInfo[0])))
            {
                // Unknown and Equipment entries keep only the raw text, id and type, with no icon,
                // name or count.
                case ItemType.Unknown:
                    
                    break;
                case ItemType.Coin:
                    // Coin entries read icon, name and border from GameData.me.Coins, using the id
                    // as a CoinType.
                    temp.sIcon =GameData. me.Coins[(CoinType)int.Parse(awardInfo[1])].Icon;
                    temp.sNum=GameData.me.Coins[(CoinType)int.Parse(awardInfo[1])].Name;
                    temp.sIconBack=GameData.me.Coins[(CoinType)int.Parse(awardInfo[1])].Border;
                    temp.iNumCount=int.Parse(awardInfo[2]);
                    break;
                case ItemType.Equipment:
                    
                    break;
                    
                case ItemType.Pet:
                    // A DataObjectCalss_Pet is built from the id only to read its head icon and
                    // name; the border comes from GetItemBorderSpriteName(0).
                    DataObjectCalss_Pet tempData=new DataObjectCalss_Pet(0,int.Parse(awardInfo[1]),0,1,1,1,0,1);
                    temp.sIcon=tempData.petHeadInfo_id;
                    temp.sNum=tempData.petName;
                    temp.sIconBack=GameLogic.Client.GetItemBorderSpriteName(0);
                    temp.iNumCount = int.Parse(awardInfo[2]);
                    break;
                case ItemType.Material:
                case ItemType.BattleItem:
                case ItemType.Props3:
                // Material, BattleItem, Props3 and any other type are read as items by id, and
                // only these also set UseType.
                default:
                    itemInfo = new ItemDataClass(int.Parse(awardInfo[1]));
                    temp.sIcon = itemInfo.Icon;
                    temp.sNum = itemInfo.Name;
                    temp.sIconBack = itemInfo.Border;
                    temp.iNumCount = int.Parse(awardInfo[2]);
                    temp.UseType = itemInfo.Use_type;
                    break;
            }
            
            findData.Add(temp);
        }
        return findData;
    }
}
