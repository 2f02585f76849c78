/*
 * Holds the client's shared game state in one lazily created instance reached through GetIns. That
 * state covers tables parsed from GameData and BaseConfig, server-fed records such as
 * sInfoGameLevel_List, and flags read by the UI. loadData builds the config-derived tables once,
 * in a fixed order. newGameLevel and newChapter build the stage and chapter lists that the
 * navigation methods index, often by an ID's first digit minus one or by iLevel_UseKey. The
 * current stage key sLevel_UseKey drives battle-type classification and most stage lookups.
 * Attribute values live in allData under system*100+attribute keys, and every UpdateAttributeData
 * call recomputes the combined totals.
 */
using System.Collections.Generic;
using System;
using proto_file.game.dragon;

public class AttributeData
{
	/// <summary>
	/// Backing field for the shared object. GetIns creates it on first read, and DeletThis replaces
	/// it with a fresh one, which drops every field except weixin_vip.
	/// </summary>
	private static AttributeData instance;
    /// <summary>
    /// Filled by InitCoins with one entry per coin-table row, keyed by the row ID cast to CoinType,
    /// each starting with a count of 0.
    /// </summary>
    public Dictionary<CoinType, CoinDataClass> Coins;
	//--
	public int qq_vip_end = 0;
	/// <summary>
	/// Selects the free-revive allowance in GetQvipFreeReliveCount. Values 0 and 5 give zero, 3 and
	/// 16 read their own table entries, and every other value reads entry 1.
	/// </summary>
	public int qq_vip = 0;
	/// <summary>
	/// The only field that DeletThis carries from the old shared instance to its replacement.
	/// </summary>
	public int weixin_vip = 0;
	public int xinyue_vip = 0;

    // 游戏第一次开始
    public bool bOneGameStart = false;
    // 关卡数据
    GameLevel levelOne;
    /// <summary>
    /// Built by newGameLevel. The key is a level's stage_type minus one, so stage type 1 sits at
    /// key 0. Each list keeps the combat-table key order. openLevelNum reads key 7, so that key
    /// must exist before expedition code runs.
    /// </summary>
    public Dictionary<int, List<GameLevel>> allGameLevel_Dic = new Dictionary<int,List<GameLevel>>();

    /// <summary>
    /// Built by newActivity. Keys are positions 0..Count-1 in the type list it was given. The
    /// lookup methods below rely on that when they index the dictionary with a plain loop counter.
    /// </summary>
    public Dictionary<int, List<GameActivities>> allGameActivity_Dic = new Dictionary<int, List<GameActivities>>();
    // 章节数据
    public List<List<GameChapter>> chapter_List = new List<List<GameChapter>>();
    // Buff数据
    Dictionary<string, Buff_Role> buffAll_dic = new Dictionary<string, Buff_Role>();
    // Buff数据
    List<Buff_Role> buffAll_List = new List<Buff_Role>();
    // 商店列表数据
    public List<runShop> runShop_List = new List<runShop>();
    // 活动列表数据
    public List<ActivityStage> sActivity_List = new List<ActivityStage>();

    // 社区url
    public string sQQNameCer;
    // 章节UI使用注意
    int iChapterMax;
    // 关卡数量
    public int iGameLevelTypeMax = 0;
    // 服务器时间
    public int iSevTime = 0;
    // 远征中UI停止滑动标志
    public bool expeditionStopMove = false;
    // 玩家是否购买过龙基金
    public bool hadBuyDragonFund = false;
    // 关卡对应的通关记录(界面数据使用)
    public List<StageInfo> sInfoGameLevel_List = new List<StageInfo>();
    // 关卡使用参数
    string _sLevel_UseKey;

    /// <summary>
    /// Derived from sLevel_UseKey by its setter. getGameLevelPower reads it to choose between the
    /// activity table and the stage table.
    /// </summary>
    public EBattleLevelStageType currentBattleType = EBattleLevelStageType.Null;
    /// <summary>
    /// Changing the key reclassifies the battle type at once. Setting the same value again does
    /// nothing, and null or an empty string gives Null. The checks run in order: length first, then
    /// the exact "500001" match, then the first character. So a three-character key counts as
    /// Endless even if it starts with 9, 8 or 6, and "500001", the newbie stage, is Newbie.
    /// </summary>
    public string sLevel_UseKey
    {
        get { return _sLevel_UseKey; }
        set
        {
            // Because the new value is compared with the old one first, assigning the current key
            // again leaves currentBattleType untouched, even if that field was changed directly in
            // between.
            if (_sLevel_UseKey != value)
            {
                _sLevel_UseKey = value;
                // The null branch is kept apart because reading Length on a null key would throw.
                // A null key maps to Null, the same as an empty key.
                if (_sLevel_UseKey != null)
                {
                    if (_sLevel_UseKey.Length <= 0)
                        currentBattleType = EBattleLevelStageType.Null;
                    else if (_sLevel_UseKey.Length == 3)
                        currentBattleType = EBattleLevelStageType.Endless;
                    else if (_sLevel_UseKey.Equals("500001"))
                        currentBattleType = EBattleLevelStageType.Newbie;
                    else
                    {
                        // Only keys longer than three characters that are not "500001" reach this
                        // point, so index 0 always exists.
                        char firstChar = _sLevel_UseKey[0];
                        // Example: "805002" is six characters and not "500001", so it reaches here
                        // and its leading '8' gives Expedition. "102003" falls to the default and
                        // gives BattleLevel.
                        switch (firstChar)
                        {
                            case '9':
                                currentBattleType = EBattleLevelStageType.Acitivities;
                                break;
                            case '8':
                                currentBattleType = EBattleLevelStageType.Expedition;
                                break;
                            case '6':
                                currentBattleType = EBattleLevelStageType.DragonTrial;
                                break;
                            default:
                                currentBattleType = EBattleLevelStageType.BattleLevel;
                                break;
                        }
                    }
                }
                else
                    currentBattleType = EBattleLevelStageType.Null;
            }
        }
    }
    // 返回地图当前选择拥有关卡章节ID
    public int m_BackMapChapId = 0;
    // 游戏活动读取临时表
    public List<GameActivities> act_List = new List<GameActivities>();
	// 当前选择活动表
	public int m_SelectActivityTypeId = 0;
	// Start（开始）参数
	public int m_StartNum = 0;

	// 进入挑战关卡界面是否自动弹出评价界面
	public bool m_ChallengeLevelPerfect = false;
	// 是否已经领取挑战关卡满星奖励
	public bool m_IsGetChallengePerfectReward = false;
	// 当前点击的正常关卡Item关卡(用于显示评价界面)
	public CLevel_Btn_Item m_ClickLevelItem = null;
	// 挑战关卡评价界面中提示是否要显示
	public bool m_ChallengeLevelPerfectShowTxt = false;



    // 玩家是否有点击过好友条目进行过出战（作用是当返回这个界面时，若玩家点击过好友条目进行过出战则自动订阅好友列表）
    public bool m_isClickFriendItem;
    //选择的龙骑士数据
    public int iLevel_UseKey=0;

    /// <summary>
    /// Must be set before the unlock checks and MaxAllAbility run. Many methods here compare its
    /// iLevel with a record's chapterlevel, and MaxAllAbility adds its equipmentForce.
    /// </summary>
    public RoleData useRoleData;
    /// <summary>
    /// Replaced by InitSignData with the two-digit day of the current server time. The initial "32"
    /// only holds until that first call.
    /// </summary>
    public string date = "32";
    //伊甸之塔关卡
    public GameLevel endlessLevel;
    // 怪物掉落物品堆
    public List<int> mapEnemyDl_List = new List<int>();
    //时间戳
    public float fTimeStamp = 0;
    //疯狂魔塔发送挑战
    public BattleResponse mapToAtk_List;
    //地图加载完ID 选择专用
    public int iSceneLoadEndID = 0;
    /// <summary>
    /// 好友战斗数据
    /// </summary>
    // 战斗双方阵营数据
    public CFriends_DragonOrRole frineds_Dragon_L;
    /// <summary>
    /// Like the left side, this is rebuilt as a new object on each upFrinedsR call, so lists from
    /// an earlier opponent do not carry over.
    /// </summary>
    public CFriends_DragonOrRole frineds_Dragon_R;
    
    /// <summary>
    /// 连抽最终结果buffid
    /// </summary>
    public int m_BattleWish_Response_buffId;
    public int m_score;

    /// <summary>
    /// At most one buff per group. AddBuffInCombat decides whether a new buff in an occupied group
    /// replaces the stored one and changes attributes.
    /// </summary>
    private Dictionary<int, BuffDataClass> BuffListCombat = new Dictionary<int, BuffDataClass>();
    public List<WishServerClass> wishServerList = new List<WishServerClass>();
    /// <summary>
    /// Starts as Null. It is a plain field, so whoever finishes a battle sets it.
    /// </summary>
    public EBattleLevelOverStage iGameOverID = EBattleLevelOverStage.Null;
    public DragonDataClass dataDragon;
	public DragonDataClass dragon_UI;
    #region Task
    public List<TaskMainDataClass> taskMainList = new List<TaskMainDataClass>();
    public List<TaskDailyDataClass> taskDailyList = new List<TaskDailyDataClass>();
    public Dictionary<int, TaskMainDataClass> taskMainDic = new Dictionary<int, TaskMainDataClass>();
    public Dictionary<int, TaskDailyDataClass> taskDailyDic = new Dictionary<int, TaskDailyDataClass>();
    public List<TaskDailyDataClass> taskRandomList = new List<TaskDailyDataClass>();
    public Dictionary<int, TaskDailyDataClass> taskRandomDic = new Dictionary<int, TaskDailyDataClass>();
    //key: 龙骑士龙 ID  value: 龙骑士任务主列表
    public Dictionary<int, TaskMainDataClass> taskDragonAdvDic = new Dictionary<int, TaskMainDataClass>();
    public Dictionary<int, TaskMainDataClass> taskEquipUnlockDic = new Dictionary<int, TaskMainDataClass>();
    #endregion
    #region ACHIEVEMENT
    //key: 成就ID, value: 成就类
    public Dictionary<int, AchievementBaseClass> achievementDic = new Dictionary<int, AchievementBaseClass>();
    //检查点三大检查类型
    public List<AchievementBaseClass> achievementList = new List<AchievementBaseClass>();
    /// <summary>
    /// A plain running total. Nothing shown here recomputes it from achievementDic.
    /// </summary>
    public int AchievePointSum = 0;

    public List<AchieveDesignationDataClass> achievePointList = new List<AchieveDesignationDataClass>();
    #endregion

    #region 新手引导
    /// <summary>
    /// Replaced wholesale in loadData by the list returned from NewbieGuideDataClass, not merged
    /// with earlier contents.
    /// </summary>
    public Dictionary<int, List<NewbieGuideDataClass>> newbieGuideDataDic = new Dictionary<int, List<NewbieGuideDataClass>>();
    public List<ENewbieModule> newbieGuideList = new List<ENewbieModule>();
    #endregion

    public bool shareState;
    /// <summary>
    /// Nothing shown here fills it. It is a shared list that other screens read and write.
    /// </summary>
    public List<int> red_point = new List<int>();
    // 已使用的免费复活次数
    public int freeReliveCountLast;

    #region 龙骑士任务
    /// <summary>
    /// IsStartMissionEnable scans its values for any mission whose m_TaskStateus is nonzero.
    /// </summary>
    public Dictionary<int, DragonMissionInfoData> DragonMissionInfoList = new Dictionary<int, DragonMissionInfoData>();
    public bool m_isClickDragonMissionBtn;
    public List<int> DragonMissionStatus = new List<int>();
    public int g_refresh_time;
    public UI_Task_Panel_Item m_SelectTaskItem;
    public UI_Task_Panel_Item m_CompleteSelectTaskItem;
    public Dictionary<string, DragonDataClass> SelectDragonDic = new Dictionary<string, DragonDataClass>();
    public int m_RefreshCount;
    public int m_selectDragonNum;
    public List<int> m_GerRewardMissionIdList = new List<int>();
    public int m_GetOneReward;
    #endregion

    // 当前选择排行榜类型
    public int m_SelectRankTypeId;
    // 分享状态
    public bool m_IsClickRightShare;
    public bool m_IsRightShareSuccess;
    public bool m_IsClickLeftShare;
    public bool m_IsLeftShareSuccess;

    /// <summary>
    /// Cache of the last total computed by MaxAllAbility. It stays 0 until the first read, which
    /// lets that getter tell a first computation apart from a real rise.
    /// </summary>
    private int _maxallability;

    /// <summary>
    /// Resets the shared state by putting a brand-new object behind GetIns. When an instance
    /// already exists, its weixin_vip is carried over. Everything else returns to initial values,
    /// including _isLoaded, so newGameData may load again, but only while the permanent-UI start
    /// flag is still false.
    /// </summary>
    public void DeletThis()
    {
        if (instance == null)
            instance = new AttributeData();
        else if (instance != null)
        {
            // The value is staged on this object before instance is replaced, because the old
            // instance is no longer reachable through the static field afterwards. This overwrites
            // weixin_vip on the object the method was called on.
            weixin_vip = instance.weixin_vip;
            instance = new AttributeData();
            instance.weixin_vip = weixin_vip;
        }
    }

    /// <summary>
    /// Only Coins is created here. Every other collection comes from its field initializer, so a
    /// new object has empty tables until loadData runs.
    /// </summary>
    public AttributeData()
    {
        Coins = new Dictionary<CoinType, CoinDataClass>();
    }

    /// <summary>
    /// Clears Coins first so a repeated load does not hit duplicate keys on Add. Each non-header
    /// key must parse as an int, and two rows mapping to the same CoinType would make Add throw.
    /// </summary>
    private void InitCoins()
    {
        Coins.Clear();
        foreach (var pItem in GameData.coinDataList)
        {
            // Each GameData table keeps a header row under the key "id". This skip, and the same
            // skip in the other loaders, stops that row from being parsed as data.
            if (pItem.Key != "id")
            {
                CoinDataClass tempCoin = new CoinDataClass(int.Parse(pItem.Key));
                tempCoin.Count = 0;
                Coins.Add((CoinType)tempCoin.Id, tempCoin);
            }
        }
       
    }

    /// <summary>
    /// 剩余免费复活次数
    /// </summary>
    public int FreeReliveCount
    {
        // Allowance minus revives already used. For example, if qq_vip is 3, entry 3 is 2 and
        // freeReliveCountLast is 1, the result is 1. Nothing clamps it, so using more than the
        // allowance gives a negative value.
        get
        {
            return GetQvipFreeReliveCount() - freeReliveCountLast;
        }
    }

    /// <summary>
    /// 龙、异兽和装备的总战力，变大时通知
    /// </summary>
    public int MaxAllAbility
    {
        // Reading this property has a side effect. It recomputes the total and raises
        // OnRoleAbilityValueChange only on a rise from a nonzero cached value. Example: a cache of
        // 1000 and a new total of 1200 fires (1000, 1200). A first read, or a drop from 1200 to
        // 1100, only updates the cache.
        get
        {
            int dragonAbility = maxAbility;
            int petPower = GameLogic.getPetTopBattlePower();
            // useRoleData has to be assigned before the first read, because its equipmentForce is
            // dereferenced here directly.
            int equipForce = useRoleData.equipmentForce;
            int allAbility = dragonAbility + petPower + equipForce;
            if (_maxallability != allAbility)
            {
                if (_maxallability != 0 && _maxallability < allAbility && OnRoleAbilityValueChange != null)
                {
                    OnRoleAbilityValueChange(_maxallability, allAbility);
                }
                _maxallability = allAbility;
            }
            return _maxallability;
        }
    }

    /// <summary>
    /// Lazy accessor used throughout the class, including inside instance methods. Code reached
    /// through GetIns works on the shared object, not necessarily on the object it was called on.
    /// </summary>
    public static AttributeData GetIns
    {
        get
        {
            if (instance == null)
                instance = new AttributeData();
            return instance;
        }
    }
	/// <summary>
	/// Loads config-derived data at most once. It is skipped when the permanent UI says the game
	/// has already started. An exception from loadData is logged. In that case _isLoaded and the
	/// start flag stay false, so a later call runs the whole load again.
	/// </summary>
	public void newGameData()
	{
        // Set at the very end of loadData, so once a load has succeeded on this object every later
        // call returns here at once.
        if (_isLoaded)
            return;
        // CPermanentUI holds the same started flag, and loadData sets it at its end. A second
        // AttributeData object, such as one made by DeletThis, therefore skips loading while that
        // flag is true.
        if (!CPermanentUI.getPerInstance.bOneGameStart)
        {
            try
            {
                loadData();
            }
            catch (Exception e)
            {
                Debuger.LogError("loadData failed: " + e);
            }
        }
    }
    //数据是否加载完毕
    bool _isLoaded = false;
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void loadData()
    {
        // The order matters here. BaseConfig.InitData must run before anything that reads its
        // fields: the free-revive table, HP purchase costs and ten-draw costs. The permanent-UI
        // start flag is set with _isLoaded, after every step, so a failed load is run again.
        InitRoleDataList();

		InitCoins();

        #region DRAGON
        // Parses the dragon tables and computes the per-stat maxima. It also subscribes
        // DragonOneData and DragonALLData to GameLogic.Delegate events, so dragon updates arriving
        // later rebuild myDragons.
        InitDragonList();
        #endregion

        #region VIP
        InitVipList();
        #endregion

        #region ACTIVITIES INIT
		BaseConfig.GetIns.InitData();
        #endregion

        #region MALLS INIT
        InitMallsList();
        #endregion

        #region EXPEDITION INIT
        InitExpeditionList();
        #endregion

        #region PVP INIT
        InitPvpScoreList();
        #endregion

        #region
        InitShopResidentList();
        #endregion

        // Appends only rows with mall_type 7 to runShop_List. It does not clear the list first.
        newRunShop();

		InitSpokesDataList();

        //镜像当前层数
        CPermanentUI.getPerInstance.upRoleOne();

        InitHpCost();
        InitWishDataClass();
        InitAchievementDataClass();
		InitCitySceneInfo();
        #region VIP 免费复活
        // Reads BaseConfig.qip_free_lives, so it must come after BaseConfig.InitData above.
        // FreeReliveCount looks up entries in the table it fills.
        GetQvipFreeReliveCountDic();
        #endregion

        #region 新手引导
        // The guide table is rebuilt from NewbieGuideDataClass on each successful pass, so edits
        // made to the old dictionary are lost.
        newbieGuideDataDic = NewbieGuideDataClass.GetNewbieGuideList();
        #endregion

        #region 成就头衔数据
        // Cleared before AddRange so that a load run again after an earlier failure does not
        // duplicate titles.
        achievePointList.Clear();
        achievePointList.AddRange(AchieveDesignationDataClass.GetList());
        #endregion

        // Set only after every step succeeds. A throw anywhere above leaves both false.
        CPermanentUI.getPerInstance.bOneGameStart = true;
        _isLoaded = true;
    }
    /// <summary>
    /// VIP level mapped to free revives, parsed by GetQvipFreeReliveCountDic. It is empty until
    /// loadData reaches that step.
    /// </summary>
    Dictionary<int, int> qViFreeDic = new Dictionary<int, int>();
    /// <summary>
    /// Maps qq_vip to a table key without range checks. If the chosen key is absent, the indexer
    /// throws KeyNotFoundException. Example: qq_vip 7 falls to default and reads entry 1.
    /// </summary>
    private int GetQvipFreeReliveCount()
    {
        int qVipLevel = qq_vip;
        switch (qVipLevel)
        {
            case 0:
                return 0;
            case 3:
                return qViFreeDic[3];
            case 5:
                return 0;
            case 16:
                return qViFreeDic[qVipLevel];
            default:
                {
                    return qViFreeDic[1];
                }
        }
    }

    /// <summary>
    /// Parses the "level|count" pairs from qip_free_lives, separated by ';'.
    /// </summary>
    private void GetQvipFreeReliveCountDic()
    {
        qViFreeDic.Clear();
        // Example: "1|1;3|2;16|3" gives {1:1, 3:2, 16:3}. No RemoveEmptyEntries is passed here, so
        // an empty segment, such as one left by a trailing ';', reaches int.Parse and throws.
        string[] baseN = BaseConfig.GetIns.qip_free_lives.Split(new char[] { ';' });
        foreach (var item in baseN)
        {
            string[] splitItem = item.Split(new char[] { '|' });
            int vipLevel = int.Parse(splitItem[0]);
            int liveCount = int.Parse(splitItem[1]);
            // The first pair for a level wins. Later pairs with the same level are ignored instead
            // of throwing.
            if (!qViFreeDic.ContainsKey(vipLevel))
                qViFreeDic.Add(vipLevel, liveCount);
        }
    }

    #region AttributeData

    #region AttributeData var and func



    /// <summary>
    /// 存储所属系统分类的数据 int值表示 系统分类值*100 + 属性分类值
    /// <para>角色 ESystemType.Hero  坐骑 ESystemTppe.Mount 等等</para> 
    /// </summary>
    Dictionary<int, AttributeValue> allData = new Dictionary<int, AttributeValue>();
    /// <summary>
    /// Shared scratch object. UpdateAttributeData writes it through TryGetValue, and both Cal
    /// methods overwrite it with new objects. Its value is only meaningful right after the step
    /// that set it.
    /// </summary>
    AttributeValue valueClass = new AttributeValue();


    /// <summary>
    /// 计算 龙骑士的 属性 和 装备的属性 之和
    /// </summary>
    public void CalHeroAndEquiped()
    {
        // For each attribute type, adds the Hero sum and the Equiped sum into a new base-only
        // entry under the HeroAndEquiped key. Whichever one exists is used alone. For a system
        // value 3 and attribute value 2, AttributeDataKey gives 302.
        EAttributeType[] attributeTypeAry = Enum.GetValues(typeof(EAttributeType)) as EAttributeType[];
        foreach (EAttributeType item in attributeTypeAry)
        {
            int key1 = AttributeDataKey(ESystemType.Hero, item);
            int key2 = AttributeDataKey(ESystemType.Equiped, item);
            int keySum = AttributeDataKey(ESystemType.HeroAndEquiped, item);
            float fValue = 0;
            if (allData.ContainsKey(key1) && allData.ContainsKey(key2))
            {
                fValue = allData[key1].GetSumData() + allData[key2].GetSumData();
            }
            else if (allData.ContainsKey(key1))
            {
                fValue = allData[key1].GetSumData();
            }
            else if (allData.ContainsKey(key2))
            {
                fValue = allData[key2].GetSumData();
            }
            else
            {
                // When neither source exists, any earlier HeroAndEquiped entry for this attribute
                // stays as it was. The Dragon variant below writes 0 in that case instead.
                continue;
            }
            // A new object replaces the stored one each time, so callers holding the earlier sum
            // object keep seeing its old value. attributeId is keySum*100, matching the six-digit
            // ID form with data type 00.
            valueClass = new AttributeValue();
            valueClass.SetBaseData(fValue);
            valueClass.attributeId = keySum * 100;
            if (!allData.ContainsKey(keySum))
            {
                allData.Add(keySum, valueClass);
            }
            else
            {
                allData[keySum] = valueClass;
            }
        }
    }
    /// <summary>
    /// 英雄 装备 龙
    /// </summary>
    public void CalHeroAndEquipedAndDragon()
    {
        // Combines the Pet totals with the HeroAndEquiped totals under the Sum key. It reads what
        // CalHeroAndEquiped just wrote, so it must run after it.
        EAttributeType[] attributeTypeAry = Enum.GetValues(typeof(EAttributeType)) as EAttributeType[];
        foreach (EAttributeType item in attributeTypeAry)
        {
            int key1 = AttributeDataKey(ESystemType.Pet, item);
            int key2 = AttributeDataKey(ESystemType.HeroAndEquiped, item);
            int keySum = AttributeDataKey(ESystemType.Sum, item);
            float fValue = 0;
            if (allData.ContainsKey(key1) && allData.ContainsKey(key2))
            {
                fValue = allData[key1].GetSumData() + allData[key2].GetSumData();
            }
            else if (allData.ContainsKey(key1))
            {
                fValue = allData[key1].GetSumData();
            }
            else if (allData.ContainsKey(key2))
            {
                fValue = allData[key2].GetSumData();
            }
            else
            {
                // Unlike CalHeroAndEquiped, a missing pair still produces a zero Sum entry. After
                // this runs, every attribute type has a Sum entry.
                fValue = 0;
            }
            valueClass = new AttributeValue();
            valueClass.SetBaseData(fValue);
            valueClass.attributeId = keySum * 100;
            if (allData.ContainsKey(keySum))
            {
                allData[keySum] = valueClass;
            }
            else
            {
                allData.Add(keySum, valueClass);
            }
        }
    }
    #endregion


    /// <summary>
    /// 获取属性值
    /// </summary>
    /// <param name="systemId">系统分类</param>
    /// <param name="attributeType">属性分类 1 体力 2 攻击 3 防御 4 元素攻击</param>
    /// <returns></returns>
    public AttributeValue GetAttributeValue(ESystemType systemId, EAttributeType attributeType)
    {
        AttributeValue value = null;
        // The key is computed inline, the same way as AttributeDataKey. A miss returns a new empty
        // value that is not stored, so changes made to it do not reach allData.
        int key = ((int)systemId) * 100 + ((int)attributeType);
        if (allData.ContainsKey(key))
        {
            value = allData[key];
        }
        else
        {
            value = new AttributeValue();
        }
        return value;
    }
    /// <summary>
    /// 取得所有存储属性
    /// </summary>
    /// <returns></returns>
    public List<AttributeValue> GetAllDataValue(ESystemType systemId)
    {
        List<AttributeValue> list = new List<AttributeValue>();
        // Integer division by 100 strips the attribute part of the key and leaves the system
        // value. The returned list holds the live stored objects.
        foreach (var item in allData)
        {
            if (item.Key / 100 == (int)systemId)
            {
                list.Add(item.Value);
            }
        }
        return list;
    }
    /// <summary>
    /// 返回当前系统的属性值 Dictionary<AttributeId, Value>
    /// </summary>
    /// <param name="systemId"></param>
    /// <returns></returns>
    public Dictionary<int, float> GetAllDataValueBySystem(ESystemType systemId)
    {
        // Snapshot of current sums keyed by the three-digit key, so later updates do not change
        // the returned dictionary.
        Dictionary<int, float> dicTemp = new Dictionary<int, float>();
        foreach (var item in allData)
        {
            if (item.Key / 100 == (int)systemId)
            {
                dicTemp.Add(item.Key, item.Value.GetSumData());
            }
        }
        return dicTemp;
    }
    /// <summary>
    /// 根据系统分类与属性类型 生成规定的ID编号
    /// </summary>
    /// <param name="systemId"></param>
    /// <param name="attributeType"></param>
    /// <returns></returns>
    public int AttributeDataKey(ESystemType systemId, EAttributeType attributeType)
    {
        return (int)systemId * 100 + (int)attributeType;
    }
    public void InitBaseVal(ESystemType systemId, EAttributeType attributeType, float val)
    {
        // Builds the six-digit ID with a data-type part of 0. The update therefore uses whichever
        // EDataType member has value 0, and BInEnum rejects it if no member does.
        int id = (int)systemId * 10000 + (int)attributeType * 100;
        UpdateAttributeData(id, val);
    }
    /// <summary>
    /// //存储网络传的属性数据 id 编号系统类型(1位) 属性类型(1位)  1 基础值 2 增幅值 3 加成值
    /// </summary>
    /// <param name="id"></param>
    /// <param name="val"></param>
    /// <returns></returns>
    public float UpdateAttributeData(int id, float val = 0)
    {
        // Splits a six-digit ID into system, attribute and data type. Example: 120301 gives system
        // 12, attribute (120301 % 10000) / 100 = 3, data type 1 and key 1203. IDs outside
        // 100000..1000000 return 0 without changing anything.
        if (id < 100000 || id > 1000000)
        {
            Debuger.LogWarning("位数不对");
            return 0;
        }
        //获取系统类型
        ESystemType iSystemId = (ESystemType)(id / 10000);
        if (!BInEnum<ESystemType>(iSystemId))
        {
            Debuger.LogWarning("can not find this system type ---" + iSystemId);
            return 0;
        }
        //获取属性类型
        EAttributeType iAttribueTypeId = (EAttributeType)((id % 10000) / 100);
        if (!BInEnum<EAttributeType>(iAttribueTypeId))
        {
            Debuger.LogWarning("can not find this attribute type ---" + iAttribueTypeId);
            return 0;
        }
        //获取数据类型
        EDataType iDataType = (EDataType)(id % 100);
        if (!BInEnum<EDataType>(iDataType))
        {
            Debuger.LogWarning("can not find this data type ---" + iDataType);
            return 0;
        }
        // Dropping the last two digits leaves the system*100+attribute key that GetAttributeValue
        // and the Cal methods use.
        int key = id / 100;
        // On a miss, a new entry is created and stored with attributeId set to the four-digit key.
        // The Cal methods store their sum entries with keySum*100 instead.
        if (!allData.TryGetValue(key, out valueClass))
        {
            valueClass = new AttributeValue();
            valueClass.attributeId = key;
            allData.Add(key, valueClass);
        }
        // Only baseVal replaces a stored value. rateVal and addVal go through the value's Update
        // methods. sumVal only reads.
        switch (iDataType)
        {
            case EDataType.rateVal:
                valueClass.UpdateRateData(val);
                break;
            case EDataType.addVal:
                valueClass.UpdateAddData(val);
                break;
            case EDataType.baseVal:
                valueClass.SetBaseData(val);
                break;
            case EDataType.sumVal:
                // A sumVal ID is meant to carry 0. A nonzero val is logged as an error but
                // otherwise ignored.
                if (val != 0)
                {
                    Debuger.LogError("value------This data set wrong");
                }
                valueClass.GetSumData();
                break;
            default:
                break;
        }
        // 影响Hero

        CalHeroAndEquiped();
        CalHeroAndEquipedAndDragon();
        float returnVal = 0;
        // The result is read from allData, not from valueClass, because the two Cal calls have
        // reassigned valueClass by this point.
        returnVal = allData[key].GetSumData();

        return returnVal;
    }
    /// <summary>
    /// Linear scan over Enum.GetValues that compares with Equals. It logs an error on a miss, so
    /// callers add their own warning on top of that.
    /// </summary>
    private bool BInEnum<T>(T enumValue)
    {
        bool b = false;
        foreach (var item in (T[])Enum.GetValues(typeof(T)))
        {
            if (item.Equals(enumValue))
            {
                b = true;
                break;
            }
        }
        if (!b)
            Debuger.LogError("enumValue error------This data set wrong");
        return b;
    }
    #endregion

    /// <summary>
    /// Scans the combat table keys for "500001" and builds a fresh GameLevel for it. It returns
    /// null when the table has no such key.
    /// </summary>
    public GameLevel getNewOne()
    {
        GameLevel gl = null;

        // 获取关卡数据
        Dictionary<string, string>.KeyCollection kc = GameData.combatDataList.Keys;
        foreach (string ss in kc)
        {
            if (ss != "id")
            {
                if (ss == "500001")
                {
                    gl = new GameLevel(ss);
                    return gl;
                }
            }
        }
        return gl;
    }
    /// <summary>
    /// 初始化无尽帝国层中的第一个关卡的数据，保持相关属性数据的数据的连贯性
    /// </summary>
    public void InitEndlessLevel()
    {
        // endlessLevel becomes the same object as levelOne, not a copy. Its map is overwritten
        // with the endless_map config value, so levelOne's map changes too.
        endlessLevel = levelOne;
        if(null != endlessLevel)
            endlessLevel.map = GameData.baseConfig["endless_map"];
    }
    /// <summary>
    /// 关卡列表数据
    /// </summary>
    public void newGameLevel()
    {
        // Rebuilds allGameLevel_Dic from the combat table. For every stage type from 1 to
        // stage_types, it constructs a GameLevel for every non-header key except "500001", so each
        // pass makes its own objects. Levels whose stage_type is outside that range are not
        // stored.
        allGameLevel_Dic.Clear();




        List<GameLevel> sol;
        List<String> sList = new List<String>();

        //===================================================
        // 获取关卡数据
        Dictionary<string, string>.KeyCollection kc = GameData.combatDataList.Keys;
        foreach (string ss in kc)
        {
            if (ss != "id")
            {
                if (ss != "500001")
                {
                    sList.Add(ss);
                }
            }
        }
        //===================================================

        // 无尽帝国 数据初始化
        levelOne = new GameLevel(sList[0]);
		// 伊甸之塔数据初始化
        if(null == endlessLevel)
            InitEndlessLevel();

		//---
        string sNumLevel = GameData.baseConfig["stage_types"];
        // Controls how many keys allGameLevel_Dic gets. Example: a value of 3 creates keys 0, 1
        // and 2, and a level with stage_type 2 lands at key 1.
        iGameLevelTypeMax = int.Parse(sNumLevel);

		Dictionary<string, Dictionary<int ,List<StoryInfo>>> allStoryList = StoryDataClass.GetAllStoryList();
		
        for (int poor = 0; poor < iGameLevelTypeMax; poor++)
        {
            sol = new List<GameLevel>();
            
            for (int i = 0; i < sList.Count; i++)
            {
                GameLevel gl = new GameLevel(sList[i]);
                
                // Stories are attached before the stage-type filter. Levels that do not belong to
                // this pass still load their stories, and are then dropped.
                if(allStoryList.ContainsKey(gl.id))
                {
                    Dictionary<int ,List<StoryInfo>>storyDic = allStoryList[gl.id];
                    
                    foreach(KeyValuePair<int, List<StoryInfo>> itemStory in storyDic)
                    {
						gl.Story.Add(itemStory.Key, itemStory.Value);
                    }
                }
                    
                // Key poor holds stage type poor + 1. This off-by-one mapping is what
                // getChapterLevel relies on when it indexes with the first digit minus one.
                if (gl.stage_type == (poor + 1))
                {
                    sol.Add(gl);
                }
			}
            // Add throws on a duplicate key, so the Clear at the top is what makes repeated calls
            // possible.
            allGameLevel_Dic.Add(poor, sol);
        }
    }

    /// <summary>
    /// Copies type_List into sActivity_List and groups activity rows by their stage_type. Example:
    /// with activity IDs [901, 905], key 0 holds the rows whose stage_type is 901 and key 1 those
    /// with 905.
    /// </summary>
    public void newActivity(List<ActivityStage> type_List)
    {
        // sActivity_List is written through GetIns, while allGameActivity_Dic below is this
        // object's field. The two match only when the method is called on the shared instance.
        GetIns.sActivity_List.Clear();
        GetIns.sActivity_List.AddRange(type_List);

        allGameActivity_Dic.Clear();

        List<GameActivities> sol;
        List<String> sList = new List<String>();

        //===================================================
        // 获取关卡数据
        Dictionary<string, string>.KeyCollection kc = GameData.activitiesInfoList.Keys;
        foreach (string ss in kc)
        {
            if (ss != "id")
            {
                sList.Add(ss);
            }
        }
        //===================================================
       


        // 注意：活动关卡第一条数据为：列表版块分类
        for (int poor = 0; poor < type_List.Count; poor++)
        {
            sol = new List<GameActivities>();

            for (int i = 0; i < sList.Count; i++)
            {
                GameActivities gl = new GameActivities(sList[i]);

                if (gl.stage_type == type_List[poor].activity_id)
                {      
                    sol.Add(gl);
                }
            }
            allGameActivity_Dic.Add(poor, sol);
        }

        //活动界面已经打开 更新数据
        if (CPermanentUI.getPerInstance.bActRunTime)
        {
            // If the activities panel is already open, it is rebuilt right away so it shows the
            // new grouping without being reopened.
            CPermanentUI.getPerInstance.newDynamicLayer("Panel_Activities", true, null, null);
            CPermanentUI.getPerInstance.upStopUpActTimeStop();
        }
    }
    /// <summary>
    /// 根据关卡ID获取活动数据表
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GameActivities getActivityById(string id)
    {
        // Indexing with 0..Count-1 works because newActivity fills exactly those keys. The first
        // activity with a matching ID, in key order, wins.
        for (int i = 0; i < allGameActivity_Dic.Count; i++)
        {
            List<GameActivities> sl = allGameActivity_Dic[i];
            for (int j = 0; j < sl.Count; j++)
            {
                if (sl[j].id == id)
                {
                    return sl[j];
                }
            }
        }
        return null;

    }
    
    /// <summary>
    /// 根据活动STAGE TYPE 获取 活动
    /// </summary>
    /// <param name="iType"></param>
    /// <returns></returns>
    public GameActivities getActivities(int iType)
    {
        // Returns the first activity whose stage_type matches, scanning groups in key order, or
        // null when none does.
        for (int i = 0; i < allGameActivity_Dic.Count; i++)
        {
            List<GameActivities> sl = allGameActivity_Dic[i];
            for (int j=0;j<sl.Count;j++)
            {
                if (sl[j].stage_type == iType)
                {
                    return sl[j];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 根据活动STAGE TYPE 获取 所有活动
    /// </summary>
    /// <param name="iType"></param>
    /// <returns></returns>
    public List<GameActivities> getActivitiesList(int iType)
    {
        // Returns the whole group holding the first match. It is the stored list itself, so
        // changes made to it alter allGameActivity_Dic.
        for (int i = 0; i < allGameActivity_Dic.Count; i++)
        {
            List<GameActivities> sl = allGameActivity_Dic[i];
            for (int j = 0; j < sl.Count; j++)
            {
                if (sl[j].stage_type == iType)
                {
                    return allGameActivity_Dic[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取章节最前一个关卡等级
    /// </summary>
    /// <param name="sId"></param>
    /// <returns></returns>
    public int getChapterLevel(string sId)
    {
        // The first character of the stage ID picks the level list, so "1xxxxx" reads key 0. The
        // front_level is returned only when the stage is also the first stage of some chapter,
        // otherwise 0.
        string firstDigit = sId.Substring(0, 1);
        int iA = int.Parse(firstDigit);
        // Digits above 2 return 0 here. A leading 0 would look up key -1, which newGameLevel never
        // creates.
        if (iA > 2)
            return 0;
        List<GameLevel> sl = allGameLevel_Dic[iA - 1];
        for (int o = 0; o < sl.Count; o++)
        {
            if (sl[o].id == sId)
            {
                for (int i = 0; i < chapter_List.Count; i++)
                {
                    List<GameChapter> sl_ch = chapter_List[i];
                    for (int j = 0; j < sl_ch.Count; j++)
                    {
                        // 判断 章节捞取 ID 开始关卡
                        if (sId == sl_ch[j].stage[0])
                        {
                            return sl[o].front_level;
                        }
                    }
                }
            }
        }
        return 0;
    }
    public int getChapterNoLevel(string sChapterId)
    {
        // Uses the chapter ID's first digit to pick the chapter list. It then looks for an
        // uncleared record (grade 0) of that chapter's first stage whose required level is above
        // the role's level, and returns that level. Otherwise it returns 0.
        string firstDigit = sChapterId.Substring(0, 1);
        int iA = int.Parse(firstDigit);
        List<GameChapter> sl_ch = chapter_List[iA - 1];
        for (int i = 0; i < sl_ch.Count; i++)
        {
            // 判断 章节捞取 ID 开始关卡
            if (sl_ch[i].id == sChapterId)
            {
                for (int j = 0; j < sInfoGameLevel_List.Count; j++)
                {
                    // 判断服务器通关ID
                    if (sInfoGameLevel_List[j].grade == 0 &&
                        sInfoGameLevel_List[j].copyid == int.Parse( sl_ch[i].stage[0]))
                    {
                        if (sInfoGameLevel_List[j].chapterlevel > GetIns.useRoleData.iLevel)
                            return sInfoGameLevel_List[j].chapterlevel;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 指定地图是否通关
    /// </summary>
    public bool getMapOneNext()
    {
        // Parses the current key, so a null or non-numeric sLevel_UseKey throws. It returns true
        // only when a record for that stage exists with a nonzero grade.
        int iGame = int.Parse(sLevel_UseKey);
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            if (sInfoGameLevel_List[i].copyid == iGame)
            {
                if (sInfoGameLevel_List[i].grade != 0)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 章节列表数据
    /// </summary>
    public void newChapter()
    {
        // Groups chapter keys by first digit into three lists, so index 0 holds the "1..."
        // chapters. Keys with any other first digit are dropped. Each call that passes the guard
        // appends three more lists without clearing.
        string sNum = GameData.baseConfig["chapter_open_max"];
        iChapterMax = int.Parse(sNum);

        List<string> kc_id = new List<string>();

        Dictionary<string, string>.KeyCollection kc = GameData.chapterInfoList.Keys;
        foreach (string ss in kc)
        {
            if (ss != "id")
            {
                kc_id.Add(ss);
            }
        }

        List<string> o1 = new List<string>();
        List<string> o2 = new List<string>();
        List<string> o3 = new List<string>();

        for (int i = 0; i < kc_id.Count; i++)
        {
            string ss = kc_id[i];
            ss = ss.Substring(0, 1);
            int ss_i = int.Parse(ss);

            switch (ss_i)
            {
                case 1:
                    o1.Add(kc_id[i]);
                    break;
                case 2:
                    o2.Add(kc_id[i]);
                    break;
                case 3:
                    o3.Add(kc_id[i]);
                    break;
            }
        }

        // 章节数据加载不能加载无尽
        if (chapter_List.Count > iChapterMax)
        {
            // Example with a chapter_open_max of 5: the first call takes Count from 0 to 3, the
            // second from 3 to 6, and the third returns here because 6 > 5.
            return;
        }

        List<GameChapter> ol1 = new List<GameChapter>();
        for (int i = 0; i < o1.Count; i++)
        {
            GameChapter gc = new GameChapter(o1[i]);
            ol1.Add(gc);
        }

        chapter_List.Add(ol1);

        List<GameChapter> ol2 = new List<GameChapter>();
        for (int i = 0; i < o2.Count; i++)
        {
            GameChapter gc = new GameChapter(o2[i]);
            ol2.Add(gc);
        }

        chapter_List.Add(ol2);

        List<GameChapter> ol3 = new List<GameChapter>();
        for (int i = 0; i < o3.Count; i++)
        {
            GameChapter gc = new GameChapter(o3[i]);
            ol3.Add(gc);
        }

        chapter_List.Add(ol3);
    }

    /// <summary>
    /// 从全部的章节关卡中获取 当前关卡
    /// </summary>
    /// <returns></returns>
    public string getGameLevel_ID()
    {
        // 根据关卡ID 扫描下一个关卡类型
        for (int i = 0; i < chapter_List.Count; i++)
        {
            List<GameChapter> sol = chapter_List[i];
            for (int j = 0; j < sol.Count; j++)
            {
                for (int k = 0; k < sol[j].stage.Count; k++)
                {            
                    // Returns the next stage in the same chapter. At a chapter's last stage it
                    // returns the next chapter's first stage, if a later chapter exists.
                    // Otherwise the search goes on and may return null.
                    if (sol[j].stage[k] == sLevel_UseKey)
                    {
                        if(k+ 1 < sol[j].stage.Count)
                        {
                            return sol[j].stage[k + 1];
                        }
                        else if( j+ 1 < sol.Count)
                        {
                            return sol[j + 1].stage[0];
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 判断关卡 是否有通关过 areafjdasfi 0.4.3
    /// </summary>
    /// <param name="sName"></param>
    /// <returns></returns>
    public bool bOutGameLevelS(string sName)
    {
        //判断 连续地图 是否通关
        int numSl = int.Parse( sName);
        // True when any record exists for the ID, whatever its grade. A non-numeric name makes
        // int.Parse throw.
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            // 判断通过ID 是否最新章节ID
            if (sInfoGameLevel_List[i].copyid == numSl)
            {
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 判断关卡连续刷新章节是否已经打过1次记录 areafjdasfi 0.4.3
    /// </summary>
    /// <param name="sMapID"></param>
    /// <returns></returns>
    public bool bGameMapNumNextOn(string sMapID)
    {
        //判断 连续地图 是否通关
        StageInfo si = CPermanentUI.getPerInstance.getMapSeLevel(sMapID);
        // The refresh cap is the number of ';'-separated cost entries. With "10;20;30", freshtimes
        // 0 to 2 return true and 3 returns false.
        string s_n = GameData.baseConfig["stage_refresh_cost"];
        string[] ss_li = s_n.Split(new char[] { ';' });
        if (si.freshtimes < ss_li.Length)
        {
            return true;
        }
        return false;
    }

    #region 章节 获取

    int getChapterNum(string sChName)
    {
        // "0" means: find the first uncleared record whose ID starts with 1 and return its
        // chapter's position within its list. Any other value returns the position of that chapter
        // ID. A miss also returns 0, which cannot be told apart from the first position.
        if (sChName == "0")
        {
            for (int i = 0; i < sInfoGameLevel_List.Count; i++)
            {
                // 判断通过ID 是否最新章节ID
                if (sInfoGameLevel_List[i].grade == 0)
                {
                    string ss = sInfoGameLevel_List[i].copyid + "";
                    ss = ss.Substring(0, 1);
                    int ss_i = int.Parse(ss);
                    
                    if (ss_i == 1)
                    {
                        for (int k = 0; k < chapter_List.Count; k++)
                        {
                            List<GameChapter> gc = chapter_List[k];
                            for (int l = 0; l < gc.Count; l++)
                            {
                                for (int m = 0; m < gc[l].stage.Count; m++)
                                {
                                    //  找到对应章节位置返回 使用
                                    if (gc[l].stage[m] == sInfoGameLevel_List[i].copyid.ToString())
                                    {
                                        // l is the position inside one chapter list, not the list
                                        // index k. Callers use it as a position inside
                                        // chapter_List[iLevel_UseKey].
                                        return l;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < chapter_List.Count; i++)
            {
                List<GameChapter> gc = chapter_List[i];
                for (int j = 0; j < gc.Count; j++)
                {
                    if (gc[j].id == sChName)
                    {
                        return j;
                    }
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// 自动 抓取 关卡数据
    /// </summary>
    /// <param name="iKeyId">关卡大类下标</param>
    /// <returns></returns>
    public GameChapter getChapter_NumName(int iKeyId)
    {


        // The first pass returns the chapter in list iKeyId that holds the first uncleared record
        // the role's level allows. When iKeyId is 0, it also stores that chapter's ID as the
        // current chapter on the permanent UI.
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            if (sInfoGameLevel_List[i].grade == 0
                && sInfoGameLevel_List[i].chapterlevel <= useRoleData.iLevel)
            {
                List<GameChapter> gcList = chapter_List[iKeyId];
                for (int l = 0; l < gcList.Count; l++)
                {
                    for (int m = 0; m < gcList[l].stage.Count; m++)
                    {
                        if (gcList[l].stage[m] == sInfoGameLevel_List[i].copyid.ToString())
                        {
                            if (iKeyId == 0)
                            {
                                CPermanentUI.getPerInstance.iGameChapterID = int.Parse(gcList[l].id);
                            }
                            return gcList[l];
                        }
                    }
                }
            }
        }

        // Second pass: collects records whose first digit minus one equals iKeyId, so list 0 gets
        // the "1..." stages.
        List<StageInfo> slInfo = new List<StageInfo>();
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            int ss = sInfoGameLevel_List[i].copyid;
            string ss2 = ss.ToString();
            string ss3 = ss2.Substring(0, 1);
            int iA = int.Parse(ss3);

            if ((iA - 1) == iKeyId)
            {
                slInfo.Add(sInfoGameLevel_List[i]);
            }
        }

        if (slInfo.Count > 0)
        {
            // 关卡顺序 排序
            slInfo.Sort(delegate(StageInfo a, StageInfo b) { return b.copyid.CompareTo(a.copyid); });

            // Chapters form the outer loop, so the result is the first chapter in list order that
            // holds any cleared record within the level limit. The descending sort only changes
            // which record matches inside that chapter. If none qualifies, the method returns
            // null.
            List<GameChapter> gcList = chapter_List[iKeyId];
            for (int l = 0; l < gcList.Count; l++)
            {
                for (int m = 0; m < gcList[l].stage.Count; m++)
                {
                    for (int n = 0; n < slInfo.Count; n++)
                    {
                        if (gcList[l].stage[m] == slInfo[n].copyid.ToString() && slInfo[n].grade != 0 && slInfo[n].chapterlevel <= useRoleData.iLevel)
                        {

                            if (iKeyId == 0)
                            {
                                CPermanentUI.getPerInstance.iGameChapterID = int.Parse(gcList[l].id);
                            }
                            return gcList[l];
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 左右滑动处理关卡数据
    /// </summary>
    /// <param name="iKeyId"></param>
    /// <returns></returns>
    public GameChapter getChapter_NumNameLR(int iKeyId)
    {
        // Only iKeyId 0 runs the placement logic below. Other values go to getChapter_NoSm, which
        // keeps the current chapter's position in another list.
        if (iKeyId == 0)
        {
            // 处理战斗完以后的关卡位置
            if (CPermanentUI.getPerInstance.bMapAtkRun)
            {
                // After a battle, bMapAtkRun is set. This finds the chapter holding the current
                // stage in list iLevel_UseKey, makes it current and clears the flag. Both inner
                // branches do the same, whether or not the stage is the chapter's last.
                List<GameChapter> gcList = chapter_List[iLevel_UseKey];
                for (int l = 0; l < gcList.Count; l++)
                {
                    for (int m = 0; m < gcList[l].stage.Count; m++)
                    {
                        if (gcList[l].stage [m] == GetIns.sLevel_UseKey )
                        {
                            if (m+ 1 < gcList[l].stage.Count)
                            {
                                CPermanentUI.getPerInstance.iGameChapterID = int.Parse(gcList[l].id);
                                CPermanentUI.getPerInstance.bMapAtkRun = false;
                                return gcList[l];
                            }
                            else
                            {
                                CPermanentUI.getPerInstance.iGameChapterID = int.Parse(gcList[l].id);
                                CPermanentUI.getPerInstance.bMapAtkRun = false;
                                return gcList[l];
                            }
                        }
                    }
                }
            }
            else
            {
                // 非点击自动 锁定到最前方
                for (int i = 0; i < sInfoGameLevel_List.Count; i++)
                {
                    if (sInfoGameLevel_List[i].grade == 0)
                    {
                        // The returned chapter is the one at getChapterNum's position for the
                        // current chapter ID, not the chapter that holds the uncleared record. The
                        // record only has to appear somewhere in list iLevel_UseKey.
                        int iCha_4 = getChapterNum(CPermanentUI.getPerInstance.iGameChapterID.ToString());
                        List<GameChapter> gcList = chapter_List[iLevel_UseKey];
                        for (int l = 0; l < gcList.Count; l++)
                        {
                            for (int m = 0; m < gcList[l].stage.Count; m++)
                            {
                                if (gcList[l].stage [m] == sInfoGameLevel_List[i].copyid.ToString())
                                {
                                    List<GameChapter> gc2 = chapter_List[iLevel_UseKey];
                                    CPermanentUI.getPerInstance.iGameChapterID = int.Parse(gc2[iCha_4].id);
                                    return gc2[iCha_4];
                                }
                            }
                        }
                    }
                }
            }
            //如果当前不是通关状态则从角色解锁关卡第一个关卡开始
            Debuger.Log("不应该出现问题或通关卡了:"+iKeyId+" "+CPermanentUI.getPerInstance.iGameChapterID);
            // With no current chapter yet, the last chapter of list 0 is chosen and stored.
            if (CPermanentUI.getPerInstance.iGameChapterID == 0)
            {
                List<GameChapter> gcList = chapter_List[0];
                CPermanentUI.getPerInstance.iGameChapterID = int.Parse(gcList[gcList.Count - 1].id);
                return gcList[gcList.Count - 1];
            }
            else
            {
                //得到该章节最后一关的主键ID
                List<GameChapter> gcList = chapter_List[iLevel_UseKey];
                // Finds the position m of the current chapter ID in any list and returns the
                // chapter at the same position in list iLevel_UseKey. That list must be at least m
                // + 1 long.
                for (int l = 0; l < chapter_List.Count; l++)
                {
                    List<GameChapter> gcListJI = chapter_List[l];
                    for (int m = 0; m < gcListJI.Count; m++)
                    {
                        if (gcListJI[m].id == CPermanentUI.getPerInstance.iGameChapterID.ToString())
                        {
                            return gcList[m];
                        }
                    }
                }

            }
            // Reached only when no list holds the current chapter ID. It falls back to the first
            // chapter of list 0 and stores its ID.
            Debuger.LogError("关卡异常");
            List<GameChapter> gcListS = chapter_List[0];
            CPermanentUI.getPerInstance.iGameChapterID = int.Parse(gcListS[0].id);
            return gcListS[0];
        }
        else
        {
            return getChapter_NoSm(iKeyId);
        }
    }

    public bool getBoolChapter(string sId)
    {
        // Counts how many of the chapter's comdition_name stages have cleared records. The result
        // is true only when that count is above 0 and equals the number of conditions. Example: 2
        // conditions with both cleared gives true, one cleared gives false, and a chapter with no
        // conditions gives false.
        int iApart = 0;
        for (int i = 0; i < chapter_List.Count; i++)
        {
            List<GameChapter> sol = chapter_List[i];
            for (int j = 0; j < sol.Count; j++)
            {
                if (sId == sol[j].id)
                {
                    iApart = 0;
                    for (int k = 0; k < sol[j].comdition_name.Count; k++)
                    {

                        for (int l = 0; l < sInfoGameLevel_List.Count; l++)
                        {
                            //判断服务器通关ID
                            if (sInfoGameLevel_List[l].grade != 0 && sInfoGameLevel_List[l].copyid == sol[j].comdition_name[k])
                            {
                                iApart++;
                            }
                        }

                    }
                    if (iApart != 0)
                    {
                        break;
                    }
                }
            }
            if (iApart != 0)
            {
                break;
            }
        }
        if (iApart > 0)
        {
            for (int i = 0; i < chapter_List.Count; i++)
            {
                List<GameChapter> sol = chapter_List[i];
                for (int j = 0; j < sol.Count; j++)
                {
                    if (sId == sol[j].id && sol[j].comdition_name.Count == iApart)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    public GameChapter getChapterPos_NameChapter(string sNa)
    {
        for (int i = 0; i < chapter_List.Count; i++)
        {
            List<GameChapter> sol = chapter_List[i];
            for (int j = 0; j < sol.Count; j++)
            {
                if (sNa == sol[j].id)
                {
                    return sol[j];
                }
            }
        }
        Debuger.Log("找章节出错-指定字符:" + sNa);
        return null;
    }

    /// <summary>
    /// 获取当前章节背景图
    /// </summary>
    /// <returns></returns>
    public string getChapterImg()
    {
        // The first chapter of the list selected by iLevel_UseKey supplies the background. An
        // empty list makes sol[0] throw.
        List<GameChapter> sol = chapter_List[iLevel_UseKey];
        return sol[0].background;
    }
    /// <summary>
    /// 捞取滑动数据使用
    /// </summary>
    /// <param name="iKeyID"></param>
    /// <returns></returns>
    private GameChapter getChapter_NoSm(int iKeyID)
    {
        // Finds the current chapter ID's position in whichever list holds it and returns the
        // chapter at that position in list iKeyID. Example: an ID at position 2 of list 0 with
        // iKeyID 1 returns chapter_List[1][2].
        for (int i = 0; i < chapter_List.Count; i++)
        {
            List<GameChapter> gcList = chapter_List[i];
            List<GameChapter> gc = chapter_List[iKeyID];
            for (int l = 0; l < gcList.Count; l++)
            {
                if (gcList[l].id == CPermanentUI.getPerInstance.iGameChapterID.ToString())
                {
                    return gc[l];
                }
            }
        }
        Debuger.Log("自动按钮数据没有：" + iKeyID);
        return null;
    }

    /// <summary>
    /// 获取下一章节ID
    /// </summary>
    /// <param name="sName"></param>
    public string sNextChapterID(string sName)
    {
        // The first digit minus one selects the list. It returns the following chapter's ID, the
        // same ID when the chapter is last, or null when the ID is absent.
        string ss = sName.Substring(0, 1);
        int ss_i = int.Parse(ss);
        List<GameChapter> gcNact = chapter_List[ss_i - 1];
        for (int n = 0; n < gcNact.Count; n++)
        {
            if (gcNact[n].id == sName)
            {
                if (n < (gcNact.Count - 1))
                {
                    return gcNact[n + 1].id;
                }
                if (n == (gcNact.Count - 1))
                {
                    return gcNact[n].id;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取章节ID
    /// </summary>
    /// <param name="sName"></param>
    public string getChapterID(string sName)
    {
        // Returns a "chapter-stage" label, both 1-based inside their list. Example: the stage at
        // chapter index 1 and stage index 4 gives "2-5". The list index does not appear in the
        // label.
        for (int i = 0; i < chapter_List.Count; i++)
        {
            List<GameChapter> gc = chapter_List[i];
            for (int j = 0; j < gc.Count; j++)
            {
                for (int k = 0; k < gc[j].stage.Count; k++)
                {
                    if (gc[j].stage[k] == sName)
                    {
                        int ss = j + 1;
                        int ss1 = k + 1;
                        string ss22 = ss + "-" + ss1;
                        return ss22;
                    }
                }
            }
        }
        return null;
    }


    //判断当前玩家是否处于精英关卡
    public bool bGameLevelIsJy()
    {
        // True as soon as any record's ID starts with '2', whatever its grade.
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            int ss = sInfoGameLevel_List[i].copyid;
            string ss2 = ss.ToString();
            string ss3 = ss2.Substring(0, 1);
            if (ss3 == "2")
            {
                return true;
            }
        }
        return false;
    }
    //获取精英关卡的名号
    public string getNameJyNum()
    {
        // Returns the first uncleared record whose ID starts with '2'. If such records exist but
        // all are cleared, it returns the last stage of the first chapter in list iLevel_UseKey.
        bool b_t = false;
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            int ss = sInfoGameLevel_List[i].copyid;
            string ss2 = ss.ToString();
            string ss3 = ss2.Substring(0, 1);
            if (ss3 == "2")
            {
                b_t = true;
                // 查询当前精英过关列表中 是否包含连接ID 默认最后一关
                if (sInfoGameLevel_List[i].grade == 0)
                {
                    return sInfoGameLevel_List[i].copyid + "";
                }
            }
        }
        // 读取关卡数据
        if (b_t)
        {
            // Side effect: a zero iLevel_UseKey is changed to 1 on the shared object, so later
            // lookups that use that field read list 1.
            if (iLevel_UseKey == 0)
            {
                iLevel_UseKey = 1;
            }

            // The loop body returns on its first pass, so only the first chapter is used. An empty
            // list falls through to null.
            List<GameChapter> sol_ccc = chapter_List[iLevel_UseKey];
            for (int j = 0; j < sol_ccc.Count; j++)
            {
                return sol_ccc[j].stage[sol_ccc[j].stage.Count - 1];
            }
        }


        return null;
    }

    /// <summary>
    /// 攻击战斗下级关卡 获取数据 bOn 为 true 跳下一章节 否则跳上一章节
    /// </summary>
    /// <param name="sName"></param>
    /// <returns></returns>
    public string sGameLevel_NextID(string sName, bool bOn)
    {
        // bOn true moves to the next chapter in the same list, false to the previous one. The move
        // succeeds only when a record exists for the target chapter's first stage and the role's
        // level meets its chapterlevel. Otherwise it logs and returns null.
        if (bOn)
        {
            for (int i = 0; i < chapter_List.Count; i++)
            {
                List<GameChapter> sol = chapter_List[i];
                for (int j = 0; j < sol.Count; j++)
                {
                    if (sol[j].id == sName)
                    {
                        if (j < (sol.Count - 1))
                        {
                            for (int k = 0; k < sInfoGameLevel_List.Count; k++)
                            {
                                int ss = sInfoGameLevel_List[k].copyid;
                                string ss2 = ss.ToString();

                                if (sol[j + 1].stage[0] == ss2 && (sInfoGameLevel_List[k].chapterlevel <= useRoleData.iLevel))
                                {
                                    return sol[j + 1].id;
                                }
                            }


                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < chapter_List.Count; i++)
            {
                List<GameChapter> sol = chapter_List[i];
                for (int j = 0; j < sol.Count; j++)
                {
                    if (sol[j].id == sName)
                    {
                        if (j > 0)
                        {
                            for (int k = 0; k < sInfoGameLevel_List.Count; k++)
                            {
                                int ss = sInfoGameLevel_List[k].copyid;
                                string ss2 = ss.ToString();

                                if (sol[j - 1].stage[0] == ss2 && (sInfoGameLevel_List[k].chapterlevel <= useRoleData.iLevel))
                                {
                                    return sol[j - 1].id;
                                }
                            }
                        }
                    }
                }
            }
        }
        Debuger.Log("跳关卡出错：" + sName + " " + bOn);
        return null;
    }
    /// <summary>
    /// 自动 抓取 关卡数据
    /// </summary>
    /// <param name="chapter"></param>
    /// <returns></returns>
    public List<GameLevel> getList_GameLevel(GameChapter chapter)
    {
        // Walks keys 0..Count-1 of allGameLevel_Dic, which matches how newGameLevel fills it. It
        // collects levels whose chapter_id equals the chapter's ID, in table order.
        List<GameLevel> gl_list = new List<GameLevel>();


        for (int i = 0; i < allGameLevel_Dic.Count; i++)
        {
            List<GameLevel> gcList = allGameLevel_Dic[i];
            for (int l = 0; l < gcList.Count; l++)
            {
                if (gcList[l].chapter_id == chapter.id)
                {
                    gl_list.Add(gcList[l]);
                }
            }
        }
        return gl_list;
    }


    /// <summary>
    /// 对当前章节 计算3星属性
    /// </summary>
    /// <param name="sName"></param>
    /// <returns></returns>
    public int igetGameChapterSSS(string sName)
    {
        // Turns each stage record's grade into stars and adds them up. 15 gives 3, 6 to 14 give 2,
        // 1 to 5 give 1, and anything else gives 0. Example: grades 15, 8 and 3 give 3 + 2 + 1 =
        // 6.
        int iStart = 0;
        for (int i = 0; i < chapter_List.Count; i++)
        {
            List<GameChapter> sol = chapter_List[i];
            for (int j = 0; j < sol.Count; j++)
            {
                if (sol[j].id == sName)
                {
                    for (int k = 0; k < sol[j].stage.Count; k++)
                    {
                        for (int n = 0; n < sInfoGameLevel_List.Count; n++)
                        {
                            if (sInfoGameLevel_List[n].copyid == int.Parse(sol[j].stage[k]))
                            {
                                // 分数开始综合处理
                                if (sInfoGameLevel_List[n].grade == 15)
                                {
                                    iStart += 3;
                                }
                                if (sInfoGameLevel_List[n].grade >= 6 && sInfoGameLevel_List[n].grade <= 14)
                                {
                                    iStart += 2;
                                }
                                if (sInfoGameLevel_List[n].grade >= 1 && sInfoGameLevel_List[n].grade <= 5)
                                {
                                    iStart += 1;
                                }
                            }
                        }
                    }
                }
            }
        }
        return iStart;
    }



    /// <summary>
    /// 战斗胜利以后 自动切换sLevel_UseKey 章节 返回true 有下一章节 存在的false 没有了
    /// </summary>
    /// <returns></returns>
    public bool upNext_Level()
    {
        // Moves sLevel_UseKey to the next stage in the chapter, or to the next chapter's first
        // stage at a chapter's end. It only does so when a server record exists for that stage and
        // the role's level allows it, and the assignment also reclassifies currentBattleType.
        for (int i = 0; i < chapter_List.Count; i++)
        {
            List<GameChapter> gcList = chapter_List[i];
            for (int j = 0; j < gcList.Count; j++)
            {
                // 判断当前章节位置 等于 查询出来的 此章节位置
                for (int k = 0; k < gcList[j].stage.Count; k++)
                {

                    if (gcList[j].stage [k] == sLevel_UseKey)
                    {
                        // 判断当前ID 是本章节的 最后一节 关卡ID
                        if (k< gcList[j].stage.Count - 1)
                        {
                            // The target must appear in sInfoGameLevel_List. A stage with no
                            // record is treated as unavailable, even at a low level.
                            string sI = gcList[j].stage [k+1];
                            int iID = int.Parse(sI);
                            // 判断服务器通关ID
                            for (int l = 0; l < sInfoGameLevel_List.Count; l++)
                            {
                                // 判断服务器通关ID
                                if (sInfoGameLevel_List[l].copyid == iID && (sInfoGameLevel_List[l].chapterlevel <= useRoleData.iLevel))
                                {
                                    sLevel_UseKey = gcList[j].stage[k +1];
                                    return true;
                                }
                            }

                        }
                        else if (j < gcList.Count - 1)
                        {
                            string sI = gcList[j + 1].stage[0];
                            int iID = int.Parse(sI);
                            // 判断服务器通关ID
                            for (int l = 0; l < sInfoGameLevel_List.Count; l++)
                            {
                                // 判断服务器通关ID
                                if (sInfoGameLevel_List[l].copyid == iID && (sInfoGameLevel_List[l].chapterlevel <= useRoleData.iLevel))
                                {
                                    sLevel_UseKey = gcList[j + 1].stage[0];
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            // The last stage of the last chapter in a list returns false
                            // immediately. An unavailable next stage instead lets the scan
                            // continue and usually ends in false at the bottom.
                            return false;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 捞取指定地图是否开放
    /// </summary>
    /// <param name="sMapID"></param>
    /// <returns></returns>
    public int getGameMapLevelIs(string sMapID)
    {
        // Returns the required level when the stage has a record whose chapterlevel is above the
        // role's level, otherwise 0. It also returns 0 when no record exists.
        int iGame = int.Parse(sMapID);
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            if (sInfoGameLevel_List[i].copyid == iGame)
            {
                if (sInfoGameLevel_List[i].chapterlevel > GetIns.useRoleData.iLevel)
                {
                    return sInfoGameLevel_List[i].chapterlevel;
                }
            }
        }
        return 0;
    }


    /// <summary>
    /// 战斗胜利以后 获取下一关卡状态 1 关卡未开放 0 没有下一关卡 其它为章节ID
    /// </summary>
    /// <returns></returns>
    public int upNext_Type()
    {
        // Result codes: 1 means the next stage is locked by level, 0 means there is no next stage
        // or no record for it, and any other value is the current chapter's ID parsed as an int.
        for (int i = 0; i < chapter_List.Count; i++)
        {
            // 大范围定位
            List<GameChapter> gcList = chapter_List[i];
            for (int j = 0; j < gcList.Count; j++)
            {
                // 判断当前章节位置 等于 查询出来的 此章节位置
                for (int k = 0; k < gcList[j].stage.Count; k++)
                {
                    if (gcList[j].stage[k] == sLevel_UseKey)
                    {
                        // 判断当前ID 是本章节的 非最后一节 关卡ID
                        if (k < (gcList[j].stage.Count - 1))
                        {
                            // Next stage inside the same chapter. Its record decides between the
                            // locked code and the chapter ID.
                            string sI = gcList[j].stage[k + 1];
                            int iID = int.Parse(sI);
                            for (int l = 0; l < sInfoGameLevel_List.Count; l++)
                            {
                                // 判断服务器通关ID
                                if (sInfoGameLevel_List[l].copyid == iID)
                                {
                                    //关卡没开！
                                    if (sInfoGameLevel_List[l].chapterlevel > useRoleData.iLevel)
                                    {
                                        return 1;
                                    }
                                    else
                                    {
                                        // The chapter is found again through
                                        // getChapterPos_NameChapter using gcList[j].id, so the ID
                                        // returned is the current chapter's, not the next one's.
                                        GameChapter gami = GetIns.getChapterPos_NameChapter(gcList[j].id);
                                        if (gami != null)
                                        {
                                            if (k + 1 >= gcList[j].stage.Count)
                                                return 3;
                                            else
                                                return int.Parse(gami.id);
                                        }
                                    }
                                }
                            }
                        }
                        else if (j + 1 < gcList.Count)
                        {
                            // At a chapter's end the next chapter's first stage is checked, but
                            // the value returned is still the current chapter's ID.
                            string sI = gcList[j + 1].stage[0];
                            int iID = int.Parse(sI);
                            for (int l = 0; l < sInfoGameLevel_List.Count; l++)
                            {
                                // 判断服务器通关ID
                                if (sInfoGameLevel_List[l].copyid == iID)
                                {
                                    // 判断服务器通关ID
                                    if (sInfoGameLevel_List[l].chapterlevel > useRoleData.iLevel)
                                    {
                                        //关卡没开！
                                        return 1;
                                    }
                                    else
                                    {
                                        // 判断服务器通关ID 关卡开了
                                        GameChapter gami = GetIns.getChapterPos_NameChapter(gcList[j].id);
                                        if (gami != null)
                                        {
                                            return int.Parse(gami.id);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
        }
        return 0;
    }
    #endregion



    #region 关卡编号+所有数据

    /// <summary>
    /// Activity stages read power from the activity table, and every other stage parses the string
    /// power of getGameLevel. Each branch builds or looks up the level twice.
    /// </summary>
    public int getGameLevelPower()
    {
        int power = 0;
        if (currentBattleType == EBattleLevelStageType.Acitivities)
        {
            power = getGameActivity() == null ? 0 : getGameActivity().power;
        }
        else
        {
            power = getGameLevel() == null ? 0 : int.Parse(getGameLevel().power);
        }
        return power;
    }

    /// <summary>
    /// 普通关卡和伊甸之塔关卡使用
    /// </summary>
    /// <returns></returns>
    public GameLevel getGameLevel()
    {
        // Keys longer than six characters get a fresh GameLevel built from the key, without going
        // through the lists.
        if (sLevel_UseKey != null && sLevel_UseKey.Length > 6)
            return new GameLevel(sLevel_UseKey);
        
        GameLevel gl = null;
        switch (sLevel_UseKey)
        {          
            // Returns the shared endlessLevel object and overwrites its ID, so every holder of
            // that object sees the change. endlessLevel must already be set by newGameLevel, or
            // gl.id throws.
            case "999":
                gl = endlessLevel;
                gl.id = sLevel_UseKey;
                break;
            // The newbie stage is built fresh on each call with its stories attached, since
            // newGameLevel leaves "500001" out of allGameLevel_Dic.
            case "500001":
                gl = new GameLevel("500001");
                gl.id = sLevel_UseKey;
				Dictionary<string, Dictionary<int ,List<StoryInfo>>> allStoryList = StoryDataClass.GetAllStoryList();
                if(allStoryList.ContainsKey(gl.id))
                {
                    Dictionary<int ,List<StoryInfo>>storyDic = allStoryList[gl.id];
                    
                    foreach(KeyValuePair<int, List<StoryInfo>> itemStory in storyDic)
                    {
						gl.Story.Add(itemStory.Key, itemStory.Value);
                    }
                }
                break;
            default:
                // Looks only in the list selected by iLevel_UseKey, which must be a key that
                // newGameLevel created. A stage from another list yields null.
                List<GameLevel> sol = allGameLevel_Dic[iLevel_UseKey];
                for (int j = 0; j < sol.Count; j++)
                {
                    if (sol[j].id == sLevel_UseKey)
                    {
                        gl = sol[j];
                        break;
                    }
                }
                break;
        }
        return gl;
    }
    /// <summary>
    /// 当前活动的关卡数据
    /// </summary>
    /// <returns></returns>
    public GameActivities getGameActivity()
    {
        // Builds a new GameActivities from the current key on every call. It does not read
        // allGameActivity_Dic.
        return new GameActivities(sLevel_UseKey);
    }


    /// <summary>
    /// 获取当前查看的关卡在当前大关卡('基础','进阶'等等)中的位置iLevel_UseKey关卡等级   202001 得到第1位置
    /// </summary>
    /// <returns></returns>
    public int getGameChildLevel_Num()
    {
        // Returns -1 unless the current stage has a cleared record. Otherwise it returns the
        // stage's index in list iLevel_UseKey, or -1 when that list does not hold it.
        bool bT = false;
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            if (sLevel_UseKey != null && sInfoGameLevel_List[i].grade != 0 && sInfoGameLevel_List[i].copyid == int.Parse(sLevel_UseKey))
            {
                bT = true;
                break;
            }
        }
        if (bT)
        {
            List<GameLevel> sol = allGameLevel_Dic[iLevel_UseKey];
            for (int j = 0; j < sol.Count; j++)
            {
                if (sol[j].id == sLevel_UseKey)
                {
                    return j;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// 获取关卡名字
    /// </summary>
    /// <param name="levelId"></param>
    /// <returns></returns>
    public string getGameLevel_smName( string levelId)
    {
        // Searches every level list in key order and returns the first matching level's name, or
        // null.
        for (int i = 0; i < allGameLevel_Dic.Count; i++)
        {
            List<GameLevel> sol = allGameLevel_Dic[i];
            for (int j = 0; j < sol.Count; j++)
            {
                if (sol[j].id == levelId)
                {
                    return sol[j].name;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Buckets the levels referenced by chapters into keys 0, 1 and 2. Levels come from
    /// allGameLevel_Dic at the same index as the chapter list, so chapter_List[1] pairs with stage
    /// type 2.
    /// </summary>
    public Dictionary<int, List<GameLevel>> getGameLevel_Dic()
    {
        Dictionary<int, List<GameLevel>> ss = new Dictionary<int, List<GameLevel>>();
        List<GameLevel> o = new List<GameLevel>();
        List<GameLevel> t = new List<GameLevel>();
        List<GameLevel> s = new List<GameLevel>();

        for (int i = 0; i < chapter_List.Count; i++)
        {
            List<GameChapter> sol = chapter_List[i];
            for (int j = 0; j < sol.Count; j++)
            {
                List<GameLevel> sol1 = allGameLevel_Dic[i];
                for (int k = 0; k < sol1.Count; k++)
                {
                    for (int m = 0; m < sol[j].stage.Count; m++)
                    {
                        if (sol1[k].id == sol[j].stage[m])
                        {
                            // Lists past index 2 are scanned but add nothing, because only cases 0
                            // to 2 are handled.
                            switch (i)
                            {
                                case 0:
                                    o.Add(sol1[k]);
                                    break;
                                case 1:
                                    t.Add(sol1[k]);
                                    break;
                                case 2:
                                    s.Add(sol1[k]);
                                    break;
                            }
                            // Stops after the first stage match for this level. A level referenced
                            // by several chapters of the same list is still added once per
                            // chapter.
                            break;
                        }

                    }

                }
            }
        }
        ss.Add(0, o);
        ss.Add(1, t);
        ss.Add(2, s);
        return ss;
    }

    #endregion

    #region 技能系统
    /// <summary>
    /// 构建职位技能
    /// </summary>
    public void newRoleBuff(RoleData roleData)
    {
        // Rebuilds the skill lookup from the role skill table. The same Buff_Role object is stored
        // in both the list and the dictionary, so both lookups return the same instance.
        List<string> select_List = new List<string>();

        Dictionary<string, string>.KeyCollection kc = GameData.roleSkillDataList.Keys;
        foreach (string ss in kc)
        {
            if (ss != "id")
            {
                select_List.Add(ss);
            }
        }
        // Both collections are cleared, so after a rebuild only current table rows remain.
        buffAll_List.Clear();
        buffAll_dic.Clear();
        for (int i = 0; i < select_List.Count; i++)
        {
            if (!buffAll_dic.ContainsKey(select_List[i]))
            {
                Buff_Role br = new Buff_Role(select_List[i]);
                buffAll_List.Add(br);
                buffAll_dic.Add(select_List[i], br);
            }
            else
            {
                UnityEngine.Debug.Log("Already Contains Key:" + select_List[i]);
            }
        }
    }
    /// <summary>
    /// 根据ID获取技能数据
    /// </summary>
    /// <param name="sName"></param>
    /// <returns></returns>
    public Buff_Role getAllBuff(string sName)
    {
        // Linear search by ID over the list. QueryBuffByID does the same lookup through the
        // dictionary.
        int iT = 0;
        for (int i = 0; i < buffAll_List.Count; i++)
        {
            if (sName == buffAll_List[i].id)
            {
                iT = i;
                return buffAll_List[iT];
            }
        }
        return null;
    }
    /// <summary>
    /// QueryBuffByID
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Buff_Role QueryBuffByID(string id)
    {
        if(buffAll_dic.ContainsKey(id))
            return buffAll_dic[id];
        else
            return null;
    }

    #endregion



    /// <summary>
    /// 获取排行榜数据
    /// </summary>
    /// <returns></returns>
    public List<CFriends_HttpData> getRunNum()
    {
        // Groups world-ranking entries into score bands read from "start|width" in endless_period.
        // It then picks one random entry per band and sorts the picks by ascending highest_score.
        // An empty ranking returns an empty list before the config is read.
        List<CFriends_HttpData> c_fFriends = new List<CFriends_HttpData>();
        // 获取的世界排名数据 转化成结构处理
        if (CPermanentUI.getPerInstance.rankingWorld_List.Count == 0)
        {
            return c_fFriends;
        }
        string sStart = GameData.baseConfig["endless_period"];

        // A width of 0 would make the division below throw DivideByZeroException.
        string[] sRnk = sStart.Split(new char[] { '|' });
        int start = int.Parse(sRnk[0]);
        int num = int.Parse(sRnk[1]);
        // 关卡ID对应 世界排名数据
        Dictionary<long, List<CFriends_HttpData>> c_List = new Dictionary<long, List<CFriends_HttpData>>();
        for (int i = 0; i < CPermanentUI.getPerInstance.rankingWorld_List.Count; i++)
        {

            // 任何一个数据都是对应 属于它的关卡ID的
            long key = (CPermanentUI.getPerInstance.rankingWorld_List[i].highest_score - start) / num;

            // Band start = start + ((score - start) / width) * width, with integer division
            // truncating toward zero. With start 100 and width 50: score 260 maps to 250, score
            // 120 to 100, score 60 also to 100, and score 20 to 50.
            long ss = start + (key * num);

            if (c_List.ContainsKey(start + (key * num)))
            {
                c_List[ss].Add(CPermanentUI.getPerInstance.rankingWorld_List[i]);
            }
            else
            {
                c_List.Add(ss, new List<CFriends_HttpData>
                {
                    CPermanentUI.getPerInstance.rankingWorld_List[i]
                });
            }
        }

        // 上面只是简单的做了 合格关卡的数据划分 下面针对每个区间随机拿出一个数据
        foreach (KeyValuePair<long, List<CFriends_HttpData>> item in c_List)
        {
            // UnityEngine.Random.Range with ints excludes the upper bound, so the index is always
            // inside the band's list.
            int iRum = UnityEngine.Random.Range(0, item.Value.Count);
            c_fFriends.Add(item.Value[iRum]);
        }
        // The sort compares by the score difference cast to int.
        c_fFriends.Sort(delegate(CFriends_HttpData a, CFriends_HttpData b)
        {
            return (int)(a.highest_score - b.highest_score);
        });

        return c_fFriends;
    }


    /// <summary>
    /// 运营类商店初始化
    /// </summary>
    private void newRunShop()
    {
        // Builds a runShop for every mall row and keeps only those with mall_type 7.
        List<string> select_List = new List<string>();

        Dictionary<string, string>.KeyCollection kc = GameData.mallInfoListList.Keys;
        foreach (string ss in kc)
        {
            if (ss != "id")
            {
                select_List.Add(ss);
            }
        }
        for (int i = 0; i < select_List.Count; i++)
        {
            runShop rs = new runShop(select_List[i]);

            // Only mall_type 7 rows go into runShop_List. All other rows are built and then
            // dropped.
            if (rs.mall_type == 7)
            {
                runShop_List.Add(rs);
            }
        }
    }

    #region 战斗系统

    /// <summary>
    /// 更换好友左方阵营数据
    /// </summary>
    public void upFrinedsL(string sName)
    {
		// The left side uses one of the player's own dragons from myDragons. An ID the player does
		// not hold gives null, and reading modelId then throws.
		GetIns.frineds_Dragon_L = new CFriends_DragonOrRole();
        DragonDataClass ss = GetIns.GetCurrentDragon(sName);
        // sName must be numeric, since it is parsed into the dragon ID.
        GetIns.frineds_Dragon_L.iDragon_ID = int.Parse(sName);
        GetIns.frineds_Dragon_L.sMod_ID = ss.modelId;

		GetIns.frineds_Dragon_L.sDragon_AtkName_List.AddRange(ss.gun_id);
		GetIns.frineds_Dragon_L.sDragon_AtkNum_List.AddRange(ss.hurt_fix);
        Debuger.Log("数据添加左飞龙：" + GetIns.frineds_Dragon_L.sDragon_AtkName_List.Count);
        Debuger.Log("数据添加左飞龙：" + GetIns.frineds_Dragon_L.sDragon_AtkNum_List.Count);
    }

    /// <summary>
    /// 更换好友右方阵营数据
    /// </summary>
    public void upFrinedsR(FriendDragonResponse data)
    {
		// Copies the friend's dragon fields from the server response, then takes model and gun
		// data from the local dragon with the same ID. The player must therefore hold that dragon
		// locally too.
		GetIns.frineds_Dragon_R = new CFriends_DragonOrRole();
        GetIns.frineds_Dragon_R.iDragon_ID = data.dragon_id;
        GetIns.frineds_Dragon_R.ilevel = data.dragon_level;
        GetIns.frineds_Dragon_R.lUseID = data.friend_uid;
        GetIns.frineds_Dragon_R.iquality = data.dragon_quality;
        GetIns.frineds_Dragon_R.istars = data.dragon_stars;

        DragonDataClass ss = GetIns.GetCurrentDragon(data.dragon_id.ToString());
        GetIns.frineds_Dragon_R.sMod_ID = ss.modelId;

		GetIns.frineds_Dragon_R.sDragon_AtkName_List.AddRange(ss.gun_id);
		GetIns.frineds_Dragon_R.sDragon_AtkNum_List.AddRange(ss.hurt_fix);
    }

    /// <summary>
    /// 当前地图有追杀刷新更新连续战斗关卡胜负数据
    /// </summary>
    public void upMapLevelData(StageInfo sInfo)
    {
        // Copies only gift from the incoming record, and only onto the first record with the same
        // copyid.
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            if (sInfoGameLevel_List[i].copyid == sInfo.copyid)
            {
                sInfoGameLevel_List[i].gift = sInfo.gift;
                break;
            }
        }
    }

    /// <summary>
    /// 刷新地图等级 VIP 等级变化
    /// </summary>
    public void upMapVIPLevel()
    {
        for (int i = 0; i < sInfoGameLevel_List.Count; i++)
        {
        }
    }

    /// <summary>
    /// 战斗的时候 单个角色对自身的Buff数据
    /// </summary>
    public List<string> Buffs_Battle = new List<string>();

    /// <summary>
    /// 根据配置获取指定次数的花费数量
    /// </summary>
    public int iGetShopMoney(int iCount, string sName)
    {
        // Reads the cost table named by sName from baseConfig and returns the first cost count for
        // that number of purchases. A missing count key throws KeyNotFoundException.
        Dictionary<int, List<costClass>> costDic = GameLogic.GetLvCostList(GameData.baseConfig[sName]);
        List<costClass> costList = costDic[iCount];
        return costList[0].count;
    }
    #endregion

    #region 签到系统 
    /// <summary>
    /// Counters set from server data. Nothing shown in this class computes them.
    /// </summary>
    public int continueSigned = 0;		//月连续签到记录
    public int signRewardCount = 0;		//月已获取的签到补领礼包数
    public int signTimeLeave = 0;		//已签到天数
    public bool todayhadSigned = false;	//今天已签到

    public List<SignRewardData> signRewardDataList = new List<SignRewardData>();
    public List<SignRewardData> signSupplyDataList = new List<SignRewardData>();
    public Dictionary<int, SignRewardData> signSupplyDataDic = new Dictionary<int, SignRewardData>();
    /// <summary>
    /// Rebuilds this month's sign-in lists by probing keys "1"+yyyyMM+dd and "2"+yyyyMM+dd for days
    /// 01 to 31. For day 5 of the current server month, the reward key is "1", the month stamp, and
    /// "05". Days without rows are skipped.
    /// </summary>
    public void InitSignData()
    {
        signRewardDataList.Clear();
        signSupplyDataList.Clear();
        DateTime serverTime = GameLogic.GetServerTime();
        // The yyyyMM stamp comes from server time, so the month shown follows the server clock,
        // not the device clock.
        string head = serverTime.ToString("yyyyMM");
        date = GameLogic.GetServerTime().ToString("dd");
        for (int i = 1; i <= 31; i++)
        {
            string KeyReward = "1" + head + i.ToString("D2");
            string KeySupply = "2" + head + i.ToString("D2");

            if (GameData.signRewardDataList.ContainsKey(KeyReward)){
                SignRewardData reward = new SignRewardData(KeyReward);
                signRewardDataList.Add(reward);
            }
            if (GameData.signRewardDataList.ContainsKey(KeySupply))
            {
                SignRewardData supply = new SignRewardData(KeySupply);
                signSupplyDataList.Add(supply);
            }
        }
    }
    #endregion
    /// <summary>
    /// Keeps one buff per group. The first buff in a group is applied through UpdateAttributeData.
    /// </summary>
    public void AddBuffInCombat(BuffDataClass buff)
    {
        if (!BuffListCombat.ContainsKey(buff.group))
        {
            BuffListCombat.Add(buff.group, buff);
            UpdateAttributeData(buff.attrId, buff.Val);
        }
        else
        {
            BuffDataClass buffTemp = BuffListCombat[buff.group];
            // For AtrIncrease, a different buff replaces the stored one only with a strictly
            // larger Val. Example: a group holding Val 10 and a new Val 15 first passes -10, then
            // +15, to UpdateAttributeData. Equal or smaller values are ignored.
            if (buff.type == BUFFStyle.AtrIncrease)
            {
                if (buffTemp.id != buff.id && buffTemp.Val < buff.Val)
                {
                    UpdateAttributeData(buffTemp.attrId, buffTemp.Val * -1);
                    BuffListCombat[buff.group] = buff;
                    UpdateAttributeData(buff.attrId, buff.Val);
                }
            }
            else
            {

                // Other buff types replace the stored record without any attribute update.
                BuffListCombat[buff.group] = buff;
            }
        }
    }

    /// <summary>
    /// Converts cost entries into display items. Coins become CoinDataClass and most other types
    /// become ItemDataClass.
    /// </summary>
    public List<ItemClassBase> GetItemClassByCostStr(List<costClass> coststring)
    {
        List<ItemClassBase> cost = new List<ItemClassBase>();
        for (int i = 0; i < coststring.Count; i++)
        {
            ItemType stype = coststring[i].type;
            switch (stype)
            {
                case ItemType.Coin:
                    CoinDataClass coin = new CoinDataClass(coststring[i].id);
                    coin.Count = coststring[i].count;
                    cost.Add(coin);
                    break;
                // Equipment entries add nothing, so the returned list can be shorter than the
                // input.
                case ItemType.Equipment:
                    break;
                default:
                    ItemDataClass item = new ItemDataClass(coststring[i].id);
                    item.Count = coststring[i].count;
                    cost.Add(item);
                    break;
            }
        }
        return cost;
    }
    #region wish
    public Dictionary<int, WishDataClass> wishDataList = new Dictionary<int, WishDataClass>();
    #endregion
    /// <summary>
    /// Keys are parsed as ints. A non-numeric key other than the header throws.
    /// </summary>
    public void InitWishDataClass()
    {
        wishDataList.Clear();
        foreach (var item in GameData.lotteryInfoList)
        {
            if (item.Key != "id")
            {
                wishDataList.Add(int.Parse(item.Key), new WishDataClass(item.Key));
            }
        }
    }
    #region 代言人
    public SpokespersonClass spokesPersonData = new SpokespersonClass();
    public Dictionary<SpokesModule, SpokesDataClass> spokesList = new Dictionary<SpokesModule, SpokesDataClass>();
    private Dictionary<SpokesModule, int> spokesStateDic = new Dictionary<SpokesModule, int>();
    
	/// <summary>
	/// Keyed by each row's module. Two rows sharing a module make Add throw.
	/// </summary>
	private void InitSpokesDataList()
	{
		spokesList.Clear();
        foreach (var item in GameData.spokesModuleDataList)
        {
			if(item.Key == "id")
			{
				continue;
			}
			SpokesDataClass spokesData = new SpokesDataClass(item.Key);
			// The dictionary is cleared first, so a repeated call does not trip on duplicate
			// modules left from the last run.
			spokesList.Add(spokesData.module, spokesData);
        }
	}
	
    #endregion

    #region 角色信息
    public Dictionary<int, RoleData> roleDataDic = new Dictionary<int, RoleData>();
    //用于排序
    public List<RoleData> roleDataList = new List<RoleData>();

    /// <summary>
    /// Delegates raised by other code. Only OnRoleAbilityValueChange is raised here, by
    /// MaxAllAbility.
    /// </summary>
    public GameDataDelegateNoParm OnRoleLevelChange;
    public GameDataDelegateNoParm OnRoleBaseValueChange;
    public GameDataDelegateForAbility OnRoleAbilityValueChange;

    public BattleProvisionalDataClass battleProvisionalData = new BattleProvisionalDataClass();

    public void InitRoleDataList()
    {
        // New collections replace the old ones instead of being cleared. Anything still holding
        // the old dictionary or list keeps the old data.
        roleDataDic = new Dictionary<int, RoleData>();
        roleDataList = new List<RoleData>();

        foreach (var item in GameData.roleProffessionDataList)
        {
            if (item.Key != "id")
            { 
                RoleData data = new RoleData(item.Key);
                roleDataDic.Add(data.job_id, data);
                roleDataList.Add(data);
            }
        }

        // Sorts roles by ascending job_id. A duplicate job_id would already have thrown at
        // roleDataDic.Add.
        roleDataList.Sort(delegate(RoleData a, RoleData b)
        {
            return a.job_id-b.job_id;
        });
    }
    #endregion
    
    #region 战斗主结构体
    /// <summary>
    /// Stores the state, replacing any earlier one.
    /// </summary>
    public void SetSpokesState(SpokesModule module, int state = 0)
	{
		if(spokesStateDic.ContainsKey(module))
		{
			spokesStateDic[module] = state;
		}
		else
		{
			spokesStateDic.Add(module, state);
		}
	}
	
	/// <summary>
	/// Reading an unknown module stores -1 for it, so the dictionary grows on reads too.
	/// </summary>
	public int GetSpokesState(SpokesModule module)
	{
		if(spokesStateDic.ContainsKey(module))
		{
			return spokesStateDic[module];
		}
		else
		{
			spokesStateDic.Add(module, -1);
		}
		return -1;
	}
	
	/// <summary>
	/// Modules tied to a layer return -1 until upGoToLayer reports it open. Modules without a case
	/// go straight to their stored state.
	/// </summary>
	public int CheckSpokesByModule(SpokesModule type)
	{
		switch(type)
		{
		case SpokesModule.EquipmentAdv:
			// Returns -1 without reading state while the module's layer is not open yet
			// (upGoToLayer false).
			if(!CPermanentUI.getPerInstance.upGoToLayer(2))
				return -1;
			break;
		case SpokesModule.EquipmentStar:
			if(!CPermanentUI.getPerInstance.upGoToLayer(2))
				return -1;
			break;
		case SpokesModule.PetLottery:
			if(!CPermanentUI.getPerInstance.upGoToLayer(3))
				return -1;
			break;
		case SpokesModule.ResourceBattle:
			if(!CPermanentUI.getPerInstance.upGoToLayer(1))
				return -1;
			break;
		case SpokesModule.DragonTaskAward:
		case SpokesModule.DragonTaskRefresh:
			if(!CPermanentUI.getPerInstance.upGoToLayer(6))
				return -1;
			break;
		}
		int result = GetSpokesState(type);
		return result;
	}
    /// <summary>
    /// Level 15 is handled as the first elite stage check. Every other number is looked up as a
    /// stage ID.
    /// </summary>
    public int NewBieGuiDeEnableLevel(int levelNum)
    {
        if (levelNum == 15)
        {
            return IsHasJy();
        }
        else
        {
            return IsContainsLevel(levelNum);
        }
    }
    /// <summary>
    /// 是否完成过某关卡0未完成1已完成
    /// </summary>
    /// <param name="levelId"></param>
    /// <returns></returns>
    public int IsContainsLevel(int levelId)
    {
        // Result: 1 for a cleared record, 0 for a record with grade 0, -1 when no record has that
        // ID. The first matching record decides.
        for (var i = 0; i < GetIns.sInfoGameLevel_List.Count; i++)
        {
            StageInfo stageTemp = GetIns.sInfoGameLevel_List[i];
            if (stageTemp.copyid == levelId)
            {
                if (stageTemp.grade != 0)
                    return 1;
                else
                    return 0;
            }
        }
        return -1;
    }
    /// <summary>
    /// 是否完成第一个精英关卡 0未完成1已完成
    /// </summary>
    /// <returns></returns>
    public int IsHasJy()
    {
        // Same three-way result as IsContainsLevel, fixed to stage 201001.
        for (var i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            StageInfo stageTemp = GetIns.sInfoGameLevel_List[i];
            if (stageTemp.copyid == 201001)
            {
                if (stageTemp.grade != 0)
                    return 1;
                else
                    return 0;
            }
        }
        return -1;
    }
	/// <summary>
	/// Same three-way result, fixed to stage 301001.
	/// </summary>
	public int IsHasChallenge()
    {
        for (var i = 0; i < sInfoGameLevel_List.Count; i++)
        {
            StageInfo stageTemp = GetIns.sInfoGameLevel_List[i];
            if (stageTemp.copyid == 301001)
            {
                if (stageTemp.grade != 0)
                    return 1;
                else
                    return 0;
            }
        }
        
        return -1;
    }
    /// <summary>
    /// Returns -1 below the dragon_risk_level threshold. Otherwise it returns 1 when any mission's
    /// m_TaskStateus is nonzero, and 0 when none is.
    /// </summary>
    public int IsStartMissionEnable()
    {
        if (GetIns.useRoleData.iLevel >= int.Parse(GameData.baseConfig["dragon_risk_level"]))
        {
            bool IsTaskStart = false;

            foreach (DragonMissionInfoData itemMiss in GetIns.DragonMissionInfoList.Values)
            {
                if (itemMiss.m_TaskStateus != 0)
                {
                    IsTaskStart = true;
                    break;
                }
            }
            if (IsTaskStart)
            {
                return 1;
            }
            return 0;
        }
        else
        {
            return -1;
        }
    }
    /// <summary>
    /// Builds achievements and links each child to its parent through FatherId. A parent must come
    /// before its children in the table's enumeration order, or the dictionary lookup throws.
    /// </summary>
    public void InitAchievementDataClass()
    {
        achievementDic.Clear();
        achievementList.Clear();
        foreach (var item in GameData.achievementDataList)
        {
            if (item.Key != "id")
            {
                AchievementBaseClass  achievement = new AchievementBaseClass(item.Key);
                achievementDic.Add(achievement.Id, achievement);
                achievementList.Add(achievement);
                if(achievement.FatherId!=0)
                {
                    achievementDic[achievement.FatherId].Children.Add(achievement);
                }
            }
        }
    }

    #region City

    public List<CitySceneInfoDataClass> citySceneList = new List<CitySceneInfoDataClass>();
	/// <summary>
	/// Builds scenes from each row's value, not its key. Unlike the other loaders, no header key is
	/// skipped. A null table leaves an empty list.
	/// </summary>
	public void InitCitySceneInfo()
	{
		citySceneList.Clear();
        if (GameData.CitySceneInfoList != null)
        {
            foreach (KeyValuePair<string, string> item in GameData.CitySceneInfoList)
            {
                citySceneList.Add(new CitySceneInfoDataClass(item.Value));
            }
        }
        //按开始时间降序排序
        citySceneList.Sort(delegate(CitySceneInfoDataClass a, CitySceneInfoDataClass b)
        {
            // Comparing b to a gives newest start time first.
            return b.startTime.CompareTo(a.startTime);
        });
	}

	#endregion 

    #endregion

    #region Email
    public Dictionary<int, EmailClass> myemails = new Dictionary<int, EmailClass>();
    public int emailState;
    #endregion

    #region Corps

    //公会列表列表
    public Dictionary<string, CorpsListNetInfo> corpsDic = new Dictionary<string, CorpsListNetInfo>();
    public Dictionary<string, CorpsListNetInfo> corpsListNetInfo = new Dictionary<string, CorpsListNetInfo>();
    public List<string> corpsListIdList = new List<string>();
    public List<string> corpsIconList = new List<string>();

    public Dictionary<string, CorpsListNetInfo> findCorps = new Dictionary<string, CorpsListNetInfo>();
    public List<string> findCorpsIdList = new List<string>();
    public Dictionary<string, CorpsMyNetInfo> corpsMyNetInfo = new Dictionary<string, CorpsMyNetInfo>();

    public Dictionary<long, CorpsPeopleData> corpsPeopleInfo = new Dictionary<long, CorpsPeopleData>();
    public Dictionary<int, CorpsLogData> corpsLogInfo = new Dictionary<int, CorpsLogData>();

    public string corpsMyId;

    /// <summary>
    /// TryGetValue sets its out argument to null on a miss, so the object created above is
    /// discarded and the caller gets null.
    /// </summary>
    public CorpsListNetInfo GetCorpsInfo(string id)
    {
        CorpsListNetInfo Info = new CorpsListNetInfo();
        corpsDic.TryGetValue(id, out Info);
        return Info;
    }

    public CorpsListNetInfo GetFindCorps()
    {
        CorpsListNetInfo Info = new CorpsListNetInfo();
        // Reads only the first found ID. An empty findCorpsIdList throws
        // ArgumentOutOfRangeException.
        findCorps.TryGetValue(findCorpsIdList[0], out Info);
        return Info;
    }

    private void InitCorpsList()
    {
        corpsIconData();
    }
    /// <summary>
    /// Subscribes CorpsListData before sending the request, so the response handler is in place
    /// when data arrives. Each call adds another subscription.
    /// </summary>
    public void InitCorpsData()
    {
        RegisteCorpsListDelegate();

        GameLogic.Corps_My();
    }
    /// <summary>
    /// Rebuilds corpsDic from corpsListNetInfo by copying the listed fields into new objects. Later
    /// changes to the network dictionary do not show through until the next rebuild.
    /// </summary>
    private void CorpsListData()
    {
        corpsDic.Clear();

        foreach (string id in corpsListNetInfo.Keys)
        {
            string iIdS = id;
            CorpsListNetInfo list = new CorpsListNetInfo();
            list.corps_id = corpsListNetInfo[iIdS].corps_id;
            list.corps_name = corpsListNetInfo[iIdS].corps_name;
            list.corps_icon = corpsListNetInfo[iIdS].corps_icon;
            list.max_people = corpsListNetInfo[iIdS].max_people;
            list.now_people = corpsListNetInfo[iIdS].now_people;
            list.limit_level = corpsListNetInfo[iIdS].limit_level;
            list.caption = corpsListNetInfo[iIdS].caption;
            list.is_apply = corpsListNetInfo[iIdS].is_apply;
            
            corpsDic.Add(iIdS, list);
        }
    }
    /// <summary>
    /// Only clears the icon list. Nothing shown here fills it.
    /// </summary>
    private void corpsIconData()
    {
        corpsIconList.Clear();
    }
    private void RegisteCorpsListDelegate()
    {
        GameLogic.Delegate.Corps_Net_Prepared += CorpsListData;
    }
    #endregion
    #region Dragon
    /// <summary>
    /// Scratch dictionary shared by the dragon, VIP and recharge loaders. Each row gets a fresh
    /// one, mapping column title to field text.
    /// </summary>
    private Dictionary<string, string> dicTemp;
    public Dictionary<string, DragonDataClass> myDragons = new Dictionary<string, DragonDataClass>();
    public Dictionary<string, DragonNetInfo> dragonNetInfo = new Dictionary<string, DragonNetInfo>();
    public Dictionary<string, DragonInitTable> dicDragonsInit = new Dictionary<string, DragonInitTable>();
    public Dictionary<string, DragonLevelTable> dicDragonsLevel = new Dictionary<string, DragonLevelTable>();
    public Dictionary<string, DragonFeelTable> dicDragonsFeel = new Dictionary<string, DragonFeelTable>();
    public Dictionary<string, DragonStarTable> dicDragonsStar = new Dictionary<string, DragonStarTable>();
    public Dictionary<string, DragonQualityTable> dicDragonsQuality = new Dictionary<string, DragonQualityTable>();
    public Dictionary<int, DragonFeelLvData> dicFeelLevel = new Dictionary<int, DragonFeelLvData>();
    
    public List<string> myDragonList = new List<string>();
    public List<string> mapDragon_UI_List = new List<string>();
    public List<string> myDragonActivateList = new List<string>();
    public string currentDragon;
    /// <summary>
    /// "0" means no dragon equipped. DragonAbiltyData pushes equipped-dragon stats into allData
    /// only when this differs from "0".
    /// </summary>
    public string equipedDragonId = "0";
    public string secondDragonId = "0";
    public AttValData maxTypeVal;
    /// <summary>
    /// Combined dragon power from DragonAbiltyData. MaxAllAbility adds it to pet and equipment
    /// power.
    /// </summary>
    public int maxAbility = 0;
    public bool isDragonRedPoint = false;
    public string dragonChangeId = "0";

    /// <summary>
    /// Returns null when equipedDragonId is "0" or is not in myDragons.
    /// </summary>
    public DragonDataClass GetEquipedDragon()
    {
        return GetCurrentDragon(equipedDragonId);
    }
    public DragonDataClass GetCurrentDragon(string dragonId)
    {
        if (myDragons.ContainsKey(dragonId))
        {
            return myDragons[dragonId];
        }
        return null;
    }
    public List<string> GetDragonGunList(string dragonId, int starLv)
    {
        // The star-table key is the dragon ID followed by the star level, so an ID of "1001" at
        // star 3 reads "10013". A missing key throws.
        List<string> stemp = GameLogic.GetList(dicDragonsStar[dragonId + starLv].gun_id);
        return stemp;
    }
    /// <summary>
    /// DragonInitData has to come first because InitDragonMaxAtt reads myDragonList. The handlers
    /// are registered last, after the tables they read are built.
    /// </summary>
    private void InitDragonList()
    {
        DragonInitData();
        DragonLevelData();
        DragonFeelData();
        DragonStarData();
        DragonQualityData();
        InitDragonMaxAtt();
        RegisteDelegate();
    }
    /// <summary>
    /// Builds every dragon at level 1, star 1, quality 1 and keeps the largest value of each stat.
    /// These maxima serve as reference ceilings, not as any owned dragon's values.
    /// </summary>
    private void InitDragonMaxAtt()
    {
        maxTypeVal = new AttValData();
        for (int i = 0; i < myDragonList.Count; i++)
        {
            DragonDataClass dataTemp = new DragonDataClass(myDragonList[i], 1, 1, 1, false, false,
                false, (List<SoulSkillInfo>)null);
            if (dataTemp.maxHp >= maxTypeVal.max_Hp)
                maxTypeVal.max_Hp = dataTemp.maxHp;
            if (dataTemp.maxAtk >= maxTypeVal.max_ATK)
                maxTypeVal.max_ATK = dataTemp.maxAtk;
            if (dataTemp.maxDefense >= maxTypeVal.max_Defense)
                maxTypeVal.max_Defense = dataTemp.maxDefense;
            if (dataTemp.maxElement >= maxTypeVal.max_Element)
                maxTypeVal.max_Element = dataTemp.maxElement;
        }
    }

    /// <summary>
    /// Only sends the request. DragonALLData runs later through the Dragon_Init_Prepared event
    /// registered in InitDragonList.
    /// </summary>
    public void InitDragonData()
    {
        GameLogic.Dragon_Init();
    }
    private void RegisteDelegate()
    {
        GameLogic.Delegate.Dragon_Net_Prepared += DragonOneData;
        GameLogic.Delegate.Dragon_Init_Prepared += DragonALLData;
    }
    /// <summary>
    /// Rebuilds every dragon from dicDragonsInit, merged with dragonNetInfo. Dragons without server
    /// info use defaults and their unlock star. The ability list is then recomputed from activated
    /// dragons only.
    /// </summary>
    private void DragonALLData()
    {
        abiltyList.Clear();
        mapDragon_UI_List.Clear();
        myDragonActivateList.Clear();
        // The equipped ID is reset so that only a dragon the server marks as equipped sets it
        // again. secondDragonId is not reset here.
        equipedDragonId = "0";

        foreach (string iId in dicDragonsInit.Keys) 
        {
            string dragonId = iId;
            // temp defalut info
            bool isActivate = false;
            bool isEquiped = false;
            bool isSecond = false;
            int nQualityLv = 1;   //defalut  1 1星
            int nowQualityLv = 0; //defalut  0 阶
            int nowLevel = 1;     //defalut  1
            List<SoulSkillInfo> skillLv = null; //defalut    1
            int nowFeel = 1;//龙骑士心情id
            int fondleTimes = 0;//抚摸次数
            int exp = 0;//经验
            int fondleTime = 0;//距离上次抚摸的时间
            bool isRed = false;
            //default
            // real info
            if (dragonNetInfo.ContainsKey(dragonId))
            {
                isActivate = dragonNetInfo[dragonId].isActivate;
                isEquiped = dragonNetInfo[dragonId].isEquiped;
                isSecond = dragonNetInfo[dragonId].isSecond;
                if (isEquiped)
                {
                    equipedDragonId = dragonId;
                }
                if (isSecond)
                {
                    secondDragonId = dragonId;
                }
                nowQualityLv = dragonNetInfo[dragonId].nowQualityLv;
                nowLevel = dragonNetInfo[dragonId].nowLevel;
                skillLv = dragonNetInfo[dragonId].skillInfo;
                if (isActivate)
                {
                    nQualityLv = dragonNetInfo[dragonId].nowStarLv;
                    mapDragon_UI_List.Add(dragonId);
                    myDragonActivateList.Add(dragonId);
                }
                else
                {
                    // Inactive dragons show the star level they unlock at, not a star level from
                    // the server.
                    nQualityLv = dicDragonsInit[dragonId].unlock_dragon_star;
                }

                nowFeel = dragonNetInfo[dragonId].nowFeel;
                fondleTimes = dragonNetInfo[dragonId].fondle_times;
                exp = dragonNetInfo[dragonId].exp;
                fondleTime = dragonNetInfo[dragonId].fondle_time;
                isRed = dragonNetInfo[dragonId].adventure_status;
            }
            else
            {
                nQualityLv = dicDragonsInit[dragonId].unlock_dragon_star;
            }
            DragonDataClass dataTemp = new DragonDataClass(dragonId, nowLevel, nQualityLv, nowQualityLv, isActivate, isEquiped, isSecond, skillLv, nowFeel, fondleTimes, exp, fondleTime, isRed);
            // Only activated dragons count toward maxAbility.
            if (isActivate)
            {
                abiltyList.Add(dataTemp.ability_int);
            }

            if (myDragons.ContainsKey(dragonId))
            {
                myDragons[dragonId] = dataTemp;
            }
            else
            {
                myDragons.Add(dragonId, dataTemp);
            }
        }
        DragonAbiltyData();
    }

    /// <summary>
    /// Handles one pending change named by dragonChangeId. The ID is reset to "0" before
    /// processing, so the same change is not applied twice.
    /// </summary>
    private void DragonOneData()
    {
        if (dragonChangeId == "0")
        {
            return;
        }
        string dragonId = dragonChangeId;
        dragonChangeId = "0";
        // temp defalut info
        bool isReplaceAbility = false;
        //---------------------------
        if (myDragons.ContainsKey(dragonId) && !myDragons[dragonId].isActivate)
        {
            isReplaceAbility = true;
        }

        // The dragon must already be in myDragons and dragonNetInfo, because both are indexed
        // directly from here on.
        int oldAbility = myDragons[dragonId].ability_int;
        //---------------------------
        int nQualityLv = 1;   //defalut  1 1龙阶数
        bool isActivate = dragonNetInfo[dragonId].isActivate;
        bool isEquiped = dragonNetInfo[dragonId].isEquiped;
        bool isSecond = dragonNetInfo[dragonId].isSecond;
        bool isRed = false;
        if (isEquiped)
        {
            equipedDragonId = dragonId;
        }
        int nowQualityLv = dragonNetInfo[dragonId].nowQualityLv;
        int nowLevel = dragonNetInfo[dragonId].nowLevel;
        List<SoulSkillInfo> skillLv = dragonNetInfo[dragonId].skillInfo;
        //---------------------
        if (isActivate)
        {
            nQualityLv = dragonNetInfo[dragonId].nowStarLv;
            if (!mapDragon_UI_List.Contains(dragonId))
            {
                mapDragon_UI_List.Add(dragonId);
            }
            if (!myDragonActivateList.Contains(dragonId))
            {
                myDragonActivateList.Add(dragonId);
            }
        }
        else
        {
            nQualityLv = dicDragonsInit[dragonId].unlock_dragon_star;
            if (mapDragon_UI_List.Contains(dragonId))
            {
                mapDragon_UI_List.Remove(dragonId);
            }
            if (myDragonActivateList.Contains(dragonId))
            {
                myDragonActivateList.Remove(dragonId);
            }
        }
        int nowFeel = dragonNetInfo[dragonId].nowFeel;
        int fondleTimes = dragonNetInfo[dragonId].fondle_times;
        int exp = dragonNetInfo[dragonId].exp;
        int fondleTime = dragonNetInfo[dragonId].fondle_time;
        isRed = dragonNetInfo[dragonId].adventure_status;
        DragonDataClass dataTemp = new DragonDataClass(dragonId, nowLevel, nQualityLv, nowQualityLv, isActivate, isEquiped, isSecond, skillLv, nowFeel, fondleTimes, exp, fondleTime, isRed);
        // Newly activated dragons add their ability. Dragons already active swap their old value
        // for the new one, but only when the old value is still in the list. When the dragon is
        // not active, abiltyList is left as it is.
        if (isActivate)
        {
            if (isReplaceAbility)
            {
                abiltyList.Add(dataTemp.ability_int);
            }
            else
            {
                // List.Remove takes out the first equal value. That may be another dragon's entry,
                // but the resulting list of values is the same either way.
                if (abiltyList.Count > 0 && abiltyList.Contains(oldAbility))
                {
                    abiltyList.Remove(oldAbility);
                    abiltyList.Add(dataTemp.ability_int);
                }
            }
        }
        if (myDragons.ContainsKey(dragonId))
        {
            myDragons[dragonId] = dataTemp;
        }
        else
        {
            myDragons.Add(dragonId, dataTemp);
        }
        DragonAbiltyData();
    }

    public List<int> abiltyList = new List<int>();
    /// <summary>
    /// Sorts ascending and combines the two highest abilities. Example: [500, 800, 1200] with
    /// extra_dragon_ratio "0.5" gives 1200 + (int)(800 * 0.5) = 1600. An empty list leaves
    /// maxAbility unchanged.
    /// </summary>
    public void DragonAbiltyData()
    {
        if (abiltyList.Count > 0)
        {
            abiltyList.Sort();
            if (abiltyList.Count == 1)
            {
                maxAbility = abiltyList[0];
            }
            else if (abiltyList.Count > 1)
            {
                int firstAbility = abiltyList[abiltyList.Count - 1];
                int secondAbility = (int)(abiltyList[abiltyList.Count - 2]
                    * float.Parse(BaseConfig.GetIns.extra_dragon_ratio));

                maxAbility = firstAbility + secondAbility;
            }
        }
        // Pushes the equipped dragon's stats into allData. Each of the four UpdateAttributeData
        // calls recomputes the combined totals.
        if (equipedDragonId != "0")
        {
            InitAtt();
        }
    }
    /// <summary>
    /// Writes the equipped dragon's hp, attack, defense and element as Dragon-system values, using
    /// the data-type-0 IDs that InitBaseVal builds.
    /// </summary>
    private void InitAtt()
    {
        GetIns.InitBaseVal(ESystemType.Dragon, EAttributeType.Hp, GetEquipedDragon().hp);
        GetIns.InitBaseVal(ESystemType.Dragon, EAttributeType.Attack, GetEquipedDragon().atk);
        GetIns.InitBaseVal(ESystemType.Dragon, EAttributeType.Defense, GetEquipedDragon().defense);
        GetIns.InitBaseVal(ESystemType.Dragon, EAttributeType.ElementAtk, GetEquipedDragon().element);
    }

    private void SetEquipedDragonAtt(string dragonId)
    {
        
    }
    /// <summary>
    /// Splits each row by commas and pairs the fields with the column titles. A row with fewer
    /// fields than titles throws IndexOutOfRangeException.
    /// </summary>
    private void DragonInitData()
    {
        dicDragonsInit = new Dictionary<string, DragonInitTable>();
        string dragonId;
        foreach (var item in GameData.dragonInitDataList.Keys)
        {
            dragonId = item;
            if (dragonId != "id")
            {
                DragonInitTable dataTemp = new DragonInitTable();
                dicTemp = new Dictionary<string, string>();
                string[] temp = GameData.dragonInitDataList[dragonId].Split(',');
                for (int j = 0; j < GameData.dragonInitDataListTitel.Count; j++)
                {
                    dicTemp.Add(GameData.dragonInitDataListTitel[j], temp[j]);
                }
                dataTemp.id = dragonId;
                dataTemp.sp = Convert.ToInt32(dicTemp["sp"]);
                dataTemp.sp_speed = Convert.ToInt32(dicTemp["sp_speed"]);
                dataTemp.move_speed = Convert.ToInt32(dicTemp["move_speed"]);
                dataTemp.unlock_props_id = dicTemp["unlock_props_id"];
                dataTemp.unlock_dragon_star = Convert.ToInt32(dicTemp["unlock_dragon_star"]);
                dataTemp.dragon_element = Convert.ToInt32(dicTemp["dragon_element"]);
                dataTemp.attack = Convert.ToInt32(dicTemp["attack"]);
                dataTemp.defense = Convert.ToInt32(dicTemp["defense"]);
                dataTemp.hp = Convert.ToInt32(dicTemp["hp"]);
                dataTemp.element = Convert.ToInt32(dicTemp["element"]);
                dicDragonsInit.Add(dragonId, dataTemp);
                // myDragonList is appended without being cleared, while dicDragonsInit above is
                // recreated.
                myDragonList.Add(dragonId);
            }
        }
        // The first table dragon becomes the current one. An empty table throws here.
        currentDragon = myDragonList[0];
    }
    private void DragonLevelData()
    {
        dicDragonsLevel = new Dictionary<string, DragonLevelTable>();
        string dragonId;
        foreach (string iId in GameData.dragonLevelDataList.Keys)
        {
            dragonId = iId;
            if (dragonId != "id")
            {
                DragonLevelTable dataTemp = new DragonLevelTable();
                dicTemp = new Dictionary<string, string>();
                string[] temp = GameData.dragonLevelDataList[dragonId].Split(',');
                for (int j = 0; j < GameData.dragonLevelDataListTitel.Count; j++)
                {
                    dicTemp.Add(GameData.dragonLevelDataListTitel[j], temp[j]);
                }
                dataTemp.id = dragonId;
                dataTemp.cost = dicTemp["cost"];
                dicDragonsLevel.Add(dragonId, dataTemp);
            }
        }
    }
    private void DragonFeelData()
    {
        dicDragonsFeel = new Dictionary<string, DragonFeelTable>();
        dicFeelLevel = new Dictionary<int, DragonFeelLvData>();
        // dicFeelLevel records a feel row only when its level is higher than any seen before, in
        // enumeration order. Levels read as 1, 2, 2, 3 record the first rows for 1, 2 and 3. If
        // level 3 comes before level 1, only 3 is recorded.
        int maxFeelLv = 0;
        string feelId;
        foreach (var item in GameData.dragonFeelDataList.Keys)
        {
            feelId = item;
            if (feelId != "id")
            {
                DragonFeelTable dataTemp = new DragonFeelTable();
                dicTemp = new Dictionary<string, string>();
                string[] temp = GameData.dragonFeelDataList[feelId].Split(',');
                for (int j = 0; j < GameData.dragonFeelDataListTitel.Count; j++)
                {
                    dicTemp.Add(GameData.dragonFeelDataListTitel[j], temp[j]);
                }
                dataTemp.id = feelId;
                dataTemp.heart = float.Parse(dicTemp["heart"]);
                dataTemp.level = Convert.ToInt32(dicTemp["level"]);
                dataTemp.icon = dicTemp["icon"];
                dataTemp.name = GameLogic.GetFeelTxt(dataTemp.level)+dicTemp["name"];
                dataTemp.effect = dicTemp["effect"];
                dataTemp.caress_times = Convert.ToInt32(dicTemp["caress_times"]);
                dataTemp.caress_exp = dicTemp["caress_exp"];
                dataTemp.drop_id = Convert.ToInt32(dicTemp["drop_id"]);
                dicDragonsFeel.Add(feelId, dataTemp);
                if (dataTemp.level > maxFeelLv)
                {
                    maxFeelLv = dataTemp.level;
                    DragonFeelLvData temp1 = new DragonFeelLvData();
                    temp1.feelLv = dataTemp.level;
                    temp1.feelId = dataTemp.id;
                    dicFeelLevel.Add(dataTemp.level, temp1);
                }
            }
        }
    }
    /// <summary>
    /// Parses the star table into typed fields. The gun_id and hurt_fix strings are kept as raw
    /// text for later parsing.
    /// </summary>
    private void DragonStarData()
    {
        dicDragonsStar = new Dictionary<string, DragonStarTable>();
        string dragonId;
        foreach (var item in GameData.dragonStarDataList.Keys)
        {
            dragonId = item;
            if (dragonId != "id")
            {
                DragonStarTable dataTemp = new DragonStarTable();
                dicTemp = new Dictionary<string, string>();
                string[] temp = GameData.dragonStarDataList[dragonId].Split(',');
                for (int j = 0; j < GameData.dragonStarDataListTitel.Count; j++)
                {
                    dicTemp.Add(GameData.dragonStarDataListTitel[j], temp[j]);
                }
                dataTemp.id = dragonId;
                dataTemp.cost_food = dicTemp["cost_food"];
                dataTemp.cost = dicTemp["cost"];
                
                dataTemp.head_id = dicTemp["head_id"];
                dataTemp.view_id = dicTemp["view_id"];
                dataTemp.model = dicTemp["model"];
                dataTemp.skill = dicTemp["skill"];
                dataTemp.nature_up = dicTemp["nature_up"];

                dataTemp.hp_up = float.Parse(dicTemp["hp_up"]);
                dataTemp.attack_up = float.Parse(dicTemp["attack_up"]);
                dataTemp.defense_up = float.Parse(dicTemp["defense_up"]);
                dataTemp.element_up = float.Parse(dicTemp["element_up"]);

                dataTemp.gun_id = dicTemp["gun_id"];
                dataTemp.hurt_fix = dicTemp["hurt_fix"];
                dicDragonsStar.Add(dragonId, dataTemp);
            }
        }
    }
    /// <summary>
    /// Parses the quality table into typed fields, keyed by the row ID.
    /// </summary>
    private void DragonQualityData()
    {
        dicDragonsQuality = new Dictionary<string, DragonQualityTable>();
        string dragonId;
        foreach (string iId in GameData.dragonQualityDataList.Keys)
        {
            dragonId = iId;
            if (dragonId != "id")
            {
                DragonQualityTable dataTemp = new DragonQualityTable();
                dicTemp = new Dictionary<string, string>();
                string[] temp = GameData.dragonQualityDataList[dragonId].Split(',');
                for (int j = 0; j < GameData.dragonQualityDataListTitel.Count; j++)
                {
                    dicTemp.Add(GameData.dragonQualityDataListTitel[j], temp[j]);
                }
                dataTemp.id = dragonId;
                dataTemp.name_id = dicTemp["name_id"];
                dataTemp.info_id = dicTemp["info_id"];

                dataTemp.dragon_level = Convert.ToInt32(dicTemp["dragon_level"]);
                dataTemp.up_quality_task = dicTemp["up_quality_task"];
                dataTemp.cost = dicTemp["cost"];
                dataTemp.dragon_lv = Convert.ToInt32(dicTemp["dragon_lv"]);
                dataTemp.nature_up = dicTemp["nature_up"];

                dicDragonsQuality.Add(dragonId, dataTemp);
            }
        }
    }
    #endregion

    public Bagpack Bag
    {
        get
        {
            return _bag;
        }
    }
    private Bagpack _bag = new Bagpack();
    #region Expedition

    public Dictionary<int, ExpeditionStationTable> dicExpeditionStation = new Dictionary<int, ExpeditionStationTable>();
    public ExpeditionNetInfo expeditionNetInfo = new ExpeditionNetInfo();

    /// <summary>
    /// 远征当前关卡的下标，-1 没开启
    /// </summary>
    public int openLevelNum
    {
        // Index of the expedition's current stage within allGameLevel_Dic[7], which holds stage
        // type 8. It returns -1 when stage_id is -1 and 0 when the stage is not found, the same as
        // the first index.
        get
        {
            List<GameLevel> lc = GetIns.allGameLevel_Dic[7];
            int num = GetIns.expeditionNetInfo.stage_id;
            if (num == -1)
            {
                return -1;
            }
            for (int i = 0; i < lc.Count; i++)
            {
                if (num == Convert.ToInt32(lc[i].id))
                {
                    return i;
                }
            }
            return 0;
        }
    }
    private void InitExpeditionList()
    {
        ExpeditionStationData();
    }
    /// <summary>
    /// Parses the station table. The ID taken from the key is replaced by the row's own "id" column
    /// before storing.
    /// </summary>
    private void ExpeditionStationData()
    {
        dicExpeditionStation.Clear();
        Dictionary<string, string> dicTemp;
        foreach (var item in GameData.expeditionStationDataList.Keys)
        {
            string stationId = item;
            if (stationId != "id")
            {
                ExpeditionStationTable dataTemp = new ExpeditionStationTable();
                dataTemp.id = Convert.ToInt32(stationId);
                dicTemp = new Dictionary<string, string>();
                string[] temp = GameData.expeditionStationDataList[stationId].Split(',');
                for (int j = 0; j < GameData.expeditionStationDataListTitel.Count; j++)
                {
                    dicTemp.Add(GameData.expeditionStationDataListTitel[j], temp[j]);
                }
                dataTemp.id = Convert.ToInt32(dicTemp["id"]);
                dataTemp.buff_id = Convert.ToInt32(dicTemp["buff_id"]);
                dataTemp.target_type = dicTemp["target_type"];
                dataTemp.name_id = Convert.ToInt32(dicTemp["name_id"]);
                dicExpeditionStation.Add(dataTemp.id, dataTemp);
            }
        }
    }

    #endregion

    #region Mail

    public Dictionary<string, MailDataClass> systemMailDic = new Dictionary<string, MailDataClass>();
    public Dictionary<string, MailDataClass> friendMailDic = new Dictionary<string, MailDataClass>();
    public List<string> sysMailIdList = new List<string>();
    public List<string> friMailIdList = new List<string>();
    public MailDataClass selectmaileData;
    public int physical_times = 0;
    public int mailReceiveKind = 0;//收取邮件类型

    public void ClearMailSet()
    {
        systemMailDic.Clear();
        friendMailDic.Clear();
        sysMailIdList.Clear();
        friMailIdList.Clear();
    }

    /// <summary>
    /// Returns null for an unknown uuid, since TryGetValue resets its out argument on a miss.
    /// </summary>
    public MailDataClass GetSystemMail(string uuid)
    {
        MailDataClass temp = new MailDataClass();
        systemMailDic.TryGetValue(uuid,out temp);
        return temp;
    }

    public MailDataClass GetFriendMail(string uuid)
    {
        MailDataClass temp = new MailDataClass();
        friendMailDic.TryGetValue(uuid, out temp);
        return temp;
    }

    public void InitMailData()
    {
        GameLogic.Mail_Init();
    }
    private void MailALLData()
    {

    }
    private void RegisteMailDelegate()
    {
        GameLogic.Delegate.Mail_Net_Prepared += MailALLData;
    }
    #endregion

    #region 异兽抽奖
    public Dictionary<long, DataObjectCalss_Pet> myPetsDic = new Dictionary<long, DataObjectCalss_Pet>();

    /// <summary>
    /// temp（临时处理 不保证次序） 服务器转发数据临时存储至此数组
    /// </summary>
    public List<DataObjectCalss_Pet> myPetsList = new List<DataObjectCalss_Pet>();
	public Dictionary<int, DataObjectCalss_Pet> activePet = new Dictionary<int, DataObjectCalss_Pet>();
    public List<DataObjectCalss_Pet> MaterailPetList = new List<DataObjectCalss_Pet>();

    /// <summary>
    /// Result: -1 while layer 3 is locked, 1 when the player has any pet, 0 otherwise.
    /// </summary>
    public static int JugePetNewbieGuide()
    {
        if (!CPermanentUI.getPerInstance.upGoToLayer(3))
        {
            return -1;
        }
        if (GetIns.myPetsList.Count > 0)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }


    public static int JugePetComposeNewbieGuide()
    {
        // Reads GameData.me's pet list, not this object's. It returns -1 when fewer than three
        // pets have equipPos 0, otherwise 0.
        List<DataObjectCalss_Pet> teamPetList = GameData.me.myPetsList.FindAll(p => p.equipPos == 0);
        if (teamPetList.Count < 3)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    public int CurrentChoosePetPos;
    public int composeResult;

    public List<List<CReward_Data>> composeAwards = new List<List<CReward_Data>>();
    #endregion

    #region pvp

    /// <summary>
    /// 段位数据列表
    /// </summary>
    public Dictionary<int, PvpScoreTable> dicPvpScore = new Dictionary<int, PvpScoreTable>();

    /// <summary>
    /// The rank table is only cleared here. Nothing shown fills dicPvpScore.
    /// </summary>
    private void InitPvpScoreList()
    {
        PvpScoreData();
    }
    private void PvpScoreData()
    {
        dicPvpScore.Clear();
    }

#endregion
    /// <summary>
    /// -1 marks a role ID that the server has not supplied yet.
    /// </summary>
    public long id = -1;// 玩家的角色服务器ID
    public long iUIID = 0;//玩家游戏ID
    //玩家得拍照系统得一些数据

    public bool bSeAddOn = false;
    public string playerName;
    public string ip = string.Empty;
    public int isBuyOneYuan;
    public int is_show_ranking=0;
    public UnityEngine.Texture2D mugshotPic;
    
    #region 商城系统初始化
    public void MathRoleAttribute(int symbol)
    {
    }
    public void InitMallsData()
    {
        GameLogic.MallsLimit_Init();
        GameLogic.MallsMagic_Init();
    }
    public Dictionary<int, LimitNetInfo> limitNet = new Dictionary<int, LimitNetInfo>();
    public Dictionary<int, MagicNetInfo> magicNet = new Dictionary<int, MagicNetInfo>();
    private Dictionary<int, MallsGoodsTable> mallsGoods = new Dictionary<int, MallsGoodsTable>();
    public List<int> myLimitUnidList = new List<int>();
    public List<int> myMagicUnidList = new List<int>();//魔晶石商城独占列表
    public List<int> myExpeditionList = new List<int>();
    public List<int> myPvpGoodsList = new List<int>();//竟技场商城（独占 临时）

    private void InitMallsList()
    {
        MallsGoodsData();
    }

    /// <summary>
    /// Returns null for an ID not in limitNet, as with the other TryGetValue getters in this class.
    /// </summary>
    public LimitNetInfo LimitNetGoods(int id)
    {
        LimitNetInfo temp = new LimitNetInfo();
        limitNet.TryGetValue(id, out temp);
        return temp;
    }

    public MagicNetInfo MagicNetGoods(int id)
    {
        MagicNetInfo temp = new MagicNetInfo();
        magicNet.TryGetValue(id, out temp);
        return temp;
    }

    public MallsGoodsTable MallsGoods (int unid)
    {
        MallsGoodsTable temp = new MallsGoodsTable();
        mallsGoods.TryGetValue(unid, out temp);
        return temp;
    }

    /// <summary>
    /// Parses goods rows into MallsGoodsTable, keyed by the row key parsed as an int.
    /// </summary>
    private void MallsGoodsData()
    {
        mallsGoods.Clear();
        Dictionary<string, string> dicTemp;
        foreach (var item in GameData.mallsGoodsDataList.Keys)
        {
            string unId = item;
            if (unId != "id")
            {
                MallsGoodsTable dataTemp = new MallsGoodsTable();
                dataTemp.id = Convert.ToInt32(unId);
                dicTemp = new Dictionary<string, string>();
                string[] temp = GameData.mallsGoodsDataList[unId].Split(',');
                for (int j = 0; j < GameData.mallsGoodsDataListTitel.Count; j++)
                {
                    dicTemp.Add(GameData.mallsGoodsDataListTitel[j], temp[j]);
                }
                dataTemp.itemId = Convert.ToInt32(dicTemp["item_id"]);
                dataTemp.itemType = dicTemp["item_type"];
                dataTemp.itemNum = Convert.ToInt32(dicTemp["item_num"]);
                dataTemp.price = dicTemp["price"];
                dataTemp.icon = dicTemp["icon"];
                mallsGoods.Add(dataTemp.id, dataTemp);
            }
        }
    }
    #endregion

    #region 商店
    public int NowShopListCount
    {
        get
        {
            return nowShopListCount;
        }
        set
        {
            nowShopListCount = value;
        }
    }
    public Dictionary<int, RandGoodsNetInfo> shopResidentNetInfo = new Dictionary<int, RandGoodsNetInfo>();
    private Dictionary<int, ShopInfoListTable> dicResidentGoods = new Dictionary<int, ShopInfoListTable>();
    public List<int> myGoodsUnidList = new List<int>();
    private int nowShopListCount = 0;
    /// <summary>
    /// Returns null for a unid not in shopResidentNetInfo.
    /// </summary>
    public RandGoodsNetInfo RandGetNetGoods(int unid)
    {
        RandGoodsNetInfo temp = new RandGoodsNetInfo();
        shopResidentNetInfo.TryGetValue(unid, out temp);
        return temp;
    }
    public ShopInfoListTable RandGetGoods(int id)
    {
        ShopInfoListTable temp = new ShopInfoListTable();
        dicResidentGoods.TryGetValue(id, out temp);
        return temp;
    }
    private int mPayFreshResident = 0;
    public int PayFreshResident
    {
        get { return mPayFreshResident; }
        set { mPayFreshResident = value; }
    }
    private void InitShopResidentList()
    {
        ShopResidentData();
    }
    public void InitShopResidentData()
    {
        GameLogic.ShopResident_Init();
    }
    private void ShopResidentData()
    {
        dicResidentGoods.Clear();
        Dictionary<string, string> temp;
        foreach (var id in GameData.shopResidentDataList.Keys)
        {
            string pid = id;
            if (pid != "id")
            {
                ShopInfoListTable dataTemp = new ShopInfoListTable();
                dataTemp.id = Convert.ToInt32(pid);
                temp = new Dictionary<string, string>();
                string[] str = GameData.shopResidentDataList[pid].Split(',');
                for (int j = 0; j < GameData.shopResidentDataListTitel.Count; j++)
                {
                    temp.Add(GameData.shopResidentDataListTitel[j], str[j]);
                }
                dataTemp.itemId = Convert.ToInt32(temp["item_id"]);
                dataTemp.itemType = temp["item_type"];
                dataTemp.itemNum = Convert.ToInt32(temp["item_num"]);
                dataTemp.price = temp["price"];
                dicResidentGoods.Add(dataTemp.id, dataTemp);
            }
        }
    }
    //auto fresh 次数
    private int mFreeFresh = 0;
    //pay fresh 次数
    private int mPayFresh = 0;
    public int FreeFresh
    {
        get { return mFreeFresh; }
        set { mFreeFresh = value; }
    }
    public int PayFresh
    {
        get { return mPayFresh; }
        set { mPayFresh = value; }
    }

    private int mFreeFresh_H = 0;
    private int mPayFresh_H = 0;
    public int FreeFresh_H
    {
        get { return mFreeFresh_H; }
        set { mFreeFresh_H = value; }
    }
    public int PayFresh_H
    {
        get { return mPayFresh_H; }
        set { mPayFresh_H = value; }
    }
    public Dictionary<int, ShopDataClass> myGoods = new Dictionary<int, ShopDataClass>();
    public Dictionary<int, ShopDataClass> myGoods_H = new Dictionary<int, ShopDataClass>();
    public Dictionary<int, ShopListNetInfo> shopNetInfo = new Dictionary<int, ShopListNetInfo>();
    public Dictionary<int, ShopListNetInfo> shopNetHighInfo = new Dictionary<int, ShopListNetInfo>();
    private Dictionary<int, SmeltGoodsTable> dicSmeltGoods = new Dictionary<int, SmeltGoodsTable>();
    public List<int> myGoodsIdList = new List<int>();
    public List<int> myGoodsHideIdList = new List<int>();
    public ShopDataClass GetGoods(int id)
    {
        ShopDataClass temp = new ShopDataClass();
        myGoods.TryGetValue(id, out temp);
        return temp;
    }
    public ShopDataClass GetGoods_H(int id)
    {
        ShopDataClass temp = new ShopDataClass();
        myGoods_H.TryGetValue(id, out temp);
        return temp;
    }
    public void InitShopData()
    {
        GameLogic.Shop_Init();

    }
    private Dictionary<int, BuyHpCost> buyHpCostDic = new Dictionary<int, BuyHpCost>();
    //每日购买体力次数
    private int buyHpCount = 0;
    public int BuyHpCount
    {
        get { return buyHpCount; }
        set { buyHpCount = value; }
    }
    //每天恢复系数
    private int dayPoint = 0;
    public int DayPoint
    {
        get { return dayPoint; }
        set { dayPoint = value; }
    }

    private int hourPoint = 0;
    public int HourPoint
    {
        get { return hourPoint; }
        set { hourPoint = value; }
    }

    public int iShopMoney = 0;
    public int iShopMoneyMax = 0;
    /// <summary>
    /// Fills the HP cost table, then counts the ten-draw cost tiers. iShopMoney is reset to that
    /// count each time.
    /// </summary>
    private void InitHpCost()
    {
        HpCostList(BaseConfig.GetIns.buy_vitality_price);
        Dictionary<int, List<costClass>> s = GameLogic.GetLvCostList(BaseConfig.GetIns.ten_luck_draw_cost);
        iShopMoneyMax = s.Count;
        iShopMoney = iShopMoneyMax;
    }
    /// <summary>
    /// count is the number of purchases already made, so the next price is entry count + 1. With
    /// "1|10;2|20;3|50", count 0 gives 10, count 2 gives 50, and count 3 gives 0.
    /// </summary>
    public int GetHpCost(int count)
    {
        if (buyHpCostDic.ContainsKey(count + 1))
        {
            return buyHpCostDic[count + 1].pay;
        }
        return 0;
    }
    private void HpCostList(string str)
    {
        buyHpCostDic.Clear();
        // RemoveEmptyEntries drops empty segments such as one left by a trailing ';'. A repeated
        // purchase count still makes Add throw.
        string[] tempList = str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

        foreach (var item in tempList)
        {
            string[] tempDate = item.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            BuyHpCost dataTemp = new BuyHpCost();
            dataTemp.count = Convert.ToInt32(tempDate[0]);
            dataTemp.pay = Convert.ToInt32(tempDate[1]);
            buyHpCostDic.Add(dataTemp.count, dataTemp);
        }
    }
    /// <summary>
    /// VIP
    /// </summary>
    public Dictionary<int, VipInfoTable> vipDic = new Dictionary<int, VipInfoTable>();
    public Dictionary<int, RechargeInfoTable> rechargeDic = new Dictionary<int, RechargeInfoTable>();
    public Dictionary<int, RechargeNetInfo> rechargeNet = new Dictionary<int, RechargeNetInfo>();
    public Dictionary<int, AwardStatusNetInfo> awardStatusNet = new Dictionary<int, AwardStatusNetInfo>();
    private int vipLevel = 0;
    /// <summary>
    /// 角色VIP等级
    /// </summary>
    public int VipLevel
    {
        get { return vipLevel; }
        set { vipLevel = value; }
    }
    private int vipExc = 0;
    /// <summary>
    /// 角色VIP经验
    /// </summary>
    public int VipExc
    {
        get { return vipExc; }
        set { vipExc = value; }
    }
    private int rechargeId = 0;
    public int RechargeId
    {
        get { return rechargeId; }
        set { rechargeId = value; }
    }
    public void InitVipData()
    {
        GameLogic.Recharge_Init();
        GameLogic.Vip_Init();
    }
    private void InitVipList()
    {
        VipData();
        RechargeData();
    }
    /// <summary>
    /// Returns null for an unknown VIP level.
    /// </summary>
    public VipInfoTable GetVipDic(int vipLv)
    {
        VipInfoTable temp = new VipInfoTable();
        vipDic.TryGetValue(vipLv, out temp);
        return temp;
    }
    public RechargeInfoTable GetRechargeDic(int rechargeId)
    {
        RechargeInfoTable temp = new RechargeInfoTable();
        rechargeDic.TryGetValue(rechargeId, out temp);
        return temp;
    }
    public RechargeNetInfo GetRechargeNetInfo(int rechargeId)
    {
        RechargeNetInfo temp = new RechargeNetInfo();
        rechargeNet.TryGetValue(rechargeId, out temp);
        return temp;
    }
    /// <summary>
    /// Parses each VIP row into VipInfoTable. The final ID comes from the row's "id" column, not
    /// its key.
    /// </summary>
    private void VipData()
    {
        vipDic.Clear();
        foreach (var id in GameData.vipInfoDataList.Keys)
        {
            string pid = id;
            if (pid != "id")
            {
                VipInfoTable dataTemp = new VipInfoTable();
                dataTemp.id = Convert.ToInt32(pid);
                dicTemp = new Dictionary<string, string>();
                string[] str = GameData.vipInfoDataList[pid].Split(',');
                for (int j = 0; j < GameData.vipInfoDataListTitel.Count; j++)
                {
                    dicTemp.Add(GameData.vipInfoDataListTitel[j], str[j]);
                }
                dataTemp.id = Convert.ToInt32(dicTemp["id"]);
                dataTemp.vip_icon = dicTemp["vip_icon"];
                dataTemp.vip_head = dicTemp["vip_head"];
                dataTemp.need_diamond = Convert.ToInt32(dicTemp["need_diamond"]);
                dataTemp.buy_time_times = Convert.ToInt32(dicTemp["buy_time_times"]);
                dataTemp.get_time_times = Convert.ToInt32(dicTemp["get_time_times"]);
                dataTemp.revive_times = Convert.ToInt32(dicTemp["revive_times"]);
                dataTemp.mall_mystery_refresh = Convert.ToInt32(dicTemp["mall_mystery_refresh"]);
                dataTemp.give_sweep = Convert.ToInt32(dicTemp["give_sweep"]);
                dataTemp.stage_refresh = Convert.ToInt32(dicTemp["stage_refresh"]);
                dataTemp.combat_activity_times = Convert.ToInt32(dicTemp["combat_activity_times"]);
                dataTemp.drop_score_up = float.Parse(dicTemp["drop_score_up"]);
                dataTemp.is_sign_again = Convert.ToInt32(dicTemp["is_sign_again"]);
                dataTemp.is_sweep_repeat = Convert.ToInt32(dicTemp["is_sweep_repeat"]);
                dataTemp.award = dicTemp["award"];
                dataTemp.expedition_refresh = Convert.ToInt32(dicTemp["expedition_refresh"]);
                dataTemp.fortune_cat = Convert.ToInt32(dicTemp["fortune_cat"]);
				dataTemp.is_fund = Convert.ToInt32(dicTemp["is_fund"]);
				dataTemp.time_up = Convert.ToInt32(dicTemp["time_up"]);
                vipDic.Add(dataTemp.id, dataTemp);
            }
        }
    }
    private void RechargeData()
    {
        rechargeDic.Clear();
        foreach (var id in GameData.rechargeInfoDataList.Keys)
        {
            string pid = id;
            if (pid != "id")
            {
                RechargeInfoTable dataTemp = new RechargeInfoTable();
                dataTemp.id = Convert.ToInt32(pid);
                dicTemp = new Dictionary<string, string>();
                string[] str = GameData.rechargeInfoDataList[pid].Split(',');
                for (int j = 0; j < GameData.rechargeInfoDataListTitel.Count; j++)
                {
                    dicTemp.Add(GameData.rechargeInfoDataListTitel[j], str[j]);
                }
                dataTemp.id = Convert.ToInt32(dicTemp["id"]);
                dataTemp.pay_id = dicTemp["pay_id"];
                dataTemp.pay_num = float.Parse(dicTemp["pay_num"]);
                dataTemp.get_diamond = Convert.ToInt32(dicTemp["get_diamond"]);
                dataTemp.first_award = Convert.ToInt32(dicTemp["first_award"]);
                dataTemp.normal_award = Convert.ToInt32(dicTemp["normal_award"]);
                dataTemp.icon = dicTemp["icon"];
                dataTemp.recommend = Convert.ToInt32(dicTemp["recommend"]);
                dataTemp.pay_type = Convert.ToInt32(dicTemp["pay_type"]);
                // The pay_id_g column is stored as google_id, alongside the regular pay_id.
                dataTemp.google_id = dicTemp["pay_id_g"];//谷歌
                rechargeDic.Add(dataTemp.id, dataTemp);
            }
        }
    }

    #endregion


    #region 连续刷新泡泡系统
    public List<ActivesNode> loginRewardList = new List<ActivesNode>();//获取登陆奖励列表
    #endregion

    #region 活动通告
    public List<ActivesTopInfo> activesViewInfoList = new List<ActivesTopInfo>();//整个活动界面中，活动列表包含的数据
    public Dictionary<int, ActivesTopInfo> activesViewInfoDic = new Dictionary<int, ActivesTopInfo>();
    #endregion


    #region 招财猫
    public List<MoneyCatHistoryInfo> moneyCatHistoryList = new List<MoneyCatHistoryInfo>();//招财猫历史记录，按下标号
    #endregion
}
