/*
 * Runs the end of a battle and its settlement by listening on BattleMsgCenter for boss death,
 * dialog return and forced quit. A boss death waits 3 seconds (1 in Endless) and then asks for
 * dialog state 3. When a dialog returns with stage_3, OnVictory runs and leads to LevelEndTag. A
 * stage_1 return starts the round countdown instead. A forced quit waits 0.5 seconds, then
 * OnFightDefeat scores the level and OnBattleAccout(false) fills BattleDataClass.awardData, raises
 * BattleEndHandler, clears the shared static battle data and leaves the scene. The state it shares
 * lives in BattleDataClass, LevelAccount and BattleDataChecker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// LevelStageManager：
/// 1. 关卡信息配置表，eg：具体每关怪物的波数、类型
/// 2. 提供关卡的进度、进行各种事件触发（eg：对话）
/// </summary>
public class LevelStageManager : MonoBehaviour
{
    /// <summary>
    /// Set to the latest instance in Awake and cleared in OnDestroy, so it reads null before Awake
    /// and after this manager is destroyed.
    /// </summary>
    public static LevelStageManager Ins;
    private int m_iCountDown;//关卡进行中回合倒计时
    /// <summary>
    /// Reset to false in Start and set to true only by ForcedQuitBattle.
    /// </summary>
    public bool isForceQuit;
    private void Awake()
    {
        Ins = this;
        // Each Awake adds another BattleExpeditionEx to this same GameObject.
        gameObject.AddComponent<BattleExpeditionEx>();
    }
    // Use this for initialization
    void Start ()
    {
        isForceQuit = false;
        // These subscriptions are removed in OnDestroy; otherwise the static events would keep
        // calling into the destroyed component and starting coroutines on it.
        BattleMsgCenter.BossStageEndHandler += OnBossDead;
        BattleMsgCenter.ShowDialogReturnHandler += EndOfDialog;
        BattleMsgCenter.ForceQuitHandler += ForcedQuitBattle;
    }
    private void OnDestroy()
    {
        BattleMsgCenter.BossStageEndHandler -= OnBossDead;
        BattleMsgCenter.ShowDialogReturnHandler -= EndOfDialog;
        BattleMsgCenter.ForceQuitHandler -= ForcedQuitBattle;

        if(Ins != null)
            Ins = null;
    }
    /// <summary>
    /// Bullets are cleared in every mode. Outside Endless, the player is also made invincible,
    /// firing stops at game_ending priority, UI buttons are hidden (value false), and the dialog
    /// comes after 3 seconds. In Endless only a 1 second delay follows.
    /// </summary>
    void OnBossDead(GameObject tg, BattleEventArgs e)
    {
        BattleStatic.ClearBulletList();

        if (AttributeData.GetIns.currentBattleType != EBattleLevelStageType.Endless)
        {
            //首先玩家无敌，发送玩家 关卡结束
            PlayerManager.instance.isInvic = 1;
            PlayerManager.instance.StopFireByPriority(PlayerManager.FirePriority.game_ending);
            if (BattleMsgCenter.CloseAndOpenUIButtonHandler != null)
            {
                // The incoming args are replaced with a fresh object, so whatever the boss event
                // carried is never read here.
                e = new BattleEventArgs();
                e.Arg["value"] = false;
                BattleMsgCenter.CloseAndOpenUIButtonHandler(gameObject, e);
            }
            //延时触发对话
            StartCoroutine(ShowDialogDelay(3));
        }
        else
            StartCoroutine(ShowDialogDelay(1));
    }

    /// <summary>
    /// Waits t seconds of scaled time, then raises ShowDialogHandler with state 3. If nothing
    /// listens, no dialog is shown and nothing continues the flow from here.
    /// </summary>
    IEnumerator ShowDialogDelay(float t)
    {
        yield return new WaitForSeconds(t);
        if (BattleMsgCenter.ShowDialogHandler!=null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("state", 3);
            BattleMsgCenter.ShowDialogHandler(null, e);
        }
    }
    /// <summary>
    /// Marks the round as ended by the player leaving (RoundEndType 2), then settles as a defeat
    /// after a short delay.
    /// </summary>
    void ForcedQuitBattle(GameObject tg, BattleEventArgs e)
    {
        isForceQuit = true;
        BattleDataChecker.checker.safelog.RoundEndType = 2;//玩家逃跑
        
        StartCoroutine(QuitGameDelay());
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so with Time.timeScale at 0 OnFightDefeat is never reached.
    /// </summary>
    public IEnumerator QuitGameDelay()
    {
        yield return new WaitForSeconds(0.5f);
        OnFightDefeat();
    }
    void EndOfDialog(GameObject tg, BattleEventArgs e)
    {
        // Arg["state"] must hold a boxed int, or the unboxing cast throws. States other than the
        // two cases are ignored.
        switch ((E_LevelModel)(int)e.Arg["state"])
        {
            case E_LevelModel.stage_1:
                //开始倒计时
                m_iCountDown = GetBattleLimiteTime();
                StartCoroutine(StartTime());

                break;
            case E_LevelModel.stage_3:
                StartCoroutine(OnVictory());
                break;
        }
    }

    /// <summary>
    /// Does nothing in Endless. Otherwise it sends pause/resume with value false, raises AttachAll
    /// with the player object and waits 2 seconds, then calls LevelEndTag.
    /// </summary>
    IEnumerator OnVictory()
    {
        if (AttributeData.GetIns.currentBattleType != EBattleLevelStageType.Endless)
        {
            if (BattleMsgCenter.ControlPauseOrResumeHandler != null)
            {
                BattleEventArgs ea = new BattleEventArgs();
                ea.Arg.Add("value", false);
                BattleMsgCenter.ControlPauseOrResumeHandler(gameObject, ea);
            }

            if (BattleMsgCenter.AttachAllHandler != null)
            {
                BattleEventArgs e = new BattleEventArgs();
                BattleMsgCenter.AttachAllHandler(BattleSceneStaticRef.instance.Me, e);

                // The 2 second wait happens only when an AttachAll listener exists; otherwise
                // LevelEndTag runs in the same frame.
                yield return new WaitForSeconds(2);
            }

            LevelEndTag();
        }
    }
    /// <summary>
    /// Announces level end (state 3) and folds this level's score into the totals. Outside Endless
    /// it then raises BeforeBattleVictoryHandler. AccountLevelScore adds with +=, so calling this
    /// and also OnFightDefeat would count the level twice.
    /// </summary>
    public void LevelEndTag()
    {
        if (BattleMsgCenter.LevelStageEndHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg["state"] = 3;
            BattleMsgCenter.LevelStageEndHandler(null, e);
        }
        
        //战斗结算转移
        AccountLevelScore();

        if (AttributeData.GetIns.currentBattleType != EBattleLevelStageType.Endless)
        {
            if (BattleMsgCenter.BeforeBattleVictoryHandler != null)
            {
                BattleEventArgs e = new BattleEventArgs();
                // Only activity battles fill the args: kills made and the monster target read from
                // the activity config keyed by sLevel_UseKey. Other modes send empty args.
                if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)//活动关
                {
                    e.Arg["actualCount"] = LevelAccount.GetIns().killMonsters;
                    GameActivities ga = new GameActivities(AttributeData.GetIns.sLevel_UseKey);
                    e.Arg.Add("maxCount", ga.monster_num);
                }
                BattleMsgCenter.BeforeBattleVictoryHandler(null, e);
            }
        }
    }
    /// <summary>
    /// The defeat event is raised with null args, so its listeners must not read them. Settlement
    /// then runs with result false.
    /// </summary>
    public void OnFightDefeat()
    {
        if (BattleMsgCenter.BattleDefeatHandler != null)
            BattleMsgCenter.BattleDefeatHandler(gameObject, null);
        AccountLevelScore();
        OnBattleAccout(false);
    }

    #region 结算
    /// <summary>
    /// Adds this level's combo, kill and item scores to the running playerData totals. fightScore
    /// grows by (kill + gem) × rate + combo. For example, kill 100, gem 20, rate 2 and combo 30 add
    /// 270. Each call adds again.
    /// </summary>
    public void AccountLevelScore()
    {
        BattleDataClass.playerData.comboScore += LevelAccount.GetIns().maxComboScore;//玩家每关积分
        BattleDataClass.playerData.killMobScore += LevelAccount.GetIns().killMonstersScore;
        BattleDataClass.playerData.itemScore += LevelAccount.GetIns().gemStoneScore;
        //战斗结算总积分 = (怪物击杀积分 + 钻石掉落积分) * 积分倍率 + 战斗内所有Combo额外积分（总和）
        LevelAccount.GetIns().score = LevelAccount.GetIns().GetLevelSumScore(BattleDataClass.playerData.scorceRate);
        BattleDataClass.playerData.fightScore += (LevelAccount.GetIns().killMonstersScore + LevelAccount.GetIns().gemStoneScore) *
                                                BattleDataClass.playerData.scorceRate + LevelAccount.GetIns().maxComboScore;

        // The int cast drops any fractional part of fightScore.
        LevelAccount.GetIns().totalScore = (int)BattleDataClass.playerData.fightScore;
    }


    /// <summary>
    /// Copies the shared static battle data into awardData and the check data, sets the outcome per
    /// battle mode, and raises BattleEndHandler. Only after that does it clear that data, release
    /// assets and leave the scene, so listeners still see a filled awardData.
    /// </summary>
    public void OnBattleAccout(bool result)
    {       
        BattleDataClass.awardData.score = (int)BattleDataClass.playerData.fightScore;//总积分
        BattleDataClass.awardData.battledata.use_skill_times = BattleDataClass.playerData.useSkillTimes;//使用技能(战斗模型中的召唤)次数
        BattleDataClass.awardData.battledata.use_exchange_dragon_times = BattleDataClass.playerData.useHLTimes;//换龙次数
        //记录怪物的击杀数
        int score = 0;
        // kill_monsters accumulates every key's count, but coin score counts only keys found in
        // the grade table. For example, kills {a:3, b:2} with grade {a:10} add 5 kills and a score
        // of 30.
        foreach (string k in BattleDataClass.killedMonstersTable.Keys)
        {
            int num = BattleDataClass.killedMonstersTable[k];
            BattleDataClass.awardData.battledata.kill_monsters += num;
            if (BattleDataClass.singleMonsterGradeTable.ContainsKey(k))
                score += num * BattleDataClass.singleMonsterGradeTable[k];
        }

        BattleDataClass.awardData.battledata.create_monsters = (int)BattleDataClass.playerData.createMonsters;
        // Only activity battles turn the graded kill score into coins and compare kills made
        // against monsters created.
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
        {
            //记录战斗得到的金币
            BattleDataClass.awardData.coin = score;
            // 防秒杀测试
            if (BattleDataClass.playerData.createMonsters < BattleDataClass.awardData.battledata.kill_monsters)
            {
                // Recorded when more monsters were killed than were created.
                BattleDataClass.awardData.battledata.cheat_report.type.Add(5);//csv
            }
        }

       

        //食材收集
        foreach (int k in BattleDataClass.foodProduct_Dic.Keys)
        {
            proto_file.game.dragon.Item it = new proto_file.game.dragon.Item();
          
            it.itemid = k.ToString();
            it.num = BattleDataClass.foodProduct_Dic[k];
            BattleDataClass.awardData.food.Add(it);

        }
        
        //燃料碎片、金币的收集
        foreach (int k in BattleDataClass.crystalTable.Keys)
        {
            proto_file.game.dragon.DropInBattle itds = new proto_file.game.dragon.DropInBattle();
            itds.item_id = k;
            itds.count = BattleDataClass.crystalTable[k];
            BattleDataChecker.checker.dfc.items.Add(itds);//通用Check...收集的碎片没有转到奖励，以道具的方式

        }
        //使用的道具统计
        foreach (int k in PlayerManager.instance.useItemDict.Keys)
        {
            proto_file.game.dragon.DropInBattle itds = new proto_file.game.dragon.DropInBattle();
            itds.item_id = k;
            itds.count = PlayerManager.instance.useItemDict[k];
            BattleDataChecker.checker.dfc.items.Add(itds);
        }
        
        //记录战斗结束所剩的总血量
        BattleDataClass.awardData.battledata.end_hp = (int)BattleDataClass.playerData.endHP;
        BattleDataClass.awardData.data_for_safe_tlog = BattleDataChecker.checker.safelog;
        BattleDataClass.awardData.data_check = BattleDataChecker.checker.dfc;
        BattleDataClass.awardData.data_check.monster_cipher = AntiCheatInstance.instance.monsterHpAnti;
        BattleDataClass.awardData.data_check.invincible_time = BattleDataChecker.checker.dfc.invincible_time;
        // The boss list is appended, not replaced.
        BattleDataClass.awardData.data_check_boss.AddRange(BattleDataChecker.checker.bosslist);
        Debug.Log("-------战斗结算：" + BattleDataClass.awardData.data_check.monster_cipher);
        //作弊记录
        if (BattleDataClass.awardData.battledata.cheat_report.type.Count > 0)
        {
            foreach (int i in BattleDataClass.awardData.battledata.cheat_report.type)
            {
                Debug.Log("------cheat type:" + i);
            }
        }

        //检查关卡模式，分类给予对应地方
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
        {
            AttributeData.GetIns.iGameOverID = result ? EBattleLevelOverStage.BattleLevel_3 : EBattleLevelOverStage.BattleLevel_4;
            BattleDataClass.awardData.result = result;
            CPermanentUI.getPerInstance.newGameMapAtk_End();//清空buff缓存
        }
        else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Newbie)
        {
            AttributeData.GetIns.iGameOverID = EBattleLevelOverStage.Null;
        }
        else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Endless)
        {
            BattleDataClass.awardData.result = true;
            AttributeData.GetIns.iGameOverID = EBattleLevelOverStage.BattleLevel_Endless;
            CPermanentUI.getPerInstance.newGameMapAtk_End();//清空buff缓存
        }
        else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.MainLine)
        {
            AttributeData.GetIns.iGameOverID = result ? EBattleLevelOverStage.BattleLevel_1 : (EBattleLevelOverStage)0;
            BattleDataClass.awardData.result = result;
            CPermanentUI.getPerInstance.newGameMapAtk_End();//清空buff缓存
        }
        else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)
        {
            AttributeData.GetIns.iGameOverID = result ? EBattleLevelOverStage.BattleLevel_5 : EBattleLevelOverStage.BattleLevel_6;
            BattleDataClass.awardData.result = result;
            CPermanentUI.getPerInstance.newGameMapAtk_End();//清空buff缓存
        }
        else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.DragonTrial)
        {
            AttributeData.GetIns.iGameOverID = result ? EBattleLevelOverStage.BattleLevel_1 : (EBattleLevelOverStage)0;
            BattleDataClass.awardData.result = result;
        }

        Debug.Log("screen shot pass!");
        // Raised with null sender and args before BattleDataClass.Clear, while awardData is still
        // filled.
        if (BattleMsgCenter.BattleEndHandler != null)
            BattleMsgCenter.BattleEndHandler(null, null);//产出奖励（调用BattleMsg产出接口）

        BattleStatic.monsters.Clear();
        //清除
        BattleDataClass.Clear();
        LevelAccount.GetIns().Clear();

        AssetsGetter.Instance.ReleaseAllAsset();//释放掉插入的资源

        JumpToMainScene();//进入游戏主界面
    }

    /// <summary>
    /// The Newbie battle clears all asset bundles and asset lists and hands off through
    /// OnGreatBattleEndResponse. Every other mode loads the main interface through goTo_Level.
    /// </summary>
    public void JumpToMainScene()
    {
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Newbie)
        {
            AssetBundleManager.ClearAll();
            AssetsGetter.Instance.ClearAllDataList();

            //新手完成向登陆场景传递
            if (GameLogic.Delegate.OnGreatBattleEndResponse != null)
                GameLogic.Delegate.OnGreatBattleEndResponse();
        }
        else
            CPermanentUI.getPerInstance.goTo_Level(useSceneName.Maininterface);
    }
    #endregion

    #region 关卡实时倒计时
    /// <summary>
    /// Writes take effect on a running StartTime loop, because it reads the field each second.
    /// </summary>
    public int ICountDown
    {
        get
        {
            return m_iCountDown;
        }

        set
        {
            m_iCountDown = value;
        }
    }
    /// <summary>
    /// Counts down once per second until the value is not above zero; a start of 3 reaches 0 after
    /// 3 seconds. A start of 0 or less ends at once.
    /// </summary>
    IEnumerator StartTime()
    {
        while (m_iCountDown > 0)
        {
            yield return new WaitForSeconds(1); //一秒跑一次
            m_iCountDown--;
        }
    }
    /// <summary>
    /// Only activity battles read limite_tiem from the activity config; every other mode returns 0.
    /// </summary>
    int GetBattleLimiteTime()
    {
        int num = 0;
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
        {
            GameActivities activity = new GameActivities(AttributeData.GetIns.sLevel_UseKey);
            num = activity.limite_tiem;
        }

        return num;
    }
    #endregion
}
