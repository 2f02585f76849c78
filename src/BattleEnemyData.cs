/*
 * Builds per-battle enemy data and keeps shared battle state. BattleEnemyData turns a level or
 * activity config into spawn rules and a boss list. Its GetEnemyAssets then returns each asset
 * name to preload once and refills BattleDataClass.currentMonsterDic with a count per monster id.
 * BattleStatic does the same for an endless round in CreateTargetRoundBattleDataClass. It also
 * holds static lists of live monsters and bullets, which Init and the Clear methods reset or tear
 * down. Both builders clear and refill currentMonsterDic, so the one called last decides what it
 * holds. BulletDamageClass, BattleEventArgs and BattleMsgCenter carry damage values, event
 * arguments and static battle event slots.
 */
using System.Collections.Generic;
using proto_file.game.dragon;
using UnityEngine;

//十三期关卡优化制作，保存当前关卡怪物池
public class BattleEnemyData
{
    public WaveDb waveDB;//怪物出现规则
    public GameLevel gameLevel;//当前战斗关卡资料
    public GameActivities actGameLevel; //加速活动关卡

    /// <summary>
    /// Only the parameterless and GameLevel constructors create this list; the activity constructor
    /// leaves it null.
    /// </summary>
    public List<FallingStoneDataClass> dropRockList; //Boss关掉落陨石数据
    /// <summary>
    /// Null unless the GameLevel constructor finds a usable boss_monster value; GetEnemyAssets
    /// checks for null before scanning it.
    /// </summary>
    public WaveDb waveData_bossStage;//Boss关怪物出现规则
    /// <summary>
    /// Created at declaration, so every constructor starts with an empty list and GetEnemyAssets
    /// can read Count safely.
    /// </summary>
    public List<EnemyDataClass> spawnBossList = new List<EnemyDataClass>();//BOSS关卡生成BOSS
    /// <summary>
    /// Only the parameterless constructor assigns this list; the other two leave it null.
    /// </summary>
    public List<EndlessDataClass> endlessDataList;//无尽应用数据

    /// <summary>
    /// Gives empty containers only; gameLevel, actGameLevel and waveData_bossStage stay null.
    /// </summary>
    public BattleEnemyData()
    {
        waveDB = new WaveDb();
        dropRockList = new List<FallingStoneDataClass>();
        endlessDataList = new List<EndlessDataClass>();
    }
    /// <summary>
    /// Activity-level setup: spawn rules come from appear_rule and one boss per usable id in
    /// boss_id_list. Unlike the GameLevel constructor, it neither touches current_hp nor builds a
    /// boss-stage wave.
    /// </summary>
    public BattleEnemyData(GameActivities gl)
    {
        actGameLevel = gl;
        waveDB = new WaveDb(actGameLevel.appear_rule); 
        UnityEngine.Debug.Log("BattleEnemyData. ----------------------------- waveDB.eles.Count ---:" + waveDB.eles.Count);
        foreach (string s in gl.boss_id_list)
        {
            // Empty and "0" entries mean no boss, so ["1001", "0", ""] yields a single boss.
            if (string.IsNullOrEmpty(s) || s == "0")
                continue;
            EnemyDataClass temp = new EnemyDataClass(s, actGameLevel.stage_level);
            spawnBossList.Add(temp);
        }
    }
    /// <summary>
    /// Main-level setup. It builds the normal wave, an optional boss-stage wave, the bosses with
    /// their stats, and the falling-stone list.
    /// </summary>
    public BattleEnemyData(GameLevel gl)
    {
        gameLevel = gl;
        waveDB = new WaveDb(gameLevel.appear_rule);//生成WaveDb，出现规则
        // A boss-stage wave is built only when boss_monster is neither "0" nor empty; otherwise
        // waveData_bossStage stays null.
        if (gameLevel.boss_monster != "0" && !string.IsNullOrEmpty(gameLevel.boss_monster))
        {
            // The empty WaveDb must exist before InitEles fills it from the boss_monster string.
            waveData_bossStage = new WaveDb();//初始化Boss出怪规则
            waveData_bossStage.InitEles(gameLevel.boss_monster);
        }

        foreach (string s in gl.boss_id_array) //boss数组
        {
            if (string.IsNullOrEmpty(s) || s == "0")
                continue;
            // Starting stats come from the local table for this id at the level's stage_level.
            EnemyDataClass temp = new EnemyDataClass(s, gl.stage_level);
            Debuger.Log("远征数据查询  本地查表    bossid-：" + s + "   #gl.stage_level-:" + gl.stage_level + "  #boss 最大血量-:" + temp.hp);
            //远征（通过获取到的xml数据计算血量攻击护甲上限等后修改取代之前读到的值）
            if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)  //远征战斗时初始化
            {
                foreach (BossInfo b in AttributeData.GetIns.mapToAtk_List.expedition_info.boss_list)
                {
                    // Ids are compared as strings. The break means only the first matching entry
                    // is used.
                    if (b.id.ToString() == s)
                    {
                        Debuger.Log("远征数据查询 11703     bossid-：" + s + "  #最大血量-:" + b.max_hp + "  #当前血量-:" + b.cur_hp + "  #物理攻击-:" + b.atk + "  #元素攻击-:" + b.e_atk + "  #物理防御-:" + b.defense + "  #元素防御-:" + b.e_def);
                        temp.hp = b.max_hp;
                        temp.current_hp = b.cur_hp;
                        temp.atk = b.atk;
                        temp.elementAtk = b.e_atk;
                        temp.def = b.defense;
                        temp.elementDef = b.e_def;
                        break;
                    }
                }
            }
            else
            {
                // Outside expeditions a boss always starts at full health, current_hp equal to hp.
                temp.current_hp = temp.hp;
            }
            Debuger.Log("远征数据查询  boss最终数据    bossid-：" + temp.id + "  #最大血量-:" + temp.hp + "  #当前血量-:" + temp.current_hp);
            spawnBossList.Add(temp);
        }

        // The field is never null after this constructor, even when the level has no stones.
        dropRockList = new List<FallingStoneDataClass>();
        if (gameLevel.dropRockList.Count > 0)
        {
            // This assigns the level's own list object, not a copy, so changes through either
            // reference show in both.
            dropRockList = gameLevel.dropRockList;
        }
    }

    /// <summary>
    /// 获取全部敌人资源预先载入 AssertPoolMgr-PoolPreLoaderForEachLevel-SetupForEachLevel
    /// </summary>
    /// <returns></returns>
    public List<string> GetEnemyAssets()
    {
        // Used as a set: writing a key a second time does nothing new, so each asset name is
        // returned once.
        Dictionary<string, bool> assetsDic = new Dictionary<string, bool>();
        List<string> assetsList = new List<string>();

        // The shared counter is emptied first, so afterwards it holds only this level's monsters
        // and bosses.
        BattleDataClass.currentMonsterDic.Clear();
        //查找普通出怪规则内包含的的怪物资源文件
        SearchMonstersAssets(waveDB, ref assetsDic);
        //查找Boss关卡出怪规则内包含的怪物资源文件
        if (waveData_bossStage != null)
        {
            // The boss-stage wave adds its assets and counts to the same dictionary, so overlaps
            // with the normal wave are merged.
            SearchMonstersAssets(waveData_bossStage, ref assetsDic);
        }

        //查找Boss
        if (spawnBossList.Count > 0)
        {
            foreach (EnemyDataClass edc in spawnBossList)
            {
                // Each boss adds its model name. Its count rises by one per entry, so two bosses
                // with id 2001 give a count of 2.
                assetsDic[edc.mod] = true;
                // int.Parse throws a FormatException if a boss id is not numeric, and that would
                // stop the whole asset scan.
                if (BattleDataClass.currentMonsterDic.ContainsKey(int.Parse(edc.id)))
                {
                    BattleDataClass.currentMonsterDic[int.Parse(edc.id)]++;
                }
                else
                {
                    BattleDataClass.currentMonsterDic.Add(int.Parse(edc.id), 1);
                }
            }
        }
        // Keys are copied out before the dictionary is cleared, so the returned list does not
        // depend on it.
        assetsList.AddRange(assetsDic.Keys);
        assetsDic.Clear();

        return assetsList;
    }

    /// <summary>
    /// 查找出怪规则内部怪物的使用到的资源
    /// </summary>
    /// <param name="waveDb"></param>
    /// <param name="assetsDic"></param>
    private void SearchMonstersAssets(WaveDb waveDb, ref Dictionary<string, bool> assetsDic)
    {
        // Walks every element that has monsterDataRef. Falling-stone elements add only their
        // animator and are not counted. Every other element adds its prefab, plus the group
        // parameter for groups, and adds mob_count to its id's total. It also adds each skill's
        // gun and flash ids except "0". Example: two elements with id 7 and mob_count 3 and 5
        // leave currentMonsterDic[7] at 8.
        foreach (WaveElement wb in waveDb.eles)
        {
            if (null != wb.monsterDataRef)
            {
                if (wb.monsterDataRef.type == MonsterRefreshType.FallingStone)
                {
                    assetsDic[wb.monsterDataRef.animator] = true;
                }
                else
                {
                    assetsDic[wb.monsterDataRef.monsterPfb] = true;
                    if (wb.monsterDataRef.type == MonsterRefreshType.Group)
                    {
                        assetsDic[wb.monsterDataRef.parameter] = true;
                    }
                    if (BattleDataClass.currentMonsterDic.ContainsKey(wb.monsterDataRef.id))
                    {
                        BattleDataClass.currentMonsterDic[wb.monsterDataRef.id] += wb.monsterDataRef.mob_count;
                    }
                    else
                    {
                        BattleDataClass.currentMonsterDic[wb.monsterDataRef.id] = wb.monsterDataRef.mob_count;
                    }
                    //怪物的技能，可能会增加他们的预设文件；
                    foreach (Buff_Role b_r in wb.monsterDataRef.monsterData.enemySkills)
                    {
                        if (b_r.gun_id != "0")
                        {
                            assetsDic[b_r.gun_id] = true;
                        }
                        foreach (string flash_id in b_r.AllFlashIdList)
                        {
                            if (flash_id != "0")
                            {
                                assetsDic[flash_id] = true;
                            }
                        }
                    }
                }
            }
        }
    }
}

//用于子弹伤害缓存的类
public class BulletDamageClass
{
    public string id; //子弹ID
    public float atk; //子弹伤害
    public float damageRate; // 伤害系数
    public ElementType damageType; // 伤害类型
    public float attAtk;// 子弹元素攻击数值
    /// <summary>
    /// attAtk is not set here, so it keeps the field default of 0.
    /// </summary>
    public BulletDamageClass()
    {
        id = string.Empty;
        atk = 0;
        damageRate = 0;
        damageType = ElementType.none;
    }

    /// <summary>
    /// attAtk stays 0 with this overload; use the five-argument one when the bullet has elemental
    /// attack.
    /// </summary>
    public BulletDamageClass(string bid, float atk, float rate, ElementType dt = ElementType.none)
    {
        this.id = bid;
        this.atk = atk;
        this.damageRate = rate;
        this.damageType = dt;
    }
    /// <summary>
    /// Same as the overload above, but also stores the elemental attack value used by UpdateValue's
    /// ElementAtk case.
    /// </summary>
    public BulletDamageClass(string bid, float atk, float rate,float attatk, ElementType dt = ElementType.none)
    {
        this.id = bid;
        this.atk = atk;
        this.damageRate = rate;
        this.attAtk = attatk;
        this.damageType = dt;
    }

    /// <summary>
    /// Only Attack and ElementAtk can be changed. Any other type logs an error and leaves every
    /// value as it was; damageRate and damageType cannot be changed here.
    /// </summary>
    public void UpdateValue(EAttributeType attributeType, float val)
    {
        switch (attributeType)
        {
            case EAttributeType.Attack:
                atk = val;
                break;
            case EAttributeType.ElementAtk:
                attAtk = val;
                break;
            default:
                Debug.LogError("属于不支持修改的属性范畴" + attributeType);
                break;
        }
    }
}

//战斗中发送信息的参数类
public class BattleEventArgs
{
    /// <summary>
    /// A receiver sets this to record that the event was handled; nothing in this file reads it.
    /// </summary>
    public bool handler;//是否被处理
    /// <summary>
    /// Each instance gets its own dictionary. Key names and value types are agreed per event
    /// between sender and receiver.
    /// </summary>
    public Dictionary<string, object> Arg = new Dictionary<string, object>();
    public BattleEventArgs()
    {
    }
}

//战斗中事件
public static class BattleMsgCenter
{
    /// <summary>
    /// Static fields live for the whole process, so whatever is assigned here stays in place from
    /// one battle to the next until reassigned.
    /// </summary>
    public static BattleEvent BattleStageReadyHandler;
    //通知玩家开始冲刺
    public static BattleEvent PlayerBeginSprintHandler;
    public static BattleEvent PlayerReadyHandler;
    public static BattleEvent CloseAndOpenUIButtonHandler;
    public static BattleEvent ClickSwitchDragonButtonHandler;//切换宠物事件
    public static BattleEvent StartSwitchDragonHandler;
    /// <summary>
    /// 唤宠CD，参数CDFraction，
    /// </summary>
    public static BattleEvent SwitchDragonCDHandler;
    public static BattleEvent ClearSkillHandler;

    public static BattleEvent EnterRewardHandler;
    /// <summary>
    /// 退出精灵奖励界面  点击离开按钮时
    /// </summary>
    public static BattleEvent ExitRewardHandler;


    /// <summary>
    /// 进入抓宠物关
    /// </summary>
    public static BattleEvent EnterCatchPetStageHandler;
    /// <summary>
    /// 抓宠物成功
    /// </summary>
    public static BattleEvent CatchPetSuccessHandler;
    /// <summary>
    /// 抓宠物失败
    /// </summary>
    public static BattleEvent CatchPetFailHandler;
    /// <summary>
    /// 退出抓宠物关
    /// </summary>
    public static BattleEvent ExitCatchPetStageHandler;
    /// <summary>
    /// 抓宠物倒计时
    /// </summary>
    public static BattleEvent CatchPetCountDownHandler;
    /// <summary>
    /// 抓宠物次数
    /// </summary>
    public static BattleEvent PetLotteryHandler;

    /// <summary>
    /// 敌人收到伤害的时候，结算敌人的护盾
    /// </summary>
    public static BattleEvent EnemyDamageAccountHandler;

    public static BattleEvent MonsterHpChangedHandler;
    public static BattleEvent KilledMonsterHandler;
    public static BattleEvent EnemyDeadHandler;

    public static BattleEvent MobStageStartHandler;
    public static BattleEvent MobWaveStartHandler;
    public static BattleEvent MobWaveEndHandler;
    public static BattleEvent MobNextWaveStartHandler;
    public static BattleEvent ShowLevelEndUIHandler;
    public static BattleEvent CloseLevelEndUIHandler;//关闭关卡结算
    public static BattleEvent MobStageEndHandler;

    public static BattleEvent BossStageStartHandler;
    public static BattleEvent BossSpawnHandler;
    public static BattleEvent OnEnemyBornHandler;
    public static BattleEvent BossHpWillChangeHandler;//boss血量将要发生改变时调用的函数
    //boss血量发生改变时的回调
    public static BattleEvent BossHpChangedHandler;
    public static BattleEvent AbsorbChange;//boss吸收子弹的吸收计量发生改变的回调(bosshp,currentabsorb)
    public static BattleEvent BossModeChangeHandler;//boss进入黄红区域事件
    public static BattleEvent KilledBossHandler;
    public static BattleEvent DestroyBossHandler;
    public static BattleEvent BossStageEndHandler;
    /// <summary>
    /// Boss登场事件播放结束，战斗开始
    /// </summary>
    public static BattleEvent BossShowEndHandler;


    public static BattleEvent ShowDialogHandler;
    public static BattleEvent ShowDialogReturnHandler;
    public static BattleEvent LevelStageEndHandler;
    public static BattleEvent BattleEndHandler;
    public static BattleEvent BattleVictoryHandler;
    public static BattleEvent BattleDefeatHandler;
    public static BattleEvent BattleSpecialEventHandler;
    public static BattleEvent BattleSpecialEventOverHandler;
    public static BattleEvent BeforeBattleVictoryHandler;

    public static BattleEvent RefreshMonstersExHandler;

    public static BattleEvent StopDashHandler;
    public static BattleEvent AttachAllHandler;

    public static BattleEvent ForceQuitHandler;
    public static BattleEvent GamePauseOrResumeHandler;

    public static BattleEvent BossShowLogoHanlder;

    public static BattleEvent ChestAmountChangedHandler;//宝箱数量发生变化(战斗中捡到宝箱)
    public static BattleEvent FightScoreChangedHandler;	//改变战斗力的数值
    public static BattleEvent AddStateForShow;			//添加需要在战斗UI界面进行相应的ICON显示；
    public static BattleEvent RemoveStateForShow;		//添加需要在战斗UI界面进行相应的ICON显示；
    public static BattleEvent GetAwardBox;
    public static BattleEvent SetFloatRatio;

    public static BattleEvent AidCDHandler;

    //hero事件
    public static BattleEvent PlayerHitHandler;
    public static BattleEvent PlayerDamageHandler;
    /// <summary>
    /// The keys listed above are the ones a receiver should look for in BattleEventArgs.Arg for
    /// this event.
    /// </summary>
    public static BattleEvent PlayerHpWillChangeHandler;//角色血量即将发生改变"Args"=="value"/"damage/mp/eleType"(角色技能伤害)/
    public static BattleEvent PlayerHPReduceHandler;
    public static BattleEvent PlayerHPIncreaseHandler;//玩家血量回复
    public static BattleEvent PlayerUIHPChangeHandler;//玩家UI血量发生改变事件
    public static BattleEvent PlayerWillDeadHandler;
    public static BattleEvent PlayerDidDeadHandler;
    public static BattleEvent PlayerDeadSprintHandler;
    public static BattleEvent ShowReliveHandler;
    public static BattleEvent ShowReliveRetureHandler;
    public static BattleEvent PlayerReliveSuccessHandler;
    public static BattleEvent MissileHitHandler;
    public static BattleEvent EnemyHitHandler;
    public static BattleEvent PlayerAtrWillChangeHandler;
    public static BattleEvent PlayerAtrChangedHandler;
    public static BattleEvent OnPlayerAddBuffHandler;
    public static BattleEvent PlayerSPChangeHandler;


    public static BattleEvent ShowTextForUIHandler;
    public static BattleEvent ControlPauseOrResumeHandler;


    public static BattleEvent SafeHandler;
    public static BattleEvent DragonSkillHandler;
    /// <summary>
    /// 幻兽蓄力奥义影响某个伤害结算函数时
    /// </summary>
    public static BattleEvent DragonInterveneHandler;
    /// <summary>
    /// 释放技能
    /// </summary>
    public static BattleEvent ReleaseSkillHandler;
    public static BattleEvent CDEnd;
    public static BattleEvent CDPauseHandler;

    /// <summary>
    /// 创建战斗Qte事件。
    /// </summary>
    public static BattleEvent CreateBattleQTEButtonHandler;
    /// <summary>
    /// Qte触发事件
    /// </summary>
    public static BattleEvent OnBattleQTEButtonClickHandler;
    public static BattleEvent InitBattleQteHandler;
    public static BattleEvent DestroyBattleQteHandler;
    //连击事件
    public static BattleEvent ComboShowHandler;
    public static BattleEvent ComboHideHandler;
    public static BattleEvent ComboChangeHandler;
    public static BattleEvent ComboDiscontinueHandler;



    #region BossSpecailShow

    /// <summary>
    /// BossShow启动为止. 传参数objArg - int    代表事件类型(何种Boss出场)，1：5-6金龙相关，2：P001, 3:16逆鳞28-54,
    /// </summary>
    public static BattleEvent OnBossShowStart;
    /// <summary>
    /// BossShow启动为止。 传入 Transform  摄像机（动画开始时或者停止状态时获取） 
    /// </summary> 
    public static BattleEvent OnBossShowCameraStartMove;
    /// <summary>
    /// BossShow特效播放结束
    /// </summary>
    public static BattleEvent OnBossShowEffectEnd;
    /// <summary>
    /// Boss镜头表现全部结束。
    /// </summary>
    public static BattleEvent OnBossShowAllEnd;
    #endregion
    /// <summary>
    /// The only slot here typed SkillSwitchEvent rather than BattleEvent.
    /// </summary>
    public static SkillSwitchEvent OnSkillSwitch;
    public static BattleEvent OnRunawayEvent;
    public static BattleEvent OnIncreaseATKSpeedEvent;
    public static BattleEvent RoleSpurEvent;
    public static BattleEvent BeyondFriendHandler;
    public static BattleEvent AbsorbItemHandler;
    public static BattleEvent CreateFriendInstanceHandler;
    public static BattleEvent Star1SkillTimeChanged;

    /// <summary>
    /// Logs the current value of a fixed set of event fields at error level, one call each. Some
    /// fields, such as ComboDiscontinueHandler and OnSkillSwitch, are not in the set.
    /// </summary>
    public static void CheckBatDel()
    {
        Debuger.LogError(AbsorbChange);
        Debuger.LogError(AddStateForShow);
        Debuger.LogError(BattleStageReadyHandler);
        Debuger.LogError(BattleVictoryHandler);

        Debuger.LogError(BeforeBattleVictoryHandler);
        Debuger.LogError(BossHpChangedHandler);
        Debuger.LogError(BossHpWillChangeHandler);
        Debuger.LogError(BossModeChangeHandler);
        Debuger.LogError(BossStageEndHandler);

        Debuger.LogError(BossStageStartHandler);
        Debuger.LogError(CDEnd);
        Debuger.LogError(ChestAmountChangedHandler);
        Debuger.LogError(ComboChangeHandler);
        Debuger.LogError(ComboHideHandler);
        Debuger.LogError(ComboShowHandler);
        Debuger.LogError(ControlPauseOrResumeHandler);
        Debuger.LogError(CreateBattleQTEButtonHandler);
        Debuger.LogError(DestroyBattleQteHandler);
        Debuger.LogError(EnemyDamageAccountHandler);
        Debuger.LogError(EnemyDeadHandler);
        Debuger.LogError(EnemyHitHandler);

        Debuger.LogError(FightScoreChangedHandler);
        Debuger.LogError(ForceQuitHandler);
        Debuger.LogError(BattleEndHandler);
        Debuger.LogError(GamePauseOrResumeHandler);
        Debuger.LogError(GetAwardBox);
        Debuger.LogError(InitBattleQteHandler);
        Debuger.LogError(KilledBossHandler);
        Debuger.LogError(KilledMonsterHandler);
        Debuger.LogError(LevelStageEndHandler);


        Debuger.LogError(MobStageEndHandler);
        Debuger.LogError(MobStageStartHandler);
        Debuger.LogError(MobWaveEndHandler);
        Debuger.LogError(MonsterHpChangedHandler);
        Debuger.LogError(OnBattleQTEButtonClickHandler);
        Debuger.LogError(OnBossShowAllEnd);
        Debuger.LogError(OnBossShowCameraStartMove);
        Debuger.LogError(OnBossShowEffectEnd);
        Debuger.LogError(OnBossShowStart);

        Debuger.LogError(OnPlayerAddBuffHandler);
        Debuger.LogError(PlayerAtrChangedHandler);
        Debuger.LogError(PlayerAtrWillChangeHandler);
        Debuger.LogError(PlayerBeginSprintHandler);
        Debuger.LogError(PlayerDamageHandler);
        Debuger.LogError(PlayerDeadSprintHandler);
        Debuger.LogError(PlayerDidDeadHandler);
        Debuger.LogError(PlayerHitHandler);
        Debuger.LogError(PlayerHPReduceHandler);

        Debuger.LogError(PlayerHpWillChangeHandler);
        Debuger.LogError(PlayerReadyHandler);
        Debuger.LogError(PlayerSPChangeHandler);
        Debuger.LogError(PlayerWillDeadHandler);
        Debuger.LogError(RemoveStateForShow);
        Debuger.LogError(ShowDialogHandler);
        Debuger.LogError(ShowDialogReturnHandler);
        Debuger.LogError(ShowReliveHandler);
        Debuger.LogError(ShowReliveRetureHandler);
        Debuger.LogError(DragonSkillHandler);
    }
}


//战斗数据静态类   初始化什么时候调用？进入战斗场景时调用
public static class BattleStatic
{
    /// <summary>
    /// Bullets tracked during the battle; the ClearBulletList overloads destroy the live ones and
    /// then empty the list.
    /// </summary>
    public static List<GameObject> BulletList = new List<GameObject>();

    #region 使用于无尽模式下
    /// <summary>
    /// Number of waves in one endless round. It is used as the loop bound and as the index of the
    /// round's last wave, and Init resets it to 9.
    /// </summary>
    public static int wavePerCount = 9;

    /// <summary>
    /// 0 means no loop has started. Once set, CreateTargetRoundBattleDataClass uses it as the round
    /// number instead of the one passed in.
    /// </summary>
    public static int loopWave;     //一个轮回下的最小波次
    /// <summary>
    /// Goes up by one on each CreateTargetRoundBattleDataClass call made while loopWave is nonzero.
    /// </summary>
    public static int loopTimes;    //当前循环次数

    #endregion
    /// <summary>
    /// Live enemies. ClearBulletList empties their bullet caches, and ClearAllEnemys clears each
    /// one and then the list.
    /// </summary>
    public static List<EnemyBase> monsters = new List<EnemyBase>();

    public static E_LevelModel m_LevelModel;//关卡类型，主关，无尽，拯救，远征

    /// <summary>
    /// Called on entering a battle scene. It only drops references and resets the endless counters;
    /// it destroys no objects and does not change m_LevelModel.
    /// </summary>
    public static void Init()
    {
        monsters.Clear();
        BulletList.Clear();
        loopTimes = 0;
        loopWave = 0;
        wavePerCount = 9;
    }

    #region 战斗中的一些效果
    /// <summary>
    /// 增加战斗奖励，[新道具掉落,道具表,道具数量,道具概率,GM模块]
    /// param int[], int, Vector3 
    /// return void
    /// </summary>
    /// <param name="packagesId"></param>
    /// <param name="position"></param>
    public static void CreateDropPackage_BattleItem(string[] packagesId, Vector3 position)
    {
        EnemyDropData enemyDropData = null;
        string itemId = string.Empty;

        // A null array returns at once; an empty array does nothing.
        if (packagesId == null) return;

        foreach (var id in packagesId)
        {
            // Each package id is resolved on its own, so one array can drop several items at the
            // same position.
            enemyDropData = new EnemyDropData(id);
            itemId = enemyDropData.GetEnemyDropInfo();

            // An empty or "0" result means the package dropped nothing.
            if (itemId != string.Empty && itemId != "0")
            {
                // The item id must be numeric here, or int.Parse throws and the rest of the array
                // is not processed.
                ItemDataClass itemData = new ItemDataClass(int.Parse(itemId));
                var obj = AssetsGetter.Instance.GetAsset(itemData.Item_Model);
                GameObject model = GameObject.Instantiate(obj) as GameObject;
                Transform trans = model.transform;
                trans.position = position;
                trans.localScale = Vector3.one;
                // Stores the item id on the spawned model through Identity, adding that component
                // if it is not already there.
                NGUITools.AddMissingComponent<Identity>(model).SetId(itemId);
            }
        }
    }

    //创建钻石
    public static void CreateJewelry(Transform tg, Quaternion rotation, GameObject prefab)
    {
        // The pool is addressed by the prefab's name, so the prefab must be registered in
        // ObjectPoolManager under that name.
        string n = prefab.name;
        GameObject go = ObjectPoolManager.instance.Spawner(n, tg.position, rotation);
        // Every call adds one to the battle's yellow crystal count, including calls made from
        // ClearBulletList(prefab).
        BattleDataChecker.checker.safelog.YellowCrystalCount++;
    }
    /// <summary>
    /// 创建宝箱
    /// </summary>
    /// <param name="box_id"></param>
    /// <param name="position"></param>
    /// <param name="rotation"></param>
    /// <returns></returns>
    public static GameObject CreateOneBox(int box_id, Vector3 position, Quaternion rotation)
    {
        // This lookup is outside the try, so an exception from ItemDataClass goes to the caller
        // instead of returning null.
        ItemDataClass itemData = new ItemDataClass(box_id);

        try
        {
            // Any exception while loading or instantiating the model is logged and turned into a
            // null return.
            GameObject monsterPrefab = GameObject.Instantiate(AssetsGetter.Instance.GetAsset(itemData.Item_Model)) as GameObject;
            if (monsterPrefab)
            {
                Transform t = monsterPrefab.transform;
                t.localScale = Vector3.one;
                t.position = position;
                t.rotation = rotation;
            }
            // The object is returned even when the truthiness check failed; in that case position
            // and rotation were not applied.
            return monsterPrefab;
        }
        catch (System.Exception e)
        {
            Debug.LogError("Error status:" + e.ToString());
            return null;
        }
    }


    /// <summary>
    /// Builds one endless round and appends its waves to endlessDataList. It then recounts
    /// currentMonsterDic from the whole list and appends asset names to assetsName. It stores the
    /// round to use next time in loopWave.
    /// </summary>
    public static void CreateTargetRoundBattleDataClass(int round, int force, ref List<EndlessDataClass> endlessDataList, ref List<string> assetsName)
    {
        // Keeps the round as passed in, because the award lookup below still uses it after round
        // may be replaced by loopWave.
        int waveRound = round;      
        string wave = string.Empty;
        if (loopWave != 0)
        {
            round = loopWave;
            loopTimes++;
        }
        for (int i = 1; i <= wavePerCount; i++)
        {
            // Wave keys join the round number and a two-digit index: round 3 gives "301" to "309",
            // and round 12 gives "1201" to "1209". Keys missing from GameData.endlessDataList are
            // skipped.
            wave = round.ToString() + i.ToString("D2");
            if (GameData.endlessDataList.ContainsKey(wave))
            {
                EndlessDataClass endlessDc = new EndlessDataClass(wave, force);
                try
                {
                    if (endlessDc.refreshType == RefreshType.Reward)
                    {
                        if (AttributeData.GetIns.mapToAtk_List.awardstage.Count > 0)
                        {
                            // Reward waves take the award for the original round: waveRound 1
                            // reads awardstage[0], waveRound 2 reads awardstage[1].
                            endlessDc.SetAwardData(AttributeData.GetIns.mapToAtk_List.awardstage[waveRound - 1].type, AttributeData.GetIns.mapToAtk_List.awardstage[waveRound - 1].award);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Debug.Log("Error!!----CreateOneLevelDataList" + e.ToString());
                    // If the award lookup throws, for example when waveRound is beyond
                    // awardstage's length, the wave gets type 0 and amount 0 instead.
                    endlessDc.SetAwardData(0, 0);
                }
                endlessDataList.Add(endlessDc);
            }
        }
        
        // Reads the entry at index wavePerCount - 1 of the whole list, which is this round's last
        // wave only if the list started empty and all nine keys existed. With fewer entries the
        // index throws.
        loopWave = endlessDataList[wavePerCount-1].loopid;

        Dictionary<string, bool> assetsNameDic = new Dictionary<string, bool>();
        // The counter is rebuilt from every entry in endlessDataList, including any that were
        // there before this call.
        BattleDataClass.currentMonsterDic.Clear();

        // Works like SearchMonstersAssets, with one difference: falling-stone elements here also
        // add their prefab and are counted, on top of their animator.
        for (int m = 0; m < endlessDataList.Count; m++)
        {
            if (endlessDataList[m].useWave != null)
            {
                foreach (WaveElement wb in endlessDataList[m].useWave.eles)
                {
                    if (wb.monsterDataRef != null)
                    {
                        assetsNameDic[wb.monsterDataRef.monsterPfb] = true;
                        if (wb.monsterDataRef.type == MonsterRefreshType.Group)
                        {
                            assetsNameDic[wb.monsterDataRef.parameter] = true;
                        }
                        if (BattleDataClass.currentMonsterDic.ContainsKey(wb.monsterDataRef.id))
                        {
                            BattleDataClass.currentMonsterDic[wb.monsterDataRef.id] += wb.monsterDataRef.mob_count;
                        }
                        else
                        {
                            BattleDataClass.currentMonsterDic[wb.monsterDataRef.id] = wb.monsterDataRef.mob_count;
                        }


                        foreach (Buff_Role b_r in wb.monsterDataRef.monsterData.enemySkills)
                        {
                            if (b_r.gun_id != "0")
                            {
                                assetsNameDic[b_r.gun_id] = true;
                            }
                            foreach (string flash_id in b_r.AllFlashIdList)
                            {
                                if (flash_id != "0")
                                {
                                    assetsNameDic[flash_id] = true;
                                }
                            }
                        }

                        if (wb.monsterDataRef.type == MonsterRefreshType.FallingStone)
                        {
                            assetsNameDic[wb.monsterDataRef.animator] = true;
                        }
                    }
                }
            }
            //功能添加
            if (endlessDataList[m].useWaveInBossStage != null)
            {
                foreach (WaveElement wb in endlessDataList[m].useWaveInBossStage.eles)
                {
                    if (wb.monsterDataRef != null)
                    {
                        assetsNameDic[wb.monsterDataRef.monsterPfb] = true;
                        if (wb.monsterDataRef.type == MonsterRefreshType.Group)
                        {
                            assetsNameDic[wb.monsterDataRef.parameter] = true;
                        }
                        if (BattleDataClass.currentMonsterDic.ContainsKey(wb.monsterDataRef.id))
                        {
                            BattleDataClass.currentMonsterDic[wb.monsterDataRef.id] += wb.monsterDataRef.mob_count;
                        }
                        else
                        {
                            BattleDataClass.currentMonsterDic[wb.monsterDataRef.id] = wb.monsterDataRef.mob_count;
                        }
                        foreach (Buff_Role b_r in wb.monsterDataRef.monsterData.enemySkills)
                        {
                            if (b_r.gun_id != "0")
                            {
                                assetsNameDic[b_r.gun_id] = true;
                            }
                            foreach (string flash_id in b_r.AllFlashIdList)
                            {
                                if (flash_id != "0")
                                {
                                    assetsNameDic[flash_id] = true;
                                }
                            }
                        }
                    }
                }
            }
            //功能添加end
            if (endlessDataList[m].BossData != null)
            {
                assetsNameDic[endlessDataList[m].BossData.mod] = true;
                // A boss sets its id's count to 1 rather than adding to it, so repeated bosses
                // with one id still count as 1.
                BattleDataClass.currentMonsterDic[int.Parse(endlessDataList[m].BossData.id)] = 1;
            }
            // Pet data adds assets only and leaves currentMonsterDic unchanged.
            if (endlessDataList[m].usePetData != null)
            {
                assetsNameDic[endlessDataList[m].usePetData.monsterPfb] = true;
                if (endlessDataList[m].usePetData.type == MonsterRefreshType.Group)
                {
                    assetsNameDic[endlessDataList[m].usePetData.parameter] = true;
                }
                foreach (Buff_Role b_r in endlessDataList[m].usePetData.monsterData.enemySkills)
                {
                    if (b_r.gun_id != "0")
                    {
                        assetsNameDic[b_r.gun_id] = true;
                    }
                    foreach (string flash_id in b_r.AllFlashIdList)
                    {
                        if (flash_id != "0")
                        {
                            assetsNameDic[flash_id] = true;
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(endlessDataList[m].useRewardAsset))
            {
                assetsNameDic[endlessDataList[m].useRewardAsset] = true;
            }
            // refreshDB adds an asset only for the falling-stone type, and then only its animator.
            if (endlessDataList[m].refreshDB != null)
            {
                if (endlessDataList[m].refreshDB.type == MonsterRefreshType.FallingStone)
                {
                    assetsNameDic[endlessDataList[m].refreshDB.animator] = true;
                }
            }
            // The set is emptied after each entry, so names are unique within one entry only. If
            // two entries use prefab "A", assetsName receives "A" twice.
            assetsName.AddRange(assetsNameDic.Keys);
            assetsNameDic.Clear();

        }       
    }
    #endregion
    /// <summary>
    /// Each live bullet gets a "ClearBullet" message before it is destroyed. DontRequireReceiver
    /// keeps bullets without that method from raising an error. Destroyed or null entries are
    /// skipped.
    /// </summary>
    public static void ClearBulletList()
    {
        foreach (GameObject go in BulletList)
        {
            if (go)
            {
                go.SendMessage("ClearBullet", SendMessageOptions.DontRequireReceiver);
                GameObject.Destroy(go);
            }
        }

        // Enemies keep their own bullet caches, so these are emptied to avoid holding objects
        // about to be destroyed.
        foreach (EnemyBase eb in monsters)
        {
            if (eb)
            {
                eb.mCacheBulletsList.Clear();
            }
        }

        BulletList.Clear();
    }

    /// <summary>
    /// Same teardown as the overload above, but each live bullet becomes a pooled pickup at its own
    /// position and adds to the crystal count, instead of receiving "ClearBullet".
    /// </summary>
    public static void ClearBulletList(GameObject prefab)
    {
        foreach (GameObject go in BulletList)
        {
            if (go)
            {
                CreateJewelry(go.transform, Quaternion.identity, prefab);
                GameObject.Destroy(go);
            }
        }

        foreach (EnemyBase eb in monsters)
        {
            if (eb)
            {
                eb.mCacheBulletsList.Clear();
            }
        }

        BulletList.Clear();
    }
    public static void ClearAllEnemys()
    {
        // Bullets go first, so the enemy caches are already empty before each enemy's Clear runs.
        ClearBulletList();
        for (int i = 0, j = monsters.Count; i < j; i++)
        {
            // Null entries are skipped, and the list is emptied afterwards either way.
            if (monsters[i] == null)
                continue;
            monsters[i].Clear();
        }
        monsters.Clear();
    }
}
