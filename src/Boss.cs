/*
 * Drives a boss enemy's life cycle on top of EnemyBase. InitEnemyData records spawn statistics and
 * announces the starting HP, SetEnemyHp applies and reports each hit, and OnDead runs once to
 * disable hit boxes, log score, play the death animation and schedule DestroyBoss. Listeners on
 * BattleMsgCenter's static events can take over damage through the will-change event, react to HP
 * changes and kills, and cause a rage drop through the mode-change subscription made in Awake. The
 * kill time is measured from Awake in real time, and the running min/max statistics in the safelog
 * treat zero as unset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Boss
/// </summary>
public class Boss : EnemyBase
{
    /// <summary>
    /// Its length, read in Start, becomes destroytime, the delay between OnDead and DestroyBoss;
    /// without a clip the base value stays.
    /// </summary>
    public AnimationClip dieClip;
    /// <summary>
    /// Real-time stamps, unaffected by Time.timeScale, taken in Awake and OnDead; their difference,
    /// truncated to whole seconds, is the reported kill time.
    /// </summary>
    private float realStartTime;
    private float realEndTime;
    /// <summary>
    /// Supplies cacheAnimator, whose animators receive the Die trigger in OnDead.
    /// </summary>
    private Ref_Boss m_ref;
    /// <summary>
    /// Every BoxCollider2D on this object and its children, gathered once in Awake and disabled on
    /// death.
    /// </summary>
    private BoxCollider2D[] _2Dcolliders;

	private void Awake()
	{
		base.Awake();
        m_ref = gameObject.GetComponent<Ref_Boss>();
        _2Dcolliders = gameObject.GetComponentsInChildren<BoxCollider2D>();

        realStartTime = Time.realtimeSinceStartup;
        realEndTime = 0;
        // The handler is a static event, so the matching removal in OnDestroy keeps a destroyed
        // boss from being called.
        BattleMsgCenter.BossModeChangeHandler += this.OnBossModeChange;
        
	}

    void OnDestroy()
    {
        base.OnDestroy();
        BattleMsgCenter.BossModeChangeHandler -= this.OnBossModeChange;
    }

    // Use this for initialization
    void Start()
    {
        if (dieClip)
        {
            base.destroytime = dieClip.length;
        }
    }

    /// <summary>
    /// 用数据初始化本对象
    /// </summary>
    /// <param name="e"></param>
    public override void InitEnemyData(EnemyDataClass e)
    {
        base.InitEnemyData(e);
        // Parkour bosses are not counted as created monsters, though the boss statistics below
        // still run for them.
        if (enemyData.enemyType != MonsterType.parkour)
        {
            BattleDataClass.playerData.createMonsters++;
        }

        // start 【 生成boss统计 】 
        BattleDataChecker.checker.safelog.RoundBossCount++;
        // HP is truncated to int for the statistics; e.g. 1500.9 is logged as 1500.
        int tempBossHpInt = (int)e.hp;
        // Zero means no value yet, so the first boss fills both bounds; with HPs 800, 500, 1200
        // Max ends at 1200 and Min at 500.
        if (BattleDataChecker.checker.safelog.RoundBossHPMax == 0)
        {
            BattleDataChecker.checker.safelog.RoundBossHPMax = tempBossHpInt;
        }
        else if (BattleDataChecker.checker.safelog.RoundBossHPMax < tempBossHpInt)
        {
            BattleDataChecker.checker.safelog.RoundBossHPMax = tempBossHpInt;
        }

        if (BattleDataChecker.checker.safelog.RoundBossHPMin == 0)
        {
            BattleDataChecker.checker.safelog.RoundBossHPMin = tempBossHpInt;
        }
        else if (BattleDataChecker.checker.safelog.RoundBossHPMin > tempBossHpInt)
        {
            BattleDataChecker.checker.safelog.RoundBossHPMin = tempBossHpInt;
        }
        BattleDataChecker.checker.safelog.RoundBossHPTotal += tempBossHpInt;
        // Each spawned boss HP is appended to a running string via AppendFloatStr.
        BattleDataChecker.checker.safelog.RoundBossPlanHp = BattleUtils.AppendFloatStr(BattleDataChecker.checker.safelog.RoundBossPlanHp, e.hp);
        // end 【 生成boss统计 】 


        if (BattleMsgCenter.BossHpChangedHandler != null)
        {
            QtResult result = new QtResult();
            result.value = hp;
            BattleEventArgs args = new BattleEventArgs();
            // Ratio of remaining to maximum HP, e.g. 750 / 1000 gives 0.75; the same keys are sent
            // after every applied hit.
            args.Arg.Add("hp", hp / maxHp);
            args.Arg.Add("result", result);
            args.Arg.Add("score", enemyData.score);
            args.Arg.Add("rest_hp", hp);
            args.Arg.Add("max_hp", maxHp);
            BattleMsgCenter.BossHpChangedHandler(gameObject, args);
        }
    }

    /// <summary>
    /// 设置血量
    /// </summary>
    /// <param name="qlt"></param>
    public override void SetEnemyHp(QtResult qlt)
    {
        // Hits after death are ignored, so the kill path can't run twice.
        if (isdead)
        {
            return;
        }
        base.SetEnemyHp(qlt);
        BattleEventArgs args = new BattleEventArgs();
        args.Arg.Add("result", qlt);
        if (BattleMsgCenter.BossHpWillChangeHandler != null)
        {
            // Listeners can claim the hit by setting args.handler; the boss then changes no HP,
            // statistics or death state itself.
            BattleMsgCenter.BossHpWillChangeHandler(gameObject, args);
        }
        //需要父节点来减血    如果子节点(buff脚本)没有handler
        if (!args.handler)
        {
            // The damage counted is the size of the change capped at the remaining HP: with 40 HP
            // left a -100 hit counts as 40.
            float damage = Mathf.Min(Mathf.Abs(qlt.value), hp);
            LevelAccount.GetIns().sumDamage += damage;


            // start 【 对boss伤害统计 】
            int tempBossReduceHPInt = (int)damage;
            if (BattleDataChecker.checker.safelog.RoundBossReduceHPMin == 0)
            {
                BattleDataChecker.checker.safelog.RoundBossReduceHPMin = tempBossReduceHPInt;
            }
            else if (BattleDataChecker.checker.safelog.RoundBossReduceHPMin > tempBossReduceHPInt)
            {
                BattleDataChecker.checker.safelog.RoundBossReduceHPMin = tempBossReduceHPInt;
            }

            if (BattleDataChecker.checker.safelog.RoundBossReduceHPMax == 0)
            {
                BattleDataChecker.checker.safelog.RoundBossReduceHPMax = tempBossReduceHPInt;
            }
            else if (BattleDataChecker.checker.safelog.RoundBossReduceHPMax < tempBossReduceHPInt)
            {
                BattleDataChecker.checker.safelog.RoundBossReduceHPMax = tempBossReduceHPInt;
            }
            BattleDataChecker.checker.safelog.RoundBossReduceHPTotal += tempBossReduceHPInt;
            BattleDataChecker.checker.safelog.RoundBossBeAttackCount++;

            // Only Normal-source hits feed the dfc damage and hit totals; the safelog totals above
            // take every source.
            if (qlt.source == EnumDamageSource.Normal)
            {
                BattleDataChecker.checker.dfc.create_damage += tempBossReduceHPInt;
                BattleDataChecker.checker.dfc.hit_count += 1; 
            }
            // end 【 对boss伤害统计 】

            hp += qlt.value;

            // Negative values damage and positive ones heal; the result is clamped to 0..maxHp.
            if (hp > maxHp)
            {
                hp = maxHp;
            }
            if (hp < 0)
            {
                hp = 0;
            }

            if (BattleMsgCenter.BossHpChangedHandler != null)
            {
                args = new BattleEventArgs();
                args.Arg.Add("hp", hp / maxHp);
                args.Arg.Add("result", qlt);
                args.Arg.Add("score", enemyData.score);
                args.Arg.Add("rest_hp", hp);
                args.Arg.Add("max_hp", maxHp);
                BattleMsgCenter.BossHpChangedHandler(gameObject, args);
            }
            // Reaching 0 kills; spkill marks a Skill-source finishing hit and RushBossKillCount a
            // kill made while sprinting.
            if (hp <= 0)
            {
                //统计boss大招杀死
                if (qlt.source == EnumDamageSource.Skill)
                {
                    BattleDataClass.awardData.battledata.spkill = true;
                }

                // start 【 冲刺对boss高倍率 】
                if (PlayerManager.instance.isSprinting)
                {
                    BattleDataChecker.checker.safelog.RushBossKillCount++;
                }
                // end 【 冲刺对boss高倍率 】

                OnDead(qlt);
            }
		}
	}

    /// <summary>
    /// 死亡
    /// </summary>
    protected override void OnDead(QtResult qt)
    {
        // The guard plus the early flag set make the death sequence run once even if OnDead is
        // called again.
        if (isdead)
        {
            return;
        }
        isdead = true;
        base.OnDead(qt);
        // Clears lgSwitch so logic gated on it stops once the boss is dead.
        lgSwitch = false;

        //关闭碰撞框，阻止子弹的触发碰撞器事件
        foreach (var _collider in _2Dcolliders) {
            if (_collider)
            {
                _collider.enabled = false;
            }
        }

        // start 【 积分统计 】
        int tempBossScoreInt = (int)enemyData.score;
        BattleDataChecker.checker.safelog.BossScoreTotal += tempBossScoreInt;
        if (BattleDataChecker.checker.safelog.BossScoreMax == 0)
        {
            BattleDataChecker.checker.safelog.BossScoreMax = tempBossScoreInt;
        }
        else if (BattleDataChecker.checker.safelog.BossScoreMax < tempBossScoreInt)
        {
            BattleDataChecker.checker.safelog.BossScoreMax = tempBossScoreInt;
        }

        if (BattleDataChecker.checker.safelog.BossScoreMin == 0)
        {
            BattleDataChecker.checker.safelog.BossScoreMin = tempBossScoreInt;
        }
        else if (BattleDataChecker.checker.safelog.BossScoreMin > tempBossScoreInt)
        {
            BattleDataChecker.checker.safelog.BossScoreMin = tempBossScoreInt;
        }
        // end 【 积分统计 】

        if (BattleMsgCenter.KilledBossHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg["kill"] = true;
            e.Arg["score"] = enemyData.score;
            e.Arg["skill"] = qt.source;
            BattleMsgCenter.KilledBossHandler(gameObject, e);
        }

        // start 【 播boss死亡动作 】
        foreach (Animator animator in m_ref.cacheAnimator)
        {
            if (animator)
            {
                animator.SetTrigger("Die");
            }
        }
        // end 【 播boss死亡动作 】

        //bz情况下，继续清理bullets
        if (PlayerManager.instance.isBz)
        {
            // In bz mode only bullets tied to the first crystal in the list are cleared, so that
            // list must not be empty.
            ClearCacheBullets(PlayerManager.instance.GetCrystalList()[0]);
        }
        else
        {
            //主角本身的bullets被清，不是专为清某crystal的
            ClearCacheBullets();
        }

        // The boss leaves the monster list before ClearAllEnemys runs, while its GameObject
        // survives until DestroyBoss fires after destroytime.
        BattleStatic.monsters.Remove(this);
        BattleStatic.ClearAllEnemys();

        base.Invoke("DestroyBoss", destroytime);

        realEndTime = Time.realtimeSinceStartup;
        // Whole seconds since Awake; e.g. 12.7 s becomes 12, logged below as 12000 after the
        // multiply.
        BattleDataClass.awardData.battledata.killtime = (int)(this.realEndTime - this.realStartTime);

        // start 【 对boss秒杀时间统计 】
        BattleDataChecker.checker.safelog.RoundBossKillTime = BattleUtils.AppendFloatStr(BattleDataChecker.checker.safelog.RoundBossKillTime, BattleDataClass.awardData.battledata.killtime * 1000);
        // end 【 对boss秒杀时间统计 】

        //kill
        LevelAccount.GetIns().killMonsters++;

        // Per-id kill count, starting at 1 on the first kill of an id.
        if (BattleDataClass.killedMonstersTable.ContainsKey(enemyData.id))
        {
            BattleDataClass.killedMonstersTable[enemyData.id]++;
        }
        else
        {
            BattleDataClass.killedMonstersTable[enemyData.id] = 1;
        }
    }

    private void OnBossModeChange(GameObject sender, BattleEventArgs e)
    {
        // Only Mode 1 drops rage items at the boss position; the stored value must be a boxed int
        // for the cast.
        if (e.Arg.ContainsKey("Mode") && (int)e.Arg["Mode"] == 1)
        {
            //暴怒，掉落暴怒物品
            BattleStatic.CreateDropPackage_BattleItem(GameData.boss_rage_drop_info, transform.position);
        }
    }

    private void DestroyBoss()
    {
        // These counters advance only when the delayed destroy actually runs, not at the moment of
        // death.
        BattleDataClass.awardData.killboss++;

        BattleDataChecker.checker.safelog.RoundBossKillCount++;

        if (BattleMsgCenter.DestroyBossHandler != null)
        {
            // Sent with null sender and null args, so listeners get no details from them.
            BattleMsgCenter.DestroyBossHandler(null, null);
        }
        Destroy(gameObject);
    }
}
