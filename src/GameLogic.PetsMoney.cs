/*
 * Sends game-server requests for pets, currencies, a QQ VIP purchase, diamond orders, the one-yuan
 * purchase and the activity list, and applies each decoded reply to GameData.me or AttributeData
 * before raising the matching Delegate event. Each request serializes a message with
 * Serialize.GetProtocolBuffer, or sends an empty body, through
 * MessageManager.instance.SendMessageToGameSvr under a numeric protocol id, naming the callback
 * that decodes the reply bytes. Owned pets live in both myPetsDic and myPetsList, which the code
 * keeps in step, while activePet holds two slots keyed by the E_PetPos slot values and each pet's
 * equipPos mirrors the slot it sits in. ResetActivePet recreates those slots and has to run before
 * they are read or filled. A diamond order id stays in PlayerPrefs under OrderKey until the server
 * confirms or rejects it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using proto_file.game.dragon;


public static partial class GameLogic
{
    #region  QQ 充值页面  || Panel_QQ_Recharge.cs 

    //请求qq充值接口
    private static void QQ_Recharge_Socket(int proid, NetCall nc)
    {
        // A new BuyQQVIPResponse with no fields assigned here is serialized as the request body,
        // and the reply goes to nc.
        BuyQQVIPResponse data = new BuyQQVIPResponse();
        byte[] bytes = null;
        bytes = Serialize.GetProtocolBuffer<BuyQQVIPResponse>(data);
        MessageManager.instance.SendMessageToGameSvr(proid, bytes, nc);
    }

    // qq充值 接口回调

    private static void QQ_Recharge_NetCall(byte[] msg)
    {
        BuyQQVIPResponse data = Serialize.GetByteBuffer<BuyQQVIPResponse>(msg);
        if (data != null)
        {
            // Both VIP fields are copied before QQ_Net_Prepared fires, so listeners read the new
            // values; a reply that fails to decode changes nothing and fires nothing.
            AttributeData.GetIns.qq_vip = data.qq_vip;
            AttributeData.GetIns.qq_vip_end = data.qq_vip_end;
            if (Delegate.QQ_Net_Prepared != null)
            {
                Delegate.QQ_Net_Prepared();
            }
        }
    }
    #endregion

    #region My Pet || Panel_Pet.Cs

    #region 获取玩家宠物列表
    /// <summary>
    /// 获取玩家宠物列表
    /// </summary>
    public static MessagePacket InitPetList_Socket()
    {
        byte[] bytes = new byte[0];
        // Protocol 12401 with an empty body asks for the whole pet list; the reply replaces all
        // local pet data in GetUserInfo_Pet_NetCall.
        return MessageManager.instance.SendMessageToGameSvr(12401, bytes, GetUserInfo_Pet_NetCall);
    }
    //获取宠物数据	[接口回调]
    private static void GetUserInfo_Pet_NetCall(byte[] msg)
    {
        PetListResponse data = Serialize.GetByteBuffer<PetListResponse>(msg);
        if (data != null)
        {
            InitUserPet(data.pets);
            // the slots now hold the positions the list gives
            if (Delegate.OnSetPetPosResponse != null)
            {
                // Delegate events are null until something subscribes, hence the check before each
                // call in this file.
                Delegate.OnSetPetPosResponse();
            }
        }
    }

    /// <summary>
    /// 更新玩家的宠物列表
    /// 登录 Login 初始化获取宠物列表 
    /// 升级 升星 升宠 获取宠物列表
    /// 宠物合成
    /// </summary>
    public static void InitUserPet(List<PetNode> list)
    {
        // Rebuilds all pet state from a full server list: both containers are emptied and the
        // slots reset before any node is added.
        GameData.me.myPetsDic.Clear();
        GameData.me.myPetsList.Clear();
        ResetActivePet();
        foreach (PetNode node in list)
        {
            DataObjectCalss_Pet pet = new DataObjectCalss_Pet(node.unid, node.petid, node.quality, node.maxqua, node.level, node.exp, node.pos, node.skill_level);
            // AddPet must run before SetActivePet, which looks the pet up in myPetsDic by uid.
            // Nodes whose pos is NotInPos leave the slots untouched; if two nodes share a slot,
            // the later one takes it and the earlier pet's equipPos goes back to NotInPos.
            AddPet(pet);
            SetActivePet(node.pos, node.unid);
        }
    }

    /// <summary>
    /// 添加宠物
    /// </summary>
    public static void AddPet(DataObjectCalss_Pet pet)
    {
        // A uid that is already present is ignored, which keeps myPetsDic and myPetsList holding
        // the same pets.
        if (GameData.me.myPetsDic.ContainsKey(pet.uId)) return;
        GameData.me.myPetsDic.Add(pet.uId, pet);
        GameData.me.myPetsList.Add(pet);
    }
    #endregion

    #region 获取宠物属性
    /// <summary>
    /// 获取宠物属性 && 宠物芯片
    /// </summary>
    public static int getPetsBattlePower()
    {
        // Adds the petForce of the two active slots; an empty slot holds null and counts 0. Both
        // slot keys must exist, which ResetActivePet ensures.
        int battlePower = 0;
        DataObjectCalss_Pet dataObject1 = GameData.me.activePet[(int)E_PetPos.InPos_1];
        if (dataObject1 != null)
        {
            battlePower = battlePower + dataObject1.petForce;
        }
        DataObjectCalss_Pet dataObject2 = GameData.me.activePet[(int)E_PetPos.InPos_2];
        if (dataObject2 != null)
        {
            battlePower = battlePower + dataObject2.petForce;
        }
        return battlePower;
    }

    /// <summary>
    /// 获取宠物属性 && 宠物芯片 （Top2）
    /// </summary>
    public static int getPetTopBattlePower()
    {
        // Works on a copy so myPetsList keeps its order.
        List<IPetfeedInterface> PetDataObject = new List<IPetfeedInterface>();

        for (int i = 0; i < GameData.me.myPetsList.Count; i++)
        {
            PetDataObject.Add(GameData.me.myPetsList[i]);
        }

        PetDataObject.Sort((IPetfeedInterface a, IPetfeedInterface b) =>
        {
            DataObjectCalss_Pet Adate = a as DataObjectCalss_Pet;
            DataObjectCalss_Pet Bdata = b as DataObjectCalss_Pet;
            // Descending by petForce: forces 50, 80 and 30 sort to 80, 50, 30, so the method
            // returns 80 + 50 = 130.
            return Bdata.petForce - Adate.petForce;
        }
           );
        // With one pet its force alone is returned, and with none the result is 0.
        if (PetDataObject.Count >= 2)
        {
            return (PetDataObject[0] as DataObjectCalss_Pet).petForce + (PetDataObject[1] as DataObjectCalss_Pet).petForce;
        }
        else if (PetDataObject.Count == 1)
        {
            return (PetDataObject[0] as DataObjectCalss_Pet).petForce;
        }
        return 0;
    }
    #endregion

    #region 宠物技能升级
    /// <summary>
    /// 宠物技能升级
    /// </summary>
    public static MessagePacket PetSkillUpgrade_Socket(int decid, int skill_id, int level)
    {
        PetSkillRequest data = new PetSkillRequest();
        data.decid = decid;
        data.skill_id = skill_id;
        data.level = level;
        byte[] bytes = Serialize.GetProtocolBuffer<PetSkillRequest>(data);
        // Protocol 12405; the reply is handled by GetUserInfo_Pets_NetCall, not the list-wide
        // GetUserInfo_Pet_NetCall.
        return MessageManager.instance.SendMessageToGameSvr(12405, bytes, GetUserInfo_Pets_NetCall);
    }

    private static void GetUserInfo_Pets_NetCall(byte[] msg)
    {
        PetListResponse data = Serialize.GetByteBuffer<PetListResponse>(msg);
        if (data != null)
        {
            // Only the first pet of the reply is used, and it overwrites the pet in the slot at
            // CurrentChoosePetPos, so the upgraded pet must be the one sitting in that slot.
            PetNode node = data.pets[0];
            //更新当前选中宠物的信息
            GameData.me.activePet[GameData.me.CurrentChoosePetPos].UpdatePetInfo(node.unid, node.petid, node.quality, node.maxqua, node.level, node.exp, node.pos, node.skill_level);
            if (Delegate.OnSetPetSkillResponse != null)
            {
                Delegate.OnSetPetSkillResponse();
            }
        }
        // The bag is reloaded whether or not the reply decoded.
        Bagpack_Init();
    }
    #endregion


    #region 抽奖
    /// <summary>
    /// 宠物抽奖
    /// </summary>
    // 逻辑接口--宠物抽奖	 [接口调用]
    public static void GetLotteryPetInfo(int type)
    {
        // Lottery draws go through WishAwardRequest with the same type.
        WishAwardRequest(type);
    }
    #endregion

    #region 宠物设置出战 
    /// <summary>
    /// 宠物设置出战
    /// </summary>
    // 逻辑接口--宠物设置出战	 [接口调用]
    public static void SetPos_Pet_Socket(int pos, long petuid)
    {
        PetPosRequest data = new PetPosRequest();
        data.decid = petuid;
        data.pos = pos;
        byte[] bytes = Serialize.GetProtocolBuffer<PetPosRequest>(data);
        // Protocol 12404 carries the pet uid as decid and the target position; the reply sends
        // back pets with their positions, applied by ChangeActivePet.
        MessageManager.instance.SendMessageToGameSvr(12404, bytes, SetPos_Pet_NetCall);
    }

    //宠物设置出战	 [接口回调]
    private static void SetPos_Pet_NetCall(byte[] msg)
    {
        PetListResponse data = Serialize.GetByteBuffer<PetListResponse>(msg);
        if (data != null)
        {
            //设置宠物出战 && 下阵
            ChangeActivePet(data);
            if (Delegate.OnSetPetPosResponse != null)
            {
                Delegate.OnSetPetPosResponse();
            }
        }
    }

    /// <summary>
    /// 设置宠物出战位置
    /// </summary>
    private static void ChangeActivePet(PetListResponse data)
    {
        // Resetting first marks every owned pet NotInPos and empties both slots, so any pet the
        // reply leaves out or lists with NotInPos ends up off the slots. For example a reply with
        // pet A at InPos_1 and pet B at NotInPos fills slot 1 with A and leaves slot 2 empty.
        ResetActivePet();
        foreach (var petNode in data.pets)
        {
            SetActivePet(petNode.pos, petNode.unid);
        }
    }

    /// <summary>
    /// Places one pet into a slot; pos is used both as an E_PetPos value and directly as the
    /// activePet key. Values other than the three listed cases match no case and change nothing.
    /// </summary>
    public static void SetActivePet(int pos, long petuid)
    {
        switch ((E_PetPos)pos)
        {
            case E_PetPos.NotInPos:
                break;
            case E_PetPos.InPos_1:
            case E_PetPos.InPos_2:
                {
                    // The pet already in the slot is marked NotInPos first, so the previous
                    // occupant no longer claims the slot through equipPos.
                    if (GameData.me.activePet[pos] != null)
                    {
                        long uid = GameData.me.activePet[pos].uId;
                        GameData.me.myPetsDic[uid].equipPos = (int)E_PetPos.NotInPos;
                    }
                    // petuid must already be in myPetsDic.
                    DataObjectCalss_Pet dataObject = GameData.me.myPetsDic[petuid];
                    GameData.me.myPetsDic[petuid].equipPos = pos;
                    GameData.me.activePet[pos] = dataObject;
                }
                break;
        }
    }
    #endregion

    #region 宠物升级操作界面
    /// <summary>
    /// 宠物升级操作界面
    /// </summary>
    public static MessagePacket GetUpgradeInfo_Pet_Socket(int type, long petUid, List<long> materialList, List<int> cardIds, List<int> nums)
    {
        PetOperateRequest data = new PetOperateRequest();
        data.decid = petUid;
        data.type = type;
        // srcid lists the uids of the pets consumed as material.
        data.srcid.AddRange(materialList);
        // cardIds and nums are paired by index, so nums needs at least as many entries as cardIds;
        // cardIds [7, 9] with nums [2, 1] give two PetFood entries, 2 of card 7 and 1 of card 9.
        for (int i = 0; i < cardIds.Count; i++)
        {
            PetFood food = new PetFood();
            food.foodid = cardIds[i];
            food.count = nums[i];
            data.foodlist.Add(food);
        }
        byte[] bytes = Serialize.GetProtocolBuffer<PetOperateRequest>(data);
        // Protocol 12403, answered in GetUpgradeInfo_Pet_NetCall.
        return MessageManager.instance.SendMessageToGameSvr(12403, bytes, GetUpgradeInfo_Pet_NetCall);
    }

    // 宠物操作	 [接口回调]
    private static void GetUpgradeInfo_Pet_NetCall(byte[] msg)
    {
        Debuger.Log("GetUpgradeInfo_Pet_NetCall ------------- 回调");
        PetOperateResponse data = Serialize.GetByteBuffer<PetOperateResponse>(msg);
        if (data != null)
        {
            Debuger.Log("GetUpgradeInfo_Pet_NetCall ------------- data != null");
            //更新玩家宠物列表
            UpdateUserPet(data);
            if (Delegate.OnSetPetStrengthResponse != null)
            {
                Delegate.OnSetPetStrengthResponse();
            }
        }
        else {
            Debuger.Log("GetUpgradeInfo_Pet_NetCall ---------------data == null ");
        }
        // As after a skill upgrade, the bag is reloaded even when the reply did not decode.
        Bagpack_Init();
    }

    /// <summary>
    /// Applies an upgrade reply: the chosen slot's pet takes the returned data, the material pets
    /// listed in srcid leave myPetsDic, and myPetsList is rebuilt from what remains.
    /// </summary>
    private static void UpdateUserPet(PetOperateResponse data)
    {
        Debuger.Log("UpdateUserPet --------------更新玩家宠物列表(更新操作) ");

        //修改宠物属性
        PetNode node = data.pet;
        // Like the skill reply, this writes into the pet at CurrentChoosePetPos, so that slot must
        // hold the pet being upgraded.
        GameData.me.activePet[GameData.me.CurrentChoosePetPos].UpdatePetInfo(node.unid, node.petid, node.quality, node.maxqua, node.level, node.exp, node.pos, node.skill_level);
        //删除宠物
        foreach (long uId in data.srcid)
        {
            GameData.me.myPetsDic.Remove(uId);
        }

        // Rebuilding from myPetsDic.Values keeps the two containers in step, with the list taking
        // the dictionary's enumeration order rather than its old order.
        GameData.me.myPetsList.Clear();
        foreach (DataObjectCalss_Pet dataObject in GameData.me.myPetsDic.Values)
        {
            GameData.me.myPetsList.Add(dataObject);
        }
    }
    #endregion


    #region 宠物合成操作界面

    /// <summary>
    /// 宠物合成操作界面
    /// </summary>
    // 逻辑接口--宠物合成	 [接口调用]
    public static MessagePacket GetComposeInfo_Pet_Socket(List<long> materialList)
    {
        PetCompoundRequest data = new PetCompoundRequest();
        data.srcid.AddRange(materialList);
        byte[] bytes = Serialize.GetProtocolBuffer<PetCompoundRequest>(data);
        // Protocol 12406 with the material pet uids as srcid; GetComposeInfo_Pet_NetCall handles
        // the reply.
        return MessageManager.instance.SendMessageToGameSvr(12406, bytes, GetComposeInfo_Pet_NetCall);
    }

    //宠物合成	 [接口回调]
    private static void GetComposeInfo_Pet_NetCall(byte[] msg)
    {
        PetCompoundResponse data = Serialize.GetByteBuffer<PetCompoundResponse>(msg);
        if (data != null)
        {
            //更新玩家宠物列表
            UpdateUserPets(data);
            if (Delegate.OnPetComposeResponse != null)
            {
                Delegate.OnPetComposeResponse();
            }
        }
    }

    /// <summary>
    /// The pets removed are those in GameData.me.MaterailPetList, not uids from the reply, so that
    /// list must still hold the chosen materials when the reply arrives; it is emptied only
    /// afterwards.
    /// </summary>
    private static void UpdateUserPets(PetCompoundResponse data)
    {
        //删除宠物
        foreach (DataObjectCalss_Pet dataObject in GameData.me.MaterailPetList)
        {
            GameData.me.myPetsDic.Remove(dataObject.uId);
        }
        //数据局容器
        GameData.me.myPetsList.Clear();
        foreach (DataObjectCalss_Pet dataObject in GameData.me.myPetsDic.Values)
        {
            GameData.me.myPetsList.Add(dataObject);
        }
        //合成 删除列表
        GameData.me.MaterailPetList.Clear();
        //传送合成结果
        GameData.me.composeAwards = GetLottery(data.res_info, true);
        // composeAwards, built by GetLottery from res_info, and compound_result are both stored
        // before OnPetComposeResponse fires, so its listeners can read them.
        GameData.me.composeResult = data.compound_result;
        Debuger.Log("合成结果---：" + data.compound_result);
    }

    #endregion



    #region 宠物界面打开方法(生成 预制 Panel)

    /// <summary>
    /// 宠物主界面
    /// </summary>
    public static void EnterPetPanel()
    {
        // Each Enter method opens a UI layer by its name through newDynamicLayer.
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_Pet");
    }

    /// <summary>
    /// 宠物抽奖主界面
    /// </summary>
    public static void EnterPetLoterryPanel()
    {
        Debuger.Log(" 宠物抽奖面板 -- EnterPetLoterryPanel");
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_GamePetLottery");
    }

    /// <summary>
    /// 宠物合成界面
    /// </summary>
    public static void EnterPetComposePanel()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_PetCompose");
    }

    /// <summary>
    /// 宠物技能界面
    /// </summary>
    public static void EnterPetSkillPanel()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_PetSkill");
    }

    /// <summary>
    /// 宠物上阵
    /// </summary>
    public static void EnterPetChoosePanel()
    {
        GameObject result = CPermanentUI.getPerInstance.newDynamicLayer("Panel_PetList");
    }

    /// <summary>
    /// 显示当前玩家有几个宠物与芯片
    /// </summary>
    public static void EnterPetComposeListPanel()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_PetComposeList");
    }
    #endregion


    #region 关于 宠物本状态信息
    /// <summary>
    /// 宠物数据重置
    /// </summary>
    public static void ResetActivePet()
    {
        // Clearing and re-adding both slot keys with null means slot lookups by InPos_1 or InPos_2
        // find a key after this runs.
        GameData.me.activePet.Clear();
        GameData.me.activePet.Add((int)E_PetPos.InPos_1, null);
        GameData.me.activePet.Add((int)E_PetPos.InPos_2, null);
        // Every owned pet is taken off its slot here; callers then re-place pets with
        // SetActivePet. In InitUserPet the dictionary is already empty, so only the slots are
        // reset.
        foreach (DataObjectCalss_Pet dataObject in GameData.me.myPetsDic.Values)
        {
            dataObject.equipPos = (int)E_PetPos.NotInPos;
        }
    }
    #endregion
    #endregion

    #region Money 数据 货币

    /// <summary>
    /// Sends a MoneyRequest for one money id under the given protocol; GetMoneyById and GetAllMoney
    /// use protocol 61, AddMoney uses 62, and all replies go to Money_Init_NetCall.
    /// </summary>
    private static MessagePacket Money_Socket(int moneyid, NetCall nc, int proid)
    {
        MoneyRequest data = new MoneyRequest();
        data.mid = moneyid;
        byte[] bytes = null;
        bytes = Serialize.GetProtocolBuffer<MoneyRequest>(data);
        return MessageManager.instance.SendMessageToGameSvr(proid, bytes, nc);
    }


    /// <summary>
    /// 支付--> 通知游戏逻辑服务器购买钻石
    /// </summary>
    private static MessagePacket BuyDiamond_Socket(string uuid, NetCall nc, int proid)
    {
        // The order id travels as OrderRequest.OrderId.
        OrderRequest data = new OrderRequest();
        data.OrderId = uuid;
        byte[] bytes = null;
        bytes = Serialize.GetProtocolBuffer<OrderRequest>(data);
        return MessageManager.instance.SendMessageToGameSvr(proid, bytes, nc);
    }


    /*货币*/
    private static void Money_Init_NetCall(byte[] msg)
    {
        MoneyResponse data = Serialize.GetByteBuffer<MoneyResponse>(msg);
        if (data != null)
        {
            Money_Init(data.moneylist);
        }
    }


    private static void Money_Init(List<MoneyNode> money)
    {
        for (int i = 0; i < money.Count; i++)
        {
            // Only coin types already present in Coins are updated; unknown money ids in the reply
            // are skipped.
            if (GameData.me.Coins.ContainsKey((CoinType)money[i].mid))
            {
                GameData.me.Coins[(CoinType)money[i].mid].Count = money[i].val;
            }
        }

        // RefreshMoney fires after the whole list is applied, even when no entry matched.
        if (Delegate.RefreshMoney != null)
        {
            Delegate.RefreshMoney();
        }
    }

    /// <summary>
    /// 只刷新一次货币
    /// </summary>
    public static void GetMoneyById(int id)
    {
        Money_Socket(id, Money_Init_NetCall, 61);
    }

    /// <summary>
    /// 初始化获取所有货币
    /// </summary>
    public static void GetAllMoney()
    {
        // Same request as GetMoneyById with 0 as the money id.
        Money_Socket(0, Money_Init_NetCall, 61);
    }

    /// <summary>
    /// 刷新货币数量接口
    /// </summary>
    public static void AddMoney(int id)
    {
        Money_Socket(id, Money_Init_NetCall, 62);
    }

    public static void AddMoney()
    {
    }

    public static void AddGold()
    {
        // Each Add shortcut casts one CoinType to its int id and requests it through AddMoney.
        AddMoney((int)CoinType.Gold);
    }
    public static void AddDiamond()
    {
        AddMoney((int)CoinType.Diamond);
    }
    public static void AddVality()
    {
        AddMoney((int)CoinType.Vality);
    }
    public static void AddDragon()
    {
        AddMoney((int)CoinType.Dragon);
    }
    public static void AddSoul()
    {
        AddMoney((int)CoinType.Soul);
    }

    public static void AddSoul2()
    {
        AddMoney((int)CoinType.Soul2);
    }
    #endregion



    #region  支付--> 通知游戏逻辑服务器购买钻石

    public static void ContinueBuy()
    {
        // Resends the order id saved under OrderKey on protocol 63; PlayerPrefs.GetString returns
        // an empty string when no key is stored.
        BuyDiamond_Socket(PlayerPrefs.GetString("OrderKey"), BuyDiamond_NetCall, 63);
    }

    private static void BuyDiamond_NetCall(byte[] msg)
    {
        OrderResponse data = Serialize.GetByteBuffer<OrderResponse>(msg);
        if (data != null)
        {
            // Result 1: the order is done, so the key is removed and the returned diamond node
            // goes through Money_Init, updating the coin count and firing RefreshMoney.
            if (data.result == 1)
            {
                PlayerPrefs.DeleteKey("OrderKey");
                List<MoneyNode> list = new List<MoneyNode>();
                list.Add(data.diamond);
                Money_Init(list);
            }
            else if (data.result == 0)
            {
                // Result 0 keeps the key and hands ContinueBuy to MessageManager as sendMsgAgain,
                // then calls MyCoroutine(10), so the same order can be sent again. Any result
                // other than 1, 0 or -1 changes nothing.
                MessageManager.instance.sendMsgAgain = ContinueBuy;
                MessageManager.instance.MyCoroutine(10);
            }
            else if (data.result == -1)
            {
                //补单丢失key
                PlayerPrefs.DeleteKey("OrderKey");
            }
        }
    }


    private static void DiamondNotEnough()
    {
        if (Delegate.onMoneyNotEnough != null)
        {
            // The listener receives the fixed key string "DJ_2_0002" rather than a message text.
            Delegate.onMoneyNotEnough("DJ_2_0002");
        }
    }
    #endregion


    #region 1元购主页面需要的接口 || Panel_OneBuy.Cs

    /// <summary>
    /// 初始化获取1元购
    /// </summary>
    // 逻辑接口--获取1元购界面的信息	 [接口调用]
    public static MessagePacket InitOneBuy_Socket()
    {
        byte[] bytes = new byte[0];
        // Protocol 12346 with an empty body; the outcome arrives in GetUserInfo_OneBuy_NetCall.
        return MessageManager.instance.SendMessageToGameSvr(12346, bytes, GetUserInfo_OneBuy_NetCall);
    }

    private static void GetUserInfo_OneBuy_NetCall(byte[] msg)
    {
        GetOneYuanAwardResponse data = Serialize.GetByteBuffer<GetOneYuanAwardResponse>(msg);
        if (data != null)
        {
            Debug.Log("一元购功能 --------------------GetUserInfo_OneBuy_NetCall -------- ---------- 接口回调 ");

            // On success all money is requested again and the awards, turned into reward data by
            // GetLottery with false as its second argument, are shown in a reward warning layer;
            // otherwise a timed warning is shown.
            if (data.is_success == 1)
            {
                GetAllMoney();
                CPermanentUI.getPerInstance.newWarningLayer
                    ("系统提示",
                    WarningLayerID.Reward, null, null,
                    GetLottery(data.awards, false));


            }
            else
            {
                CPermanentUI.getPerInstance.newWarningTimeLayer("充值尚未到账！");
            }

            // OnOneBuyResponse fires in both cases, after the popups are requested.
            if (Delegate.OnOneBuyResponse != null)
            {
                Delegate.OnOneBuyResponse();
            }
        }
    }



    #endregion

    #region 主城界面 左侧活动图标需要的接口 || Panel_Bottom_Left.Cs

    /// <summary>
    /// 初始化获取 登录窗口 信息
    /// </summary>
    public static MessagePacket InitLoginRewardActives_Socket()
    {
        byte[] bytes = new byte[0];
        // Protocol 12503 with an empty body; the reply replaces loginRewardList.
        return MessageManager.instance.SendMessageToGameSvr(12503, bytes, GetUserInfo_LoginRewardActives_NetCall);
    }

    private static void GetUserInfo_LoginRewardActives_NetCall(byte[] msg)
    {
        ActivityListResponse data = Serialize.GetByteBuffer<ActivityListResponse>(msg);
        if (data != null)
        {
            Debug.Log("主城 左侧活动图标 请求逻辑--------------------GetUserInfo_ActivetyState_NetCall -------- ---------- 接口回调 ");

            InitLoginRewardActivesList(data.activity_list);

            // Listeners run after loginRewardList has been rebuilt.
            if (Delegate.OnLoginRewardResponse != null)
            {
                Delegate.OnLoginRewardResponse();
            }
        }
    }


    /// <summary>
    /// 更新当前 所有活动信息 玩家 
    /// </summary>
    public static void InitLoginRewardActivesList(List<ActivityNode> list)
    {
        // The list is emptied first, so it always mirrors the latest reply, in the server's order.
        GameData.me.loginRewardList.Clear();
        foreach (ActivityNode an in list)
        {
            ActivesNode Node = new ActivesNode();
            Debuger.Log("服务器返回 ---  InitActivesList  ------  #an.view_id ---: " + an.view_id + "#an.state" + an.state + "#an.count" + an.count + "#an.total" + an.total);
            Node.setViewid(an.view_id);
            Node.setActivityId(an.activity_id);
            Node.setState(an.state);
            Node.setAwardsconfig(an.awards_config);
            // rewards is parsed from the same awards_config string that setAwardsconfig stores.
            Node.rewards = GetRewardDataBycoststring(an.awards_config);
            Node.setCount(an.count);
            Node.setTotal(an.total);
            GameData.me.loginRewardList.Add(Node);
        }
        Debuger.Log("解析 12501返回 数据 activenodedictionary.Count::" + GameData.me.loginRewardList.Count);
    }
    #endregion


}
