/*
 * Handles game-server traffic for dragons and the expedition mode, plus the login payload and
 * client logout, as one part of the static GameLogic class. Each response handler decodes bytes
 * with Serialize.GetByteBuffer, writes the result into shared caches (AttributeData.GetIns,
 * GameData.me and the static DragonMainAll and DragonMainPage fields), then fires the matching
 * Delegate hook so open screens can redraw. Request senders serialize a protobuf request and pass
 * a NetCall callback to MessageManager, which routes the reply back to one of these handlers.
 * Expedition_Operate_Socket saves the station and dragon ids in static fields that its reply
 * handler reads. Get_Loading_Msg runs the full first-time setup only once, guarded by
 * bOneGameStart.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto_file;


public static partial class GameLogic {

    //-------恶龙-------
    private static void Dragon_Fondle_NetCall(byte[] msg)
    {
        // Decodes the fondle reply. Nothing happens if decoding yields null.
        proto_file.game.dragon.OperateDragonResponse Response = GameLogic.Serialize.GetByteBuffer<proto_file.game.dragon.OperateDragonResponse>(msg);
        if (Response != null)
        {

            //用来判是否满级 满级就不配有经验变化了
            int dragonStarLevel = AttributeData.GetIns.dragonNetInfo[Response.dragon_info.id.ToString()].nowLevel;
            // Merges the server's dragon_info into the cache. Reads taken after this line see the
            // new values.
            Dragon_Base_NetCall(Response);

            int nowStarLevel = Response.dragon_info.level;



            // Slots 0 to 3 of isEffect are set in this method for experience, gold, diamond and
            // chest. This method never clears them. addGold and addDiamond are reset to zero only
            // when fondle_exp is nonzero.
            if (Response.fondle_exp != 0)
            {
                //有爱抚经验时，显示经验特效
                DragonMainAll.isEffect[0] = true;

                int preExp = AttributeData.GetIns.myDragons[Response.dragon_info.id.ToString()].exp;
                int trueExp = 0;
                DragonMainAll.addExp = 0;
                DragonMainAll.addGold = 0;
                DragonMainAll.addDiamond = 0;

                int iRoleLevel = AttributeData.GetIns.useRoleData.iLevel;

                // The level-table key is the dragon id followed by the next role level padded to
                // three digits. For example, id 101 at role level 9 gives "101" + "010" =
                // "101010". The cap is that row's cost minus one.
                int maxTrueExp = Convert.ToInt32(AttributeData.GetIns.dicDragonsLevel[Response.dragon_info.id.ToString() + (iRoleLevel + 1).ToString("D3")].cost) - 1;

                int maxExp = 0;

                // maxExp becomes the smaller of the level-table cap and the dragon's
                // maxNowQtFullExp.
                if (maxTrueExp < AttributeData.GetIns.myDragons[Response.dragon_info.id.ToString()].maxNowQtFullExp)
                {
                    maxExp = maxTrueExp;
                }
                else
                {
                    maxExp = AttributeData.GetIns.myDragons[Response.dragon_info.id.ToString()].maxNowQtFullExp;
                }
                // Clamps the shown gain so experience never goes past maxExp. For example, with
                // preExp 90, fondle_exp 20 and maxExp 100, the sum 110 is over the cap, so trueExp
                // = 100 - 90 = 10.
                if (preExp + Response.fondle_exp <= maxExp)
                {
                    trueExp = Response.fondle_exp;
                }
                else
                {
                    trueExp = maxExp - preExp;
                }
                DragonMainAll.addExp = trueExp;
                DragonMainPage.addFondExp = trueExp;

                // New level minus the level read before the merge. It is zero when fondling did
                // not raise the level.
                DragonMainPage.addFondLv = nowStarLevel - dragonStarLevel;

            }

            //begin refresh UI
            if (Delegate.Dragon_Net_Prepared != null)
            {
                // Tells the refresh hook which dragon changed. This is set before the hook is
                // invoked.
                AttributeData.GetIns.dragonChangeId = Response.dragon_info.id.ToString();
                Delegate.Dragon_Net_Prepared();
                //end
            }

            // Bagpack_Init runs after the dragon refresh and before the reward loop.
            Bagpack_Init();

            // Dragon_Net_Prepared has already fired, so only Dragon_FondleEffect_Prepared below
            // sees the reward values set in this loop. When several items match, the last one
            // wins.
            for (int i = 0; i < Response.itemlist.Count; i++)
            {
                // Money rewards (award_type 1) split by mid. mid 1 goes to addGold and mid 2 to
                // addDiamond. Any other mid is ignored.
                if (Response.itemlist[i].award_type == 1)
                {
                    if (Response.itemlist[i].money.mid == 1)
                    {
                        DragonMainAll.addGold = Response.itemlist[i].money.val;
                        DragonMainAll.isEffect[1] = true;

                    }
                    if (Response.itemlist[i].money.mid == 2)
                    {
                        DragonMainAll.addDiamond = Response.itemlist[i].money.val;
                        DragonMainAll.isEffect[2] = true;
                    }
                }
                else if (Response.itemlist[i].award_type != 5)
                {
                    ETreasureChests treasureBoxType = (ETreasureChests)Response.itemlist[i].mertial.props_id;
                    switch (treasureBoxType)
                    {
                        // Box_1 to Box_4 fall through to one branch that records the chest and
                        // sets effect slot 3.
                        case ETreasureChests.Box_1:

                        case ETreasureChests.Box_2:

                        case ETreasureChests.Box_3:

                        case ETreasureChests.Box_4:
                            DragonMainAll.treasureChests = treasureBoxType;
                            DragonMainAll.isEffect[3] = true;
                            break;
                        default:
                            // A later item that is not a chest resets treasureChests to zero, even
                            // if an earlier item in the list was a chest. isEffect[3] stays set.
                            DragonMainAll.treasureChests = ETreasureChests.zero;
                            break;
                    }

                }
            }

            if (Delegate.Dragon_FondleEffect_Prepared != null)
            {
                Delegate.Dragon_FondleEffect_Prepared();
            }

            string spokesId = null;
            // If DragonFondleOutId reports an id, the DragonStroke spokes state is set to that
            // parsed number. Otherwise it is set to -1. int.Parse throws on text that is not
            // numeric.
            if (DragonFondleOutId(out spokesId))
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStroke, int.Parse(spokesId));
            }
            else
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStroke, -1);
            }
        }
    }

    /// <summary>
    /// Handles a star-up reply. It measures the ability gain around the cache merge, then runs
    /// activation and spokes updates.
    /// </summary>
    private static void Dragon_StarUp_NetCall(byte[] msg)
    {
        proto_file.game.dragon.OperateDragonResponse Response = GameLogic.Serialize.GetByteBuffer<proto_file.game.dragon.OperateDragonResponse>(msg);
        if (Response != null)
        {
            // Ability is captured before the merge. If it were read after Dragon_Base_NetCall,
            // both readings would match and the gain would be zero.
            int beforeAddAbility = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).ability_int;
            Dragon_Base_NetCall(Response);

            //begin refresh UI
            if (Delegate.Dragon_Net_Prepared != null)
            {
                AttributeData.GetIns.dragonChangeId = Response.dragon_info.id.ToString();
                Delegate.Dragon_Net_Prepared();

            }

            Bagpack_Init();
            // Only this star-up variant calls CreateDragonActivate. The _Simple variant below
            // skips it.
            CreateDragonActivate(2);




            int afterAddAbility = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).ability_int;
            // Gain equals the value after the merge minus the value before. For example, 1350 -
            // 1200 = 150.
            DragonMainAll.upAddAbility = afterAddAbility - beforeAddAbility;

            string spokesId = null;
            if (DragonStarOutId(out spokesId))
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStar, int.Parse(spokesId));
            }
            else
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStar, -1);
            }
        }
    }

    /// <summary>
    /// Same as Dragon_StarUp_NetCall, without the CreateDragonActivate call.
    /// </summary>
    private static void Dragon_StarUp_NetCall_Simple(byte[] msg)
    {
        proto_file.game.dragon.OperateDragonResponse Response = GameLogic.Serialize.GetByteBuffer<proto_file.game.dragon.OperateDragonResponse>(msg);
        if (Response != null)
        {
            int beforeAddAbility = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).ability_int;
            Dragon_Base_NetCall(Response);

            //begin refresh UI
            if (Delegate.Dragon_Net_Prepared != null)
            {
                AttributeData.GetIns.dragonChangeId = Response.dragon_info.id.ToString();
                Delegate.Dragon_Net_Prepared();
                //end
            }

            Bagpack_Init();
            int afterAddAbility = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).ability_int;
            DragonMainAll.upAddAbility = afterAddAbility - beforeAddAbility;

            string spokesId = null;
            if (DragonStarOutId(out spokesId))
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStar, int.Parse(spokesId));

            }
            else
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStar, -1);
            }
        }
    }

    /// <summary>
    /// Handles a quality-up reply. It merges data, records the ability gain, then triggers the
    /// upgrade effect with type UpQt.
    /// </summary>
    private static void Dragon_QualityUp_NetCall(byte[] msg)
    {
        proto_file.game.dragon.OperateDragonResponse Response = GameLogic.Serialize.GetByteBuffer<proto_file.game.dragon.OperateDragonResponse>(msg);
        if (Response != null)
        {
            int beforeAddAbility = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).ability_int;
            Dragon_Base_NetCall(Response);

            //begin refresh UI
            if (Delegate.Dragon_Net_Prepared != null)
            {
                AttributeData.GetIns.dragonChangeId = Response.dragon_info.id.ToString();
                Delegate.Dragon_Net_Prepared();
                //end
            }

            Bagpack_Init();

            int afterAddAbility = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).ability_int;
            DragonMainAll.upAddAbility = afterAddAbility - beforeAddAbility;

            // upEffectType is set before Dragon_UpEffect_Prepared fires, so the hook reads the
            // quality-up type.
            DragonMainAll.upEffectType = EDragonEffect.UpQt;
            if (Delegate.Dragon_UpEffect_Prepared != null)
            {
                Delegate.Dragon_UpEffect_Prepared();
            }
        }


        // This spokes update sits outside the null check, so it runs whether or not the reply
        // decoded.
        string spokesId = null;
        if (DragonQtOutId(out spokesId))
        {
            AttributeData.GetIns.SetSpokesState(SpokesModule.DragonAdv, int.Parse(spokesId));
        }
        else
        {
            AttributeData.GetIns.SetSpokesState(SpokesModule.DragonAdv, -1);
        }
    }

    /// <summary>
    /// Entry point for the full dragon list reply. It passes dragon_list to the list overload.
    /// </summary>
    public static void Dragon_Init_NetCall(proto_file.game.dragon.DragonListResponse data)
    {
        Dragon_Init_NetCall(data.dragon_list);
    }

    /// <summary>
    /// Rebuilds GameData.me.dragonNetInfo from scratch. Dictionary.Add throws ArgumentException if
    /// the list holds the same id twice.
    /// </summary>
    private static void Dragon_Init_NetCall(List<proto_file.game.dragon.DragonInfo> data)
    {
        GameData.me.dragonNetInfo.Clear();
        foreach (proto_file.game.dragon.DragonInfo item in data)
        {
            DragonNetInfo temp = new DragonNetInfo();
            temp.id = item.id;
            temp.isActivate = item.isget;
            temp.nowStarLv = item.stars;
            temp.usedFood = item.used_food;
            temp.lastFood = item.last_food;
            temp.nowQualityLv = item.quality;
            temp.nowLevel = item.level;
            temp.isEquiped = item.ison;
            temp.skillInfo = item.skills;
            temp.isSecond = item.is_second;
            // Favorability is doubled, truncated, then raised by one. For example, 1.5 gives 3 + 1
            // = 4, and 0.7 gives 1 + 1 = 2.
            temp.nowFeel = (Int32)(item.favorability * 2f) + 1;
            temp.fondle_times = item.fondle_times;
            temp.exp = item.exp;
            temp.adventure_status = item.adventure_status;
            // A zero fondle_time is not copied, so the new record keeps the default value of
            // DragonNetInfo.
            if (item.fondle_time != 0)
            {
                temp.fondle_time = item.fondle_time;
            }

            GameData.me.dragonNetInfo.Add(item.id.ToString(), temp);
        }

        if (Delegate.Dragon_Init_Prepared != null)
        {
            Delegate.Dragon_Init_Prepared();
        }

        if (Delegate.Dragon_UI_Prepared != null)
        {
            Delegate.Dragon_UI_Prepared();
        }
        // DragonNextGetInfo runs after both UI hooks, once the dictionary is complete.
        DragonNextGetInfo();
    }

    /// <summary>
    /// Replaces one dragon's record with a freshly built object. Fields the server leaves at zero
    /// take their defaults, not old cached values, unlike the merge in Dragon_Base_NetCall.
    /// </summary>
    private static void Dragon_Init_NetCall(proto_file.game.dragon.OperateDragonResponse data)
    {
        DragonNetInfo temp = new DragonNetInfo();
        temp.id = data.dragon_info.id;
        temp.isActivate = data.dragon_info.isget;
        temp.nowStarLv = data.dragon_info.stars;
        temp.usedFood = data.dragon_info.used_food;
        temp.lastFood = data.dragon_info.last_food;
        temp.nowQualityLv = data.dragon_info.quality;
        temp.nowLevel = data.dragon_info.level;
        temp.isEquiped = data.dragon_info.ison;
        temp.skillInfo = data.dragon_info.skills;
        temp.isSecond = data.dragon_info.is_second;


        temp.nowFeel = (Int32)(data.dragon_info.favorability * 2f) + 1;
        temp.fondle_times = data.dragon_info.fondle_times;
        temp.exp = data.dragon_info.exp;
        temp.adventure_status = data.dragon_info.adventure_status;

        if (data.dragon_info.fondle_time != 0)
        {
            temp.fondle_time = data.dragon_info.fondle_time;
        }
        // If the friend dragon being held has this same id, it is dropped and the record is marked
        // as not second.
        if (AttributeData.GetIns.frineds_Dragon_L != null)
        {
            if (AttributeData.GetIns.frineds_Dragon_L.iDragon_ID == data.dragon_info.id)
            {
                AttributeData.GetIns.frineds_Dragon_L = null;
                temp.isSecond = false;
            }
        }
        // Every cached dragon is unequipped before the new record goes in, so the equip flag can
        // only come from this reply's ison.
        foreach (DragonNetInfo item in GameData.me.dragonNetInfo.Values)
        {
            item.isEquiped = false;

        }
        // Upsert. The existing entry is replaced, or a new one is added.
        if (GameData.me.dragonNetInfo.ContainsKey(data.dragon_info.id.ToString()))
        {
            GameData.me.dragonNetInfo[data.dragon_info.id.ToString()] = temp;

        }
        else
        {
            GameData.me.dragonNetInfo.Add(data.dragon_info.id.ToString(), temp);

        }
        if (Delegate.Dragon_Init_Prepared != null)
        {
            Delegate.Dragon_Init_Prepared();
        }
        DragonNextGetInfo();
    }

    /// <summary>
    /// 更新dragonNetInfo中的数据
    /// </summary>
    /// <param name="data"></param>
    public static void Dragon_Base_NetCall(proto_file.game.dragon.OperateDragonResponse data)
    {
        // Creates an empty entry for an unknown id so the field writes below cannot throw. Known
        // entries are updated in place, and other code that holds the same object sees the change.
        if (!AttributeData.GetIns.dragonNetInfo.ContainsKey(data.dragon_info.id.ToString()))
        {

            DragonNetInfo nowDragon = new DragonNetInfo();
            AttributeData.GetIns.dragonNetInfo.Add(data.dragon_info.id.ToString(), nowDragon);

        }

        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].id = data.dragon_info.id;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].isActivate = data.dragon_info.isget;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].nowStarLv = data.dragon_info.stars;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].usedFood = data.dragon_info.used_food;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].lastFood = data.dragon_info.last_food;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].nowQualityLv = data.dragon_info.quality;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].nowLevel = data.dragon_info.level;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].isEquiped = data.dragon_info.ison;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].skillInfo = data.dragon_info.skills;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].isSecond = data.dragon_info.is_second;

        // Uses the same favorability mapping as the init methods: (int)(favorability * 2) + 1.
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].nowFeel = (Int32)(data.dragon_info.favorability * 2f) + 1;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].fondle_times = data.dragon_info.fondle_times;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].exp = data.dragon_info.exp;
        AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].adventure_status = data.dragon_info.adventure_status;

        // A zero fondle_time leaves the previously cached value unchanged.
        if (data.dragon_info.fondle_time != 0)
        {
            AttributeData.GetIns.dragonNetInfo[data.dragon_info.id.ToString()].fondle_time = data.dragon_info.fondle_time;
        }
    }

    /// <summary>
    /// 魔法石镶嵌
    /// </summary>
    /// <param name="proid"></param>
    /// <param name="dragon_id"></param>
    /// <param name="soulskill_id"></param>
    /// <param name="nc"></param>
    private static void Dragon_Soul_Socket(Int32 proid, Int32 dragon_id, Int32 soulskill_id, NetCall nc)
    {
        // Builds a soul-skill request for the given dragon and skill. The server reply goes to nc.
        proto_file.game.dragon.OperateSoulSkillRequest Request = new proto_file.game.dragon.OperateSoulSkillRequest();
        Request.dragon_id = dragon_id;
        Request.soulskill_id = soulskill_id;
        Request.type = 1; // 1 镶嵌,2 摘除
        Byte[] msg = null;
        msg = GameLogic.Serialize.GetProtocolBuffer<proto_file.game.dragon.OperateSoulSkillRequest>(Request);
        // proid selects the protocol. The trailing true is passed to SendMessageToGameSvr as
        // given.
        MessageManager.instance.SendMessageToGameSvr(proid, msg, nc, true);
    }

    //-------远征------
    /// <summary>
    /// 远征界面初始化
    /// </summary>
    public static void Expedition_Init()
    {


        // Expedition_Init and Expedition_Reset both use Expedition_Info_Socket with an empty body.
        // They differ only in protocol id and reply handler.
        Expedition_Info_Socket(23000, new NetCall(Expedition_Info_NetCall));
    }


    /// <summary>
    /// 远征界面 驻守信息操作
    /// </summary>
    /// <param name="station_id"></param>
    /// <param name="dragon_id"></param>
    public static void Expedition_Operate(Int32 station_id, Int32 dragon_id)
    {
        // The station and dragon ids are also saved in static fields inside
        // Expedition_Operate_Socket, and the reply handler reads them back.
        Expedition_Operate_Socket(23001, station_id, dragon_id, new NetCall(Expedition_Operate_NetCall));
    }

    /// <summary>
    /// 远征界面 重置操作
    /// </summary>
    public static void Expedition_Reset()
    {
        Expedition_Info_Socket(23002, new NetCall(Expedition_Reset_NetCall));
    }

    public static void CreateExpeditionExplain()
    {
        // Each Create* method below opens a dynamic UI layer by name through CPermanentUI, with
        // the same false, null, null arguments.
        CPermanentUI.getPerInstance.newDynamicLayer("ExpeditionExplain", false, null, null);
    }

    public static void CreateExpeditionShop()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("ExpeditionShop", false, null, null);
    }

    public static void CreateExpeditionBossInfo()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("ExpeditionBossInfo", false, null, null);
    }

    public static void CreateExpeditionDragon()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("ExpeditionDragon", false, null, null);
    }
    public static void CreateGarrisonDragon()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("ExpeditionGarrison", false, null, null);
    }
    /// <summary>
    /// 驻守英雄所获的buff文本信息 
    /// </summary>
    /// <param name="stationId"></param>
    /// <returns></returns>
    public static String GetBuffTxt(Int32 stationId)
    {
        // Returns an empty string when the station has no garrison (dragon_id == -1). Throws
        // KeyNotFoundException if stationId is missing from stationed_dic or dicExpeditionStation.
        String buffTxt = String.Empty;
        if (AttributeData.GetIns.expeditionNetInfo.stationed_dic[stationId].dragon_id != -1)
        {
            Int32 buffid = AttributeData.GetIns.dicExpeditionStation[stationId].buff_id;  //当前驻守据点的 buff_id
            BuffDataClass buff = new BuffDataClass(buffid.ToString());

            String myAbility = buff.m_sEffectPara;
            // m_sEffectPara is split into groups on ';'. Only the first group is read, as
            // "attributeId|value". For example, "3|50;..." with buff_times 2 gives attribute 3
            // with value 100.
            String[] abilityGroup = myAbility.Split(';');
            String[] abilityInfo = abilityGroup[0].Split('|');
            Single value = Single.Parse(abilityInfo[1]) * AttributeData.GetIns.expeditionNetInfo.stationed_dic[stationId].buff_times;

            //获取buff对应的 元素属性 判断是否是该buff 
            Boolean eleBuff = false;
            // The text gets the highlight color when the garrisoned dragon's element appears in
            // the station's target_type list. Otherwise it gets the plain color.
            List<String> nEleml = GetList(AttributeData.GetIns.dicExpeditionStation[stationId].target_type);
            for (Int32 e = 0; e < nEleml.Count; e++)
            {
                Int32 ele = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.expeditionNetInfo.stationed_dic[stationId].dragon_id.ToString()).dragon_element; //驻守着的英雄对应元素属性
                if (Convert.ToInt32(nEleml[e]) == (ele))
                {
                    eleBuff = true;
                    break;
                }

            }

            String colorKey = String.Empty;
            if (eleBuff)
                colorKey = "[beff22]";
            else
                colorKey = "[fff0e6]";

            String valueInfo = colorKey + Client.GetAttributeValueString(Convert.ToInt32(abilityInfo[0]), value);
            // With more than one effect group, a fixed label from text id 500178 is used. With a
            // single group, the label is the attribute's PropertyName.
            if (abilityGroup.Length > 1)
                buffTxt = "[fff0e6]" + TextClientInfo.GetIns.GetText("500178") + colorKey + " +" + valueInfo;
            else
                buffTxt = "[fff0e6]" + Client.GetAttributeDataById(Convert.ToInt32(abilityInfo[0])).PropertyName + colorKey + " +" + valueInfo;
        }
        return buffTxt;
    }

    /// <summary>
    /// Sends a request with an empty body. The protocol id and callback decide which reply handler
    /// runs.
    /// </summary>
    private static void Expedition_Info_Socket(Int32 proid, NetCall nc)
    {
        Byte[] msg = new Byte[0];
        MessageManager.instance.SendMessageToGameSvr(proid, msg, nc, true);
    }

    private static void Expedition_Info_NetCall(Byte[] msg)
    {
        proto_file.game.dragon.ExpeditionData Response = GameLogic.Serialize.GetByteBuffer<proto_file.game.dragon.ExpeditionData>(msg);
        // The reply is passed on without a null check. Expedition_Base ignores null.
        Expedition_Base(Response);

    }

    private static void Expedition_Reset_NetCall(Byte[] msg)
    {
        proto_file.game.dragon.ExpeditionData Response = GameLogic.Serialize.GetByteBuffer<proto_file.game.dragon.ExpeditionData>(msg);
        if (Response != null)
        {
            // After a reset, the cache is rebuilt, the garrison view is refreshed, and the bag is
            // reloaded.
            Expedition_Base(Response);
            if (Delegate.Expedition_Garrison_Prepared != null)
            {
                Delegate.Expedition_Garrison_Prepared();
            }
            Bagpack_Init();
        }
    }




    /// <summary>
    /// 远征协议数据基础方法
    /// </summary>
    /// <param name="data"></param>
    private static void Expedition_Base(proto_file.game.dragon.ExpeditionData data)
    {
        // On null, the cached expedition state is left exactly as it was. Otherwise the boss,
        // dragon and station collections are cleared and rebuilt from this reply.
        if (data != null)
        {
            AttributeData.GetIns.expeditionNetInfo.boss_list.Clear();
            AttributeData.GetIns.expeditionNetInfo.dragon_dic.Clear();
            AttributeData.GetIns.expeditionNetInfo.stationed_dic.Clear();

            AttributeData.GetIns.expeditionNetInfo.stage_id = data.stage_id;
            AttributeData.GetIns.expeditionNetInfo.reset_count = data.reset_count;
            AttributeData.GetIns.expeditionNetInfo.stage_level = data.stage_level;


            List<proto_file.game.dragon.BossInfo> blist = data.boss_list;
            List<proto_file.game.dragon.HPbyID> dlist = data.dragon_list;
            List<proto_file.game.dragon.StationedInfo> stlist = data.stationed_list;


            foreach (proto_file.game.dragon.BossInfo boss in blist)
            {
                HPbyIDBoss nBoss = new HPbyIDBoss();
                nBoss.id = boss.id;
                nBoss.cur_hp = boss.cur_hp;
                nBoss.max_hp = boss.max_hp;

                AttributeData.GetIns.expeditionNetInfo.boss_list.Add(nBoss);
            }
            foreach (proto_file.game.dragon.HPbyID dragon in dlist)
            {
                HPbyIDDragon nDragon = new HPbyIDDragon();
                nDragon.id = dragon.id;
                nDragon.cur_hp = dragon.cur_hp;
                nDragon.max_hp = dragon.max_hp;

                // dragon_dic and stationed_dic are keyed by id, so a duplicate id in one reply
                // makes Add throw.
                AttributeData.GetIns.expeditionNetInfo.dragon_dic.Add(nDragon.id, nDragon);
            }
            foreach (proto_file.game.dragon.StationedInfo stinfo in stlist)
            {
                StationInfo stationInfo = new StationInfo();
                stationInfo.id = stinfo.id;
                stationInfo.dragon_id = stinfo.dragon_id;
                stationInfo.buff_times = stinfo.buff_times;

                AttributeData.GetIns.expeditionNetInfo.stationed_dic.Add(stationInfo.id, stationInfo);
            }

        }




    }


    /// <summary>
    /// Applies HP changes from a battle update. Bosses are updated only if already in boss_list,
    /// and new boss ids are ignored. Dragons are updated or added.
    /// </summary>
    public static void updateDragonState(List<proto_file.game.dragon.HPbyID> curBosslist, List<proto_file.game.dragon.HPbyID> curDragonlist)
    {
        foreach (HPbyIDBoss item in AttributeData.GetIns.expeditionNetInfo.boss_list)
        {
            foreach (proto_file.game.dragon.HPbyID heroItem in curBosslist)
            {
                if (item.id == heroItem.id)
                {
                    item.cur_hp = heroItem.cur_hp;
                    item.max_hp = heroItem.max_hp;
                }

            }
        }
        foreach (proto_file.game.dragon.HPbyID item in curDragonlist)
        {
            if (AttributeData.GetIns.expeditionNetInfo.dragon_dic.ContainsKey(item.id))
            {
                HPbyIDDragon hb = AttributeData.GetIns.expeditionNetInfo.dragon_dic[item.id];
                hb.cur_hp = item.cur_hp;
                hb.max_hp = item.max_hp;
            }
            else
            {

                HPbyIDDragon tempItem = new HPbyIDDragon();
                tempItem.id = Convert.ToInt32(item.id);
                // A new dragon entry whose max_hp is 0 is stored as 1/1. This rule applies only to
                // entries being added, not to existing ones.
                if (item.max_hp != 0)
                {
                    tempItem.cur_hp = item.cur_hp;
                    tempItem.max_hp = item.max_hp;
                }
                else
                {
                    tempItem.cur_hp = 1;
                    tempItem.max_hp = 1;
                }

                AttributeData.GetIns.expeditionNetInfo.dragon_dic.Add(item.id, tempItem);

            }
        }
        if (Delegate.Expedition_Garrison_Prepared != null)
        {
            Delegate.Expedition_Garrison_Prepared();
        }

    }
    /// <summary>
    /// 远征界面 客户端修改伙伴血量信息
    /// </summary>
    private static void BattleExpedition_Info_Net(Int32 grade)
    {
        // Runs only for a positive grade during an expedition battle. Otherwise the cache is left
        // alone.
        if (grade > 0)
        {
            if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)
            {
                //boss是否通关
                if (AttributeData.GetIns.openLevelNum < AttributeData.GetIns.allGameLevel_Dic[AttributeData.GetIns.iLevel_UseKey].Count - 1)
                {
                    AttributeData.GetIns.expeditionNetInfo.boss_list.Clear();
                    AttributeData.GetIns.expeditionNetInfo.stage_id++;
                    foreach (string item in AttributeData.GetIns.allGameLevel_Dic[(int)GameData.GameType.explortion][AttributeData.GetIns.openLevelNum].boss_id_array)
                    {
                        HPbyIDBoss nItem = new HPbyIDBoss();
                        nItem.id = Convert.ToInt32(item);
                        // Local placeholder HP of 1/1 until the server sends real values.
                        nItem.cur_hp = 1;
                        nItem.max_hp = nItem.cur_hp;
                        AttributeData.GetIns.expeditionNetInfo.boss_list.Add(nItem);
                    }
                }
                else
                {
                    AttributeData.GetIns.expeditionNetInfo.stage_id = -1;
                }
                if (Delegate.Expedition_Garrison_Prepared != null)
                {
                    Delegate.Expedition_Garrison_Prepared();
                }


            }
        }




    }
    /// <summary>
    /// 远征界面 驻守信息操作
    /// </summary>
    /// <param name="station_id"></param>
    /// <param name="dragon_id"></param>
    /// <param name="proid"></param>
    private static void Expedition_Operate_Socket(Int32 proid, Int32 station_id, Int32 dragon_id, NetCall nc)
    {
        // Saved for Expedition_Operate_NetCall, which applies these ids when the reply arrives. A
        // second call before that reply would replace them.
        StationedId = station_id;

        dragonId = dragon_id;
        proto_file.game.dragon.C2S_SetStationedInfo Request = new proto_file.game.dragon.C2S_SetStationedInfo();
        Request.stationed_id = station_id;
        Request.dragon_id = dragon_id;
        Byte[] msg = null;

        msg = GameLogic.Serialize.GetProtocolBuffer<proto_file.game.dragon.C2S_SetStationedInfo>(Request);
        MessageManager.instance.SendMessageToGameSvr(proid, msg, nc, true);
    }

    private static void Expedition_Operate_NetCall(Byte[] msg)
    {
        proto_file.game.dragon.S2C_SetStationedInfoResult Response = GameLogic.Serialize.GetByteBuffer<proto_file.game.dragon.S2C_SetStationedInfoResult>(msg);
        if (Response != null)
        {
            Dictionary<int, StationInfo> t = AttributeData.GetIns.expeditionNetInfo.stationed_dic;
            // Uses the saved StationedId, so it throws if that station is not in stationed_dic.
            // buff_times comes from the server, and the dragon id comes from the earlier request.
            AttributeData.GetIns.expeditionNetInfo.stationed_dic[StationedId].buff_times = Response.buff_times;
            AttributeData.GetIns.expeditionNetInfo.stationed_dic[StationedId].dragon_id = dragonId;
            if (Delegate.Expedition_Garrison_Prepared != null)
            {
                Delegate.Expedition_Garrison_Prepared();
            }

        }

    }

    /// <summary>
    /// 激活码处理处理
    /// </summary>
    private static void Game_Activate_NetCall(byte[] msg)
    {
        // Decodes ResultMessage. No state is changed on either outcome.
        proto_file.game.dragon.ResultMessage Response = GameLogic.Serialize.GetByteBuffer<proto_file.game.dragon.ResultMessage>(msg);
        if (Response != null)
        {
        }
    }

    /// <summary>
    /// 装载信息数据
    /// </summary>
    /// <param name="data"></param>
    private static void Get_Loading_Msg(proto_file.game.dragon.LoginResponse data)
    {
        // Applies the login payload. Identity, VIP and time fields are written on every call. The
        // large setup block runs only while bOneGameStart is false.
        AttributeData.GetIns.id = data.roleinfo.gid;
        AttributeData.GetIns.iUIID = data.roleinfo.gid;
        AttributeData.GetIns.bSeAddOn = true;
        AttributeData.GetIns.playerName = data.roleinfo.nickname;
        AttributeData.GetIns.ip = data.ip;
        AttributeData.GetIns.isBuyOneYuan = data.is_buy_one_yuan;
        AttributeData.GetIns.is_show_ranking = data.is_show_ranking;
        // If the job's role data is not loaded yet, loadData runs before the lookup so the indexer
        // below can find it.
        if (!AttributeData.GetIns.roleDataDic.ContainsKey(data.roleinfo.job))
        {
            AttributeData.GetIns.loadData();
        }
        RoleData roleData = AttributeData.GetIns.roleDataDic[data.roleinfo.job];


        roleData.job_id = data.roleinfo.job;
        roleData.iLevel = data.roleinfo.level;
        roleData.upRoleData(data.roleinfo.level);
        // useRoleData is set to the RoleData returned by upRoleData for the server's level.
        AttributeData.GetIns.useRoleData = roleData.upRoleData(data.roleinfo.level);

        AttributeData.GetIns.fTimeStamp = data.time;
        // qq_vip is kept only when CTool.EnablePlatformShare is on. Otherwise it is forced to 0.
        if (CTool.EnablePlatformShare)
        {
            AttributeData.GetIns.qq_vip = data.qq_vip;
        }
        else
        {
            AttributeData.GetIns.qq_vip = 0;
        }

        AttributeData.GetIns.VipLevel = data.vip_level;
        AttributeData.GetIns.qq_vip_end = data.qq_vip_end;
        AttributeData.GetIns.xinyue_vip = data.xinyue_vip;
        Debuger.Log("==LOGIN SUCCESS=============");
        Debuger.Log("UID:" + AttributeData.GetIns.id + ", NICKNAME:" + AttributeData.GetIns.playerName + ", OS:1, LEVEL:" + roleData.iLevel);
        // First-time setup. The bag is cleared and sized before materials are loaded into it, and
        // dragons and the expedition are set up before the shops and tasks that follow.
        if (!AttributeData.GetIns.bOneGameStart)
        {
            AttributeData.GetIns.newRoleBuff(AttributeData.GetIns.useRoleData);
            GameData.me.Bag.Clear();
            GameData.me.Bag.CountMax = data.packamount;
            roleData.equipList.Clear();
            // Replaces the equipment list with the server's items, then recalculates equipment
            // force.
            roleData.equipList.AddRange(CreateEquipFromServer(data.equip_list.ToArray()));
            roleData.MathEquipmentForce();
            MertialInitFromServer(data.mertial_list.ToArray());
            Dragon_Init_NetCall(data.dragon_list);
            InitUserPet(data.pets);
            GameData.me.InitShopResidentData();//商店常驻商品数据初始化
            GameData.me.InitShopData();
            GameData.me.InitMallsData();
            Expedition_Init();
            MallsExpedition_Init();
            GameData.me.InitVipData();
            Money_Init(data.moneylist);
            GameData.me.InitMailData();
            GameData.me.InitCorpsData();
            Task_Init();
            //是否有红点主界面显示？ 每次轮询都会发送
            AttributeData.GetIns.red_point = data.roger_list;

            WishInfoRequest();

            CPermanentUI.getPerInstance.upFriendsList(data.friends_info);

            AttributeData.GetIns.newGameLevel();
            AttributeData.GetIns.newChapter();

            Barrier_List_Init(data.stage);

            Game_ActivityStage_Atk();
            WjAPlNum(2);

            //请求成就任务数据

            DragonMission_RequestData();



            //获取服务器时间对比
            //获取服务器时间返回的是 服务器时间 和一个轮询标记 0经验系统更新数据，1系统更新


            List<proto_file.game.dragon.TimeNode> timeTaskList = new List<proto_file.game.dragon.TimeNode>();//返回timelist
            // Builds a one-item time list: a node of Type 0 holding the login time truncated to
            // int, for GetSeverTimeMsg.
            List<proto_file.game.dragon.TimeNode> nodes = timeTaskList;
            proto_file.game.dragon.TimeNode node = new proto_file.game.dragon.TimeNode();
            node.Type = 0;
            node.time = (int)data.time;
            nodes.Add(node);
            GetSeverTimeMsg(timeTaskList);


            AttributeData.GetIns.InitSignData();
            // Only the first sign_info entry is used, and an empty list would throw here.
            OnSignStatusResponse(data.sign_info[0]);
            InitActivesListRequest();

            InitNewbieList(data.newbie);

            CheckEquipCanStar();
            CheckEquipCanQuality();

            InitAchievementList();


            //sdk
            String pwtoken = LoginAccount.LoginAccountSingle.PayToken;
            // For EpwanType, the refresh token is reported in place of the pay token.
            if (LoginAccount.LoginAccountSingle.Platform == EPlatformType.EpwanType)
            {
                pwtoken = LoginAccount.LoginAccountSingle.Refreshtoken;
            }
			UserReport.instance.Login(GameData.isRegisterLogin, GameData.selectedZone.id, int.Parse("1"),
			                          LoginAccount.LoginAccountSingle.Uid, LoginAccount.LoginAccountSingle.Code, pwtoken,
			                          LoginAccount.LoginAccountSingle.Pf, LoginAccount.LoginAccountSingle.PfKey, LoginAccount.LoginAccountSingle.Channel,
			                          LoginAccount.LoginAccountSingle.Platform, AttributeData.GetIns.ip, SDKInstance.Instance.DeviceInfostr,GameData.deviceID);
            // Set last, so a later login payload skips the whole setup block and only runs the
            // refresh steps below.
            AttributeData.GetIns.bOneGameStart = true;
        }
        // Runs on every call. It recalculates role data, timers, free relive count and energy,
        // then sets experience and refreshes the main layer.
        AttributeData.GetIns.useRoleData.upRoleData(AttributeData.GetIns.useRoleData.iLevel);
        RefreshAllTime();

        //是否有免费复地字段

        AttributeData.GetIns.freeReliveCountLast = data.qip_lives_used;
        CPermanentUI.getPerInstance.newEqu_SwNum();

        EnergyRecover.instance.EnergyRecoverAction();

        AttributeData.GetIns.useRoleData.iRole_Exp = data.roleinfo.exp;
        CPermanentUI.getPerInstance.upSocketNewMainLayer();
    }


    /// <summary>
    /// Turns server state codes into MyChangeState values. Only Email has an effect, which is
    /// setting emailState to 1. Other values are ignored.
    /// </summary>
    private static void State_Init(List<Int32> list)
    {
        foreach (int item in list)
        {
            MyChangeState state = (MyChangeState)item;
            switch (state)
            {
                case MyChangeState.Email:
                    GameData.me.emailState = 1;
                    break;
                default:
                    break;
            }
        }
    }


    //游戏客户端统一出口，注销游戏时调用，销毁DontdestroyC#,销毁CPermanentUI，通知sdk
    public static void GameLogoutAndSDKLogout()
    {
        Debuger.Log("GameLogoutAndSDKLogout");
        // The SDK logout runs only when an SDK instance exists. In both branches the persistent UI
        // is destroyed if it exists.
        if (SDKInstance.Instance)
        {
            Debuger.Log("SDKInstance.Instance =! null");
            SDKInstance.Instance.CallFuntion_LoginOut();//游戏内执行注销
            if (CPermanentUI.getPerInstance)
            {
                CPermanentUI.getPerInstance.DeletThis();//销毁单例持久UI
            }
        }
        else
        {
            Debuger.Log("SDKInstance.Instance == null");
            if (CPermanentUI.getPerInstance)
            {
                CPermanentUI.getPerInstance.DeletThis();//销毁单例持久UI
            }
        }
        Debuger.Log("开始执行注销");
    }
}
