/*
 * Holds one player's battle state and keeps it in step with the rest of the battle. The
 * constructor reads global game data to build the fighting dragons, pets, assist dragon, skill
 * items and asset lists, then registers fighting capacity. Several counters and HP values are
 * stored as a plain field plus two companion fields: every setter refreshes the companions through
 * GameLogic.NightShadePoison, and every getter checks them through GameLogic.TequilaSunrise,
 * adding a code to the cheat report when that check returns true. Stats are copied out of attDic
 * by GetAttributeDataDic or UpdateAttributeByKey, and the HP and score setters raise
 * BattleMsgCenter events for UI and game logic.
 */
using System.Collections.Generic;
using proto_file.game.dragon;
using UnityEngine;
using proto_file;
//玩家数据
public class BattlePlayerData
{
    #region value
    /*
     * 统计
     * */
    public int killMobScore;//击杀怪物总得分
    /// <summary>
    /// Like killMobScore and itemScore, this is never written in this class, so other code must
    /// accumulate it.
    /// </summary>
    public int comboScore;//连击总得分
    public int itemScore;//道具收集总分数
    
    //----
    
    /*
     * 玩家或宠物数据
     * */
    public BattleActorData actor1;//玩家1
    /// <summary>
    /// Null unless the server sent exactly two dragons, so code that reads it or unactorData must
    /// allow for null.
    /// </summary>
    public BattleActorData actor2;//玩家2（如果有的话）
    /// <summary>
    /// Always points at actor1 or actor2, and ChanageCurrentActorData flips it between them.
    /// </summary>
    public BattleActorData actorData;//当前玩家或宠物据
    public string masterDragonID;//龙1的id
    public string secondDragonID;//龙2的id
    public BattlePetData leftPet;//左宠物
    public BattlePetData rightPet;//右宠物
    
    //----
    
    /*
     * 道具战斗数据
     * */
    public List<ItemDataClass> playerItemList = new List<ItemDataClass>();//玩家拥有的战斗道具（技能道具）
    public List<BuffDataClass> playerBuffList = new List<BuffDataClass>();//玩家拥有的战斗道具（增益道具）

    /// <summary>
    /// Keyed by item id; this class only clears it, so entries are added elsewhere.
    /// </summary>
    public Dictionary<string, ItemUseRecord> battlePropsDict = new Dictionary<string, ItemUseRecord>();//战斗中使用的道具记录 item.id
    
    //----

    private float _assistCoolTime;
    /// <summary>
    /// The _g and _t fields are only ever passed by ref to NightShadePoison and read by
    /// TequilaSunrise; assign through the property, never to the underscore field directly, or the
    /// next getter check can report the value.
    /// </summary>
    private float _assistCoolTime_g;
    private float _assistCoolTime_t;
    public AssistDragonData rightDragon;//答题龙
    private float _monsterCount;
    private float _monsterCount_t;
    private float _monsterCount_g;
    private float _useHLTimes;
    private float _useHLTimes_t;
    private float _useHLTimes_g;
    private float _useSkillTimes;
    private float _useSkillTimes_t;
    private float _useSkillTimes_g;

    //----
    
    /*
     * 属性
     * */
    private float _hp;
    /// <summary>
    /// The same three-field pattern protects hp, endHP, maxHP and fightScore; the stats from _atk
    /// down to _goldNum are plain fields with no check.
    /// </summary>
    private float _hp_g;
    private float _hp_t;
    private float _endHP;
    private float _endHP_g;
    private float _endHP_t;
    /// <summary>
    /// Stays 300 in the newbie stage; otherwise it is the power value from mapToAtk_List. The
    /// constructor passes it to QtCount.SetFightingCapacity.
    /// </summary>
    public float fightcapacity;//战斗力
    private float _maxHP;
    private float _maxHP_g;
    private float _maxHP_t;
    private float _atk;
    private float _defense;
    private float _critLv;
    private float _tenacity;
    private float _critHarm;
    private float _critAvoid;
    private float _hitRate;
    private float _dodge;
    private float _moveSpeed;
    private float _attackSpeed;
    private float _scorceRate;
    private float _goldRate;
    private int _goldNum;
    private float _fightScore;
    private float _fightScore_g;
    private float _fightScore_t;
    private int _chestNum;
    /// <summary>
    /// Replaced by the current actor's actorAttributeDic whenever the actor changes, so both names
    /// refer to the same dictionary object, and Clear empties that actor's dictionary too.
    /// </summary>
    public Dictionary<int, AttributeValue> attDic = new Dictionary<int, AttributeValue>();//属性字典
    
    //----

    //show skill list
    public List<DragonSkillStrcutInfo> curDragonSkillList;
    #endregion
    #region
    /*
     * 初始化gliobal数据
     * */
    public BattlePlayerData()
    {
        // These go through the property setters so the companion fields are filled before any
        // getter runs; zeroing the plain fields alone would leave the companions unset.
        useSkillTimes = 0;
        useHLTimes = 0;
        createMonsters = 0;
        playerItemList = new List<ItemDataClass>();
        playerBuffList = new List<BuffDataClass>();
        
        //从背包读入有战斗用道具
        List<BagItemBase> battleProps = AttributeData.GetIns.Bag[BagItemType.Item].FindAll((BagItemBase b)=> 
            {
                // The cast is not checked, so every entry under BagItemType.Item is expected to be
                // an ItemDataClass.
                var m = b as ItemDataClass;
                return m.Use_type == ItemUseType.Skill;
            }
        );
        
        foreach (BagItemBase item in battleProps) 
        {
            // FindAll can keep null entries, so nulls are skipped here rather than added to
            // playerItemList.
            if (item == null) continue;
            playerItemList.Add(item as ItemDataClass);
        }
        
        // The newbie stage always uses the equipped dragon and copies only maxHP, atk, element
        // attack and defense from the actor. GetAttributeDataDic is not run, so the other stats
        // keep their defaults.
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Newbie)//新手关
        {
            actor1 = new BattleActorData(AttributeData.GetIns.equipedDragonId);
            actorData = actor1;
            curDragonSkillList = actorData.dragonSkillInfoList;
            attDic = actorData.actorAttributeDic;
            maxHP = (int)actorData.maxHP;
            atk = actorData.atk;
            attAtk = actorData.element_atk;
            defense = actorData.def;
        }
        else
        {
            // The server sends the dragon list for this level; only one or two dragons are
            // handled.
            int dragontypeNum = AttributeData.GetIns.mapToAtk_List.dragonprodict.Count;
            if(dragontypeNum==1)
            {
                masterDragonID = AttributeData.GetIns.mapToAtk_List.dragonprodict[0].dragonid.ToString();
                actor1 = new BattleActorData(masterDragonID);
            }
            else if(dragontypeNum==2)
            {
                masterDragonID = AttributeData.GetIns.mapToAtk_List.dragonprodict[0].dragonid.ToString();
                secondDragonID = AttributeData.GetIns.mapToAtk_List.dragonprodict[1].dragonid.ToString();
                actor1 = new BattleActorData(masterDragonID);
                actor2 = new BattleActorData(secondDragonID);
            }
            else
            {
                // For any other count no actor is created, and actor1 is still dereferenced on the
                // lines that follow.
                Debug.LogError("server send dragon count error:"+dragontypeNum.ToString());
            }
            actorData = actor1;
            curDragonSkillList = actorData.dragonSkillInfoList;
            attDic = actorData.actorAttributeDic;
            GetAttributeDataDic();          
        }
        
        //答题龙
        assistCoolTime = float.Parse(GameData.baseConfig["assist_cooldown_time"]);
        // The assist dragon exists only in the endless stage, and only when a friend dragon has
        // been chosen.
        if (AttributeData.GetIns.currentBattleType==EBattleLevelStageType.Endless&& AttributeData.GetIns.frineds_Dragon_R!=null)
        {
            rightDragon = new AssistDragonData(AttributeData.GetIns.frineds_Dragon_R, (int)AssistPos.RIGHT);
        }

        if (AttributeData.GetIns.currentBattleType== EBattleLevelStageType.Newbie)
        {
            fightcapacity = 300;//新手关战斗力
        }
        else
        {
            // A pet is built only when the server sent an attack value other than -1 and that slot
            // of activePet is filled.
            if(  AttributeData.GetIns.mapToAtk_List.lpet_atk!=-1)//左宠物攻击力信息
                if(GameData.me.activePet.Count>0 && GameData.me.activePet[(int)PetLocationType.LEFT]!=null)
                    leftPet = new BattlePetData((int)PetLocationType.LEFT);
            if(  AttributeData.GetIns.mapToAtk_List.rpet_atk != -1)
                if(GameData.me.activePet.Count>0 && GameData.me.activePet[(int)PetLocationType.RIGHT]!=null)
                    rightPet = new BattlePetData ((int)PetLocationType.RIGHT);
            
            fightcapacity = AttributeData.GetIns.mapToAtk_List.power;//战斗力从后台获取
        }
        
        // Must run after the actors, assist dragon and pets are built, because it reads all of
        // them to list the assets to load.
        GetPlayerAssets();//玩家角色需要加载的资源
        GetBattleNeededAssets();

        // In the expedition stage the level power from getGameLevelPower is replaced by the
        // server's high_power before both values go to QtCount.
        float difPower = AttributeData.GetIns.getGameLevelPower();
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)
        {
            Debuger.Log("远征模式数据 修改战斗力为 ---:" + AttributeData.GetIns.mapToAtk_List.high_power);
            difPower = AttributeData.GetIns.mapToAtk_List.high_power;
        }

        QtCount.SetFightingCapacity(fightcapacity, difPower);
    }

    /// <summary>
    /// Empties the lists and dictionaries and drops the actor, pet and assist references; the
    /// guarded counters and HP values keep their current values.
    /// </summary>
    public void Clear()
    {
        playerItemList.Clear();
        playerBuffList.Clear();
        actor1 = null;
        actor2 = null;
        actorData = null;
        rightDragon = null;
        leftPet = null;
        rightPet = null;
        battlePropsDict.Clear();
        attDic.Clear();
    }

    /// <summary>
    /// Returns the dragon that is not on the field: actor2 when actor1 is current, otherwise
    /// actor1. With a single dragon this returns null, and if actor1 is null it throws.
    /// </summary>
    public BattleActorData unactorData
    {

        get
        {
            if (actor1.dragonID==actorData.dragonID)
            {
                return actor2;
            }
            return actor1;
        }
    }
    #endregion

    #region properties
    /*
     * 属性
     * */
    public float assistCoolTime
    {
        get
        {
            // When the check fails the cheat report gets code 13; the getter still returns the
            // field as TequilaSunrise leaves it through ref.
            if(GameLogic.TequilaSunrise(_assistCoolTime_t, _assistCoolTime_g, ref _assistCoolTime))
            {
                BattleDataClass.awardData.battledata.cheat_report.type.Add(13);
            }
            return _assistCoolTime;
        }

        set
        {
            // The plain value is stored first, then NightShadePoison fills both companion fields
            // from it.
            _assistCoolTime = value;
            GameLogic.NightShadePoison(_assistCoolTime, ref _assistCoolTime_g, ref _assistCoolTime_t);
        }
    }

    /// <summary>
    /// Guarded like assistCoolTime but reports code 1, the same code used by hp, endHP, maxHP and
    /// fightScore.
    /// </summary>
    public float createMonsters
    {
        get
        {
            if (GameLogic.TequilaSunrise(_monsterCount_t, _monsterCount_g, ref _monsterCount))
            {
                BattleDataClass.awardData.battledata.cheat_report.type.Add(1);
            }
            return _monsterCount;
        }

        set
        {
            _monsterCount = value;
            GameLogic.NightShadePoison(value, ref _monsterCount_g, ref _monsterCount_t);
        }
    }

    /// <summary>
    /// Kept as a float internally, so the getter truncates; setting 3 reads back 3, and the cheat
    /// code here is 10.
    /// </summary>
    public int useHLTimes
    {
        get
        {
            if (GameLogic.TequilaSunrise(_useHLTimes_t, _useHLTimes_g, ref _useHLTimes))
            {
                BattleDataClass.awardData.battledata.cheat_report.type.Add(10);
            }
            return (int)_useHLTimes;
        }

        set
        {
            _useHLTimes = value;
            GameLogic.NightShadePoison(value, ref _useHLTimes_g, ref _useHLTimes_t);
        }
    }

    /// <summary>
    /// Same pattern with cheat code 11.
    /// </summary>
    public int useSkillTimes
    {
        get
        {
            if (GameLogic.TequilaSunrise(_useSkillTimes_t, _useSkillTimes_g, ref _useSkillTimes))
            {
                BattleDataClass.awardData.battledata.cheat_report.type.Add(11);
            }
            return (int)_useSkillTimes;
        }

        set
        {
            _useSkillTimes = value;
            GameLogic.NightShadePoison(_useSkillTimes, ref _useSkillTimes_g, ref _useSkillTimes_t);
        }
    }

    public float hp
    {
        get
        {
            if (GameLogic.TequilaSunrise(_hp_t, _hp_g, ref _hp))
            {
                BattleDataClass.awardData.battledata.cheat_report.type.Add(1);
            }
            return _hp;
        }

        set
        {
            // Clamps the new value to the range 0 to maxHP. With maxHP 1000, 1200 becomes 1000 and
            // -50 becomes 0, so heals and damage can add to hp without their own bounds checks.
            if (value < 0)
            {
                value = 0;
            }
            if (value > maxHP)
            {
                value = maxHP;
            }

            // Records the lowest HP seen in battle; InitBattleData sets the starting value for
            // this comparison.
            if (value < BattleDataClass.awardData.battledata.min_hp)
            {
                BattleDataClass.awardData.battledata.min_hp = (int)value;
            }

            _hp = value;
            GameLogic.NightShadePoison(value, ref _hp_g, ref _hp_t);
            // endHP follows every HP change, so it always holds the last value written here.
            endHP = _hp;

            if (BattleMsgCenter.PlayerUIHPChangeHandler != null)
            {
                BattleEventArgs args = new BattleEventArgs();
                args.Arg.Add("rest_hp", _hp);
                args.Arg.Add("max_hp", maxHP);
                // While a dragon switch is in progress the UI is told this is not a hit; during
                // InitBattleData the init flag is true.
                args.Arg.Add("hit", !PlayerManager.instance.isSwitchingDragon);
                args.Arg.Add("init", PlayerManager.instance.isInitPlayerHp);
                BattleMsgCenter.PlayerUIHPChangeHandler(BattleSceneStaticRef.instance.Me, args);//ui
            }

            // Fires on every write that lands at 0, not just the first one, so writing 0 twice
            // raises the death events twice.
            if (_hp <= 0)
            {
                BattleEventArgs beArgs = new BattleEventArgs();
                if (null != BattleMsgCenter.PlayerWillDeadHandler)
                {
                    BattleMsgCenter.PlayerWillDeadHandler(BattleSceneStaticRef.instance.Me, beArgs);  //playerDead
                }

                // A PlayerWillDead listener can set handler on beArgs to stop PlayerDidDead from
                // being raised.
                if (!beArgs.handler && null != BattleMsgCenter.PlayerDidDeadHandler)
                {
                    BattleMsgCenter.PlayerDidDeadHandler(BattleSceneStaticRef.instance.Me, null);
                }
            }
        }
    }

    /// <summary>
    /// Guarded like the others, but its setter refreshes the companions before the plain field is
    /// written.
    /// </summary>
    public float endHP
    {
        get
        {
            if (GameLogic.TequilaSunrise(_endHP_t, _endHP_g, ref _endHP))
            {
                BattleDataClass.awardData.battledata.cheat_report.type.Add(1);
            }
            return _endHP;
        }

        set
        {
            GameLogic.NightShadePoison(value, ref _endHP_g, ref _endHP_t);
            _endHP = value;
        }
    }

    #endregion

    #region function
    /*
     * 更换主角龙（如果有两只）
     * */
    public void ChanageCurrentActorData()
    {
        // Saves the outgoing dragon's HP before the swap so it can be restored when that dragon
        // comes back.
        actorData.currentHP = hp;

        actorData = actorData == actor1 ? actor2 : actor1;

        // maxHP must be set before hp, or the hp setter would clamp against the old dragon's
        // maximum. With an outgoing max of 500 and an incoming dragon at 800 of 1000, setting hp
        // first would cap it at 500.
        maxHP = actorData.maxHP;
        hp = actorData.currentHP;
        curDragonSkillList = actorData.dragonSkillInfoList;
        attDic = actorData.actorAttributeDic;
        // Reloads every stat from the new dragon's dictionary, which sets maxHP again from its Hp
        // entry.
        GetAttributeDataDic();
    }
    /*
     * 重置玩家数据
     * */
    public void ResetPlayerInfo()
    {
        // Each actor resets its own state; the guards are needed because actor2 exists only with
        // two dragons.
        if (actor1 != null) actor1.Reset();
        if (actor2 != null) actor2.Reset();

        // The battle always restarts with actor1 on the field.
        actorData = actor1;
        curDragonSkillList = actorData.dragonSkillInfoList;
        attDic = actorData.actorAttributeDic;
        GetAttributeDataDic();
        // Runs after GetAttributeDataDic so the refill uses the recomputed maxHP.
        hp = maxHP;
    }



    // 血操作
    public void AddPlayerHp(QtResult result)
    {
        // The safelog counters record how many heals happened and their largest, smallest and
        // total sizes.
        BattleDataChecker.checker.safelog.AddHPCount += 1;
        // Takes the magnitude of the value and limits it to the missing HP, so a negative heal
        // value still heals. With maxHP 1000, hp 950 and value 200, dltHP is 50.
        float dltHP = Mathf.Min(Mathf.Abs(result.value), maxHP - hp);
        int dltHP_int = (int)dltHP;
        // A stored 0 counts as not yet set, so the first heal always overwrites it; AddHPMin works
        // the same way, which means a recorded 0 is replaced by the next heal.
        if (BattleDataChecker.checker.safelog.AddHPMax == 0)
        {
            BattleDataChecker.checker.safelog.AddHPMax = dltHP_int;
        }
        else
        {
            BattleDataChecker.checker.safelog.AddHPMax = Mathf.Max(dltHP_int, BattleDataChecker.checker.safelog.AddHPMax);
        }

        if (BattleDataChecker.checker.safelog.AddHPMin == 0)
        {
            BattleDataChecker.checker.safelog.AddHPMin = dltHP_int;
        }
        else
        {
            BattleDataChecker.checker.safelog.AddHPMin = Mathf.Min(dltHP_int, BattleDataChecker.checker.safelog.AddHPMin);
        }
        // The log stores truncated ints while hp gets the full float, so the total can be smaller
        // than the HP actually restored.
        BattleDataChecker.checker.safelog.AddHPTotal += dltHP_int;

        // Goes through the hp setter, which clamps again and raises the UI event and, at 0, the
        // death events.
        hp += dltHP;
        if (BattleMsgCenter.PlayerHPIncreaseHandler != null)
        {
            BattleEventArgs args = new BattleEventArgs();
            // The caller's result object is changed to hold the amount actually applied before
            // listeners get it.
            result.value = dltHP;
            args.Arg.Add("result", result);
            args.Arg.Add("rest_hp", hp);
            args.Arg.Add("max_hp", maxHP);
            BattleMsgCenter.PlayerHPIncreaseHandler.Invoke(BattleSceneStaticRef.instance.Me, args);
        }
    }

    /**
     * 被打掉血
     * */
    public bool SetPlayerHp(GameObject tg,QtResult result, string skillId)
    {
        // A zero change does nothing and returns false; every other value changes hp and returns
        // true.
        if (result.value == 0)
        {
            return false;
        }

        // Checked after truncation, so a value such as -0.4 still lowers hp but does not count as
        // a hit.
        if ((int)result.value < 0)
        {
            BattleDataClass.awardData.battledata.behits += 1;

            // Damage beyond the remaining HP is not counted. With hp 300 and value -500, dltHP is
            // 300, and the ReduceHP statistics use the same zero-means-unset rule as the heal
            // statistics.
            int dltHP = (int)Mathf.Min(Mathf.Abs(result.value), hp);
            if (BattleDataChecker.checker.safelog.ReduceHPMax == 0)
            {
                BattleDataChecker.checker.safelog.ReduceHPMax = dltHP;
            }
            else
            {
                BattleDataChecker.checker.safelog.ReduceHPMax = Mathf.Max(dltHP, BattleDataChecker.checker.safelog.ReduceHPMax);
            }
            if (BattleDataChecker.checker.safelog.ReduceHPMin == 0)
            {
                BattleDataChecker.checker.safelog.ReduceHPMin = dltHP;
            }
            else
            {
                BattleDataChecker.checker.safelog.ReduceHPMin = Mathf.Min(dltHP, BattleDataChecker.checker.safelog.ReduceHPMin);
            }
            BattleDataChecker.checker.safelog.ReduceHPTotal += dltHP;
        }
        // Uses the magnitude, so a positive value also adds to injured.
        BattleDataChecker.checker.dfc.injured += Mathf.Min(Mathf.Abs((int)result.value), (int)hp);
        // A positive value heals through the same setter; damage that reaches 0 triggers the death
        // events there before the reduce event below is sent.
        hp += result.value;//撞击剂量（扣血）

        if (BattleMsgCenter.PlayerHPReduceHandler != null)
        {
            BattleEventArgs args = new BattleEventArgs();
            // HP as a fraction of maxHP; with 250 of 1000 listeners get 0.25.
            args.Arg.Add("value", hp / maxHP);
            args.Arg.Add("result", result);
            args.Arg.Add("skill", skillId);
            args.Arg.Add("rest_hp", hp);
            args.Arg.Add("max_hp", maxHP);
            BattleMsgCenter.PlayerHPReduceHandler.Invoke(tg, args);//playerhit
        }

        return true;
    }

    public float maxHP
    {
        get
        {
            if (GameLogic.TequilaSunrise(_maxHP_t, _maxHP_g, ref _maxHP))
            {
                BattleDataClass.awardData.battledata.cheat_report.type.Add(1);
            }
            return _maxHP;
        }

        set
        {
            // Storing a new maximum does not lower the current hp, so hp can sit above maxHP until
            // it is written again.
            _maxHP = value;
            GameLogic.NightShadePoison(value, ref _maxHP_g, ref _maxHP_t);
            if (BattleMsgCenter.PlayerUIHPChangeHandler != null)
            {
                BattleEventArgs args = new BattleEventArgs();
                // Sends the raw _hp field while maxHP is read through its checked getter.
                args.Arg.Add("rest_hp", _hp);
                args.Arg.Add("max_hp", maxHP);
                args.Arg.Add("hit", !PlayerManager.instance.isSwitchingDragon);
                args.Arg.Add("init", PlayerManager.instance.isInitPlayerHp);
                BattleMsgCenter.PlayerUIHPChangeHandler(BattleSceneStaticRef.instance.Me, args);
            }
        }
    }

    public float atk
    {
        get
        {
            return _atk;
        }

        set
        {
            _atk = value;
        }
    }

    /// <summary>
    /// Element type and hurt_Reduc are never set in this class; attAtk and attDef come from the
    /// attribute dictionary.
    /// </summary>
    public ElementType elementType { get; set; }
    public float attAtk { get; set; }
    public float attDef { get; set; }
    public float hurt_Reduc { get; set; }
    public float defense
    {
        get
        {
            return _defense;
        }

        set
        {
            _defense = value;
        }
    }

    public float critLv
    {
        get
        {
            return _critLv;
        }

        set
        {
            _critLv = value;
        }
    }

    public float tenacity
    {
        get
        {
            return _tenacity;
        }

        set
        {
            _tenacity = value;
        }
    }

    public float critHarm
    {
        get
        {
            return _critHarm;
        }

        set
        {
            _critHarm = value;
        }
    }

    public float critAvoid
    {
        get
        {
            return _critAvoid;
        }

        set
        {
            _critAvoid = value;
        }
    }

    public float hitRate
    {
        get
        {
            return _hitRate;
        }

        set
        {
            _hitRate = value;
        }
    }

    public float dodge
    {
        get
        {
            return _dodge;
        }

        set
        {
            _dodge = value;
        }
    }

    public float moveSpeed
    {
        get
        {
            return _moveSpeed;
        }

        set
        {
            _moveSpeed = value;
        }
    }

    public float attackSpeed
    {
        get
        {
            return _attackSpeed;
        }

        set
        {
            _attackSpeed = value;
        }
    }

    public float scorceRate
    {
        get
        {
            return _scorceRate;
        }

        set
        {
            _scorceRate = value;
        }
    }

    public float goldRate
    {
        get
        {
            return _goldRate;
        }

        set
        {
            _goldRate = value;
        }
    }

    public int goldNum
    {
        get
        {
            return _goldNum;
        }

        set
        {
            _goldNum = value;
        }
    }

    /// <summary>
    /// Guarded with cheat code 1; InitBattleData sets it to 0 at battle start.
    /// </summary>
    public float fightScore
    {
        get
        {
            if (GameLogic.TequilaSunrise(_fightScore_t, _fightScore_g, ref _fightScore))
            {
                BattleDataClass.awardData.battledata.cheat_report.type.Add(1);
            }
            return _fightScore;
        }

        set
        {           
            _fightScore = value;
            GameLogic.NightShadePoison(value, ref _fightScore_g, ref _fightScore_t);
            // The award data keeps the truncated score, so 12.9 is reported as 12.
            BattleDataClass.awardData.score = (int)_fightScore;
            if (BattleMsgCenter.FightScoreChangedHandler != null)
            {
                BattleEventArgs args = new BattleEventArgs();
                args.Arg.Add("value", (int)_fightScore);
                BattleMsgCenter.FightScoreChangedHandler(null, args);
            }
        }
    }

    public int chestNum
    {
        get
        {
            return _chestNum;
        }

        set
        {
            _chestNum = value;
            // Unlike fightScore, the chest count has no companion fields.
            if (BattleMsgCenter.ChestAmountChangedHandler != null)
            {
                BattleEventArgs args = new BattleEventArgs();
                args.Arg.Add("value", _chestNum);
                BattleMsgCenter.ChestAmountChangedHandler(null, args);
            }
        }
    }

    /// <summary>
    /// Must run after the constructor so maxHP and actor1 are ready.
    /// </summary>
    public void InitBattleData()//玩家数据初始化一次
    {
        // Set for just this one hp write so the UI event carries init as true.
        PlayerManager.instance.isInitPlayerHp = true;//直接设置hp
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)//如果为远征，读取当前血量
        {
            // In the expedition stage HP carries over from the last battle through actor1's
            // currentHP, truncated to an int; other stages start full.
            hp = (int)actor1.currentHP;//actor1先出场
        }
        else
        {
            hp = (int)maxHP;
        }
        PlayerManager.instance.isInitPlayerHp = false;
        // Going through the setter also resets the award score and sends a score-changed event.
        fightScore = 0;

        // Overwrites whatever the hp setter recorded, so the minimum starts at the opening HP
        // rather than at a lower value from an earlier battle.
        BattleDataClass.awardData.battledata.min_hp = (int)hp;
        endHP = hp;
    }
    #endregion

    /*
     * 获取最新的属性数据到每个变量
     * */
    public void GetAttributeDataDic()
    {      
        // Only keys that exist are copied; a stat with no entry keeps its old value, and keys not
        // listed in the switch are ignored.
        foreach (int key in attDic.Keys)
        {
            switch (key)
            {
                case (int)EAttributeType.Hp:
                    // Max HP is truncated to a whole number and raises the UI HP event through the
                    // setter.
                    maxHP = (int)attDic[(int)EAttributeType.Hp].sumData;
                    break;

                case (int)EAttributeType.Attack:
                    atk = attDic[(int)EAttributeType.Attack].sumData;
                    break;

                case (int)EAttributeType.Defense:
                    defense = attDic[(int)EAttributeType.Defense].sumData;
                    break;

                case (int)EAttributeType.CritLv:  //  crit_rate暴击率
                    critLv = attDic[(int)EAttributeType.CritLv].sumData;
                    break;

                case (int)EAttributeType.Tenacity:    //unstop_dodge 免抓概率
                    tenacity = attDic[(int)EAttributeType.Tenacity].sumData;
                    break;

                case (int)EAttributeType.CritHarm:    // crit_factor  暴击伤害
                    critHarm = attDic[(int)EAttributeType.CritHarm].sumData;
                    break;

                case (int)EAttributeType.CritAvoid:   // atky_dodge唯一值！！
                    critAvoid = attDic[(int)EAttributeType.CritAvoid].sumData;
                    break;

                case (int)EAttributeType.HitRate:     // hit
                    hitRate = attDic[(int)EAttributeType.HitRate].sumData;
                    break;
                case (int)EAttributeType.Dodge:  // dodge  noatk_dodge唯一值！！
                    dodge = attDic[(int)EAttributeType.Dodge].sumData;
                    break;

                case (int)EAttributeType.MoveSpeed:   // speed
                    moveSpeed = attDic[(int)EAttributeType.MoveSpeed].sumData;
                    break;

                case (int)EAttributeType.AttackSpeed: // atk_spd
                    attackSpeed = attDic[(int)EAttributeType.AttackSpeed].sumData;
                    break;

                case (int)EAttributeType.ElementAtk:  // attatk
                    attAtk = attDic[(int)EAttributeType.ElementAtk].sumData;
                    break;

                case (int)EAttributeType.ElementResist:
                    attDef = attDic[(int)EAttributeType.ElementResist].sumData;
                    break;
               
                case (int)EAttributeType.ScorceAdd:   // score_factor
                    scorceRate = attDic[(int)EAttributeType.ScorceAdd].sumData;
                    break;

                case (int)EAttributeType.GoldRate:                  //  coin_factor
                    goldRate = attDic[(int)EAttributeType.GoldRate].sumData;
                    break;  
            }          
        }
    }

    public void UpdateAttributeByKey(int id, float val)
    {        
        Debuger.LogWarning("key:" + id);
        // The id packs two parts: id / 100 picks the attribute entry and id % 100 picks the kind
        // of change. For example, 305 gives key 3 and sub-key 5.
        int key = id / 100;//属性枚举type
        // A sub-key outside the four handled cases changes nothing in attDic, but the refresh and
        // events below still run.
        EDataType sub_key = (EDataType)(id % 100);//百分比、整数、基础值、总数
        switch (sub_key)
        {
            case EDataType.rateVal:
                // attDic has no fallback, so a key the current actor lacks throws
                // KeyNotFoundException.
                attDic[key].UpdateRateData(val);//计算百分比修正
                break;
            case EDataType.addVal:
                attDic[key].UpdateAddData(val);//计算整数属性修正
                break;
            case EDataType.baseVal:
                attDic[key].SetBaseData(val);//计算基本值修正
                break;
            case EDataType.sumVal:
                attDic[key].GetSumData();//计算总值
                break;
        }

        //属性改变将更改相应的属性值
        EAttributeType attrType = (EAttributeType)(key % 100);
        // The will-change event goes out before the matching property is refreshed, and the
        // changed event goes out after.
        if (BattleMsgCenter.PlayerAtrWillChangeHandler != null)
        {
            BattleEventArgs args1 = new BattleEventArgs();
            args1.Arg["AtrId"] = attrType;
            BattleMsgCenter.PlayerAtrWillChangeHandler(BattleSceneStaticRef.instance.Me, args1);
        }
        // Copies only the one stat that changed from its recomputed sumData, instead of reloading
        // every stat as GetAttributeDataDic does.
        switch (attrType)
        {
            case EAttributeType.Hp:  //hp 生命值
                maxHP = (int)attDic[(int)EAttributeType.Hp].sumData;
                break;
            case EAttributeType.Attack: // attack 攻击
                atk = attDic[(int)EAttributeType.Attack].sumData;
                // Attack and element attack are also pushed into the current actor's damage table;
                // the other stats are not.
                actorData.UpdateActorDamageDic(attrType, atk);
                break;
            case EAttributeType.Defense:  //defense 防御
                defense = attDic[(int)EAttributeType.Defense].sumData;
                break;
            case EAttributeType.CritLv:  //  crit_rate暴击率
                critLv = attDic[(int)EAttributeType.CritLv].sumData;
                break;

            case EAttributeType.Tenacity:    //unstop_dodge 免抓概率
                tenacity = attDic[(int)EAttributeType.Tenacity].sumData;
                break;

            case EAttributeType.CritHarm:    // crit_factor  暴击伤害
                critHarm = attDic[(int)EAttributeType.CritHarm].sumData;
                break;

            case EAttributeType.CritAvoid:   // atky_dodge唯一值！！
                critAvoid = attDic[(int)EAttributeType.CritAvoid].sumData;
                break;

            case EAttributeType.HitRate:     // hit
                hitRate = attDic[(int)EAttributeType.HitRate].sumData;
                break;
            case EAttributeType.Dodge:  // dodge  noatk_dodge唯一值！！
                dodge = attDic[(int)EAttributeType.Dodge].sumData;
                break;

            case EAttributeType.MoveSpeed:   // speed
                moveSpeed = attDic[(int)EAttributeType.MoveSpeed].sumData;
                break;

            case EAttributeType.AttackSpeed: // atk_spd
                attackSpeed = attDic[(int)EAttributeType.AttackSpeed].sumData;
                break;

            case EAttributeType.ElementAtk:  // attatk
                attAtk = attDic[(int)EAttributeType.ElementAtk].sumData;
                actorData.UpdateActorDamageDic(attrType, attAtk);
                break;

            case EAttributeType.ElementResist:
                attDef = attDic[(int)EAttributeType.ElementResist].sumData;
                break;
            
            case EAttributeType.ScorceAdd:   // score_factor
                scorceRate = attDic[(int)EAttributeType.ScorceAdd].sumData;
                break;

            case EAttributeType.GoldRate:                  //  coin_factor
                goldRate = attDic[(int)EAttributeType.GoldRate].sumData;
                break;

        }
        // Raised even when no case matched attrType, for example when the sub-key was not handled.
        if (BattleMsgCenter.PlayerAtrChangedHandler != null)
        {
            BattleEventArgs args = new BattleEventArgs();
            args.Arg["AtrId"] = attrType;
            BattleMsgCenter.PlayerAtrChangedHandler(BattleSceneStaticRef.instance.Me, args);
        }
    }
    
    public void GetPlayerAssets()
    {
        // Appends without checking for duplicates, so running it twice adds the same names twice;
        // actor1 must not be null here.
        BattleDataClass.assetsNameList.AddRange(actor1.GetAssetsName());
        if (actor2 != null) 
        {
            BattleDataClass.assetsNameList.AddRange(actor2.GetAssetsName());
        }
        if (rightDragon != null) 
        {
            BattleDataClass.assetsNameList.AddRange(rightDragon.GetAssetsName());
        }
        if (leftPet!=null)
        {
            BattleDataClass.assetsNameList.AddRange(leftPet.GetAssetsName());
        }
        if(rightPet!=null)
        {
            BattleDataClass.assetsNameList.AddRange(rightPet.GetAssetsName());
        }

    }

    /// <summary>
    /// Collects the models and effect ids of every configured item that can show up in battle, not
    /// just the items the player owns.
    /// </summary>
    public void GetBattleNeededAssets()
    {
        // Used as a set so an asset shared by several items is added only once.
        Dictionary<string, bool> assetNames = new Dictionary<string, bool>();
        
        foreach (string idString in GameData.itemsDataList.Keys)//遍历所有道具
        {
            // The config table has an entry keyed id that is not a numeric item id, and int.Parse
            // would fail on it.
            if (idString == "id") continue;   
            ItemDataClass item = new ItemDataClass(int.Parse(idString));
            if (item.Use_type == ItemUseType.Skill)//道具类型
            { 
                // Items whose model is the string 0 add no model asset; skill items can still add
                // their flash ids.
                if (item.Item_Model != "0")  
                {
                    assetNames[item.Item_Model] = true;
                }
                if (item.Skill != null)
                {
                    // Every flash id of the item's skill is added, so all of its effects are
                    // listed for loading.
                    foreach (string flash_id in item.Skill.AllFlashIdList)
                    {
                        assetNames[flash_id] = true;
                    }
                }
            }
            else if (item.Use_type == ItemUseType.Chest && !item.Item_Model.Equals("0"))
            {
                assetNames[item.Item_Model] = true;
            }
            else if (item.Use_type == ItemUseType.DragonExpFood && !item.Item_Model.Equals("0"))//道具类型
            {
                assetNames[item.Item_Model] = true;
            }
        }

        // Names are deduplicated only within this call, not against names GetPlayerAssets has
        // already added.
        BattleDataClass.assetsNameList.AddRange(assetNames.Keys);    
    }
}
