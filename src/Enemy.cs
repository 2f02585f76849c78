/*
 * Runs a regular enemy. InitEnemyData logs spawn statistics, adds an EnemySkillManager and either
 * schedules Go or slows the camera; afterwards Update cycles through the enemy's skills on random
 * timers while lgSwitch is on and the enemy isn't paused. SetEnemyHp logs each hit, handles the
 * destroy-on-hit type and pet capture, then clamps HP, reports it and calls OnDead at zero. OnDead
 * runs once: it logs score, clears bullets in some cases, reports the kill, moves the object to
 * the Default layer, stops skills and schedules DestroyThis. OnDestroy restores camera speed where
 * needed, reports removals that weren't kills and removes the enemy from BattleStatic.monsters.
 */
using System;
using UnityEngine;

public class Enemy : EnemyBase
{
    /// <summary>
    /// Falls back to the first Animator found in children when left unassigned.
    /// </summary>
    public Animator Ani;
    public Transform spawnPoint;
    public Transform[] skillSpawnPoints;
    /// <summary>
    /// Range for the one-off random wait, picked in Start, before the first skill can fire.
    /// </summary>
    public float minDelayTime = 1.0f; //最小延迟时间
    public float maxDelayTime = 3.0f; //最大延迟时间
    private float _delayTime = 2.0f; //延迟时间
    /// <summary>
    /// True unless the player was sprinting in Start; the camera slowdown in InitEnemyData and its
    /// reset in OnDead both require it.
    /// </summary>
    private bool _isStop = true;
    /// <summary>
    /// Range, in seconds, for the random gap between consecutive skills.
    /// </summary>
    public float minTime;
    public float maxTime;

    [HideInInspector]
    public AnimationClip outClip;
    [HideInInspector]
    public MonsterRefreshTypeDb monsterRefreshData;

    /// <summary>
    /// Counts down between skills; a skill fires once it drops below zero, so starting at 0 the
    /// first one fires one frame after the initial delay ends.
    /// </summary>
    [SerializeField]
    private float timer;

    /// <summary>
    /// Index of the next entry in enemySkills, wrapping to 0 after lenght entries.
    /// </summary>
    private int m_index;
    /// <summary>
    /// Number of skill ids, set in InitEnemyData; 0 disables the skill loop.
    /// </summary>
    private int lenght;
    /// <summary>
    /// Group id from SetGroup, passed with kill and removal events.
    /// </summary>
    private int enemyGroup;

    private Transform _tr;
    /// <summary>
    /// The live skill object; while it exists no further skill is released.
    /// </summary>
    private GameObject skillGo;
    private bool pause;
    /// <summary>
    /// Set when this enemy slowed the camera, so OnDestroy knows whether to restore it.
    /// </summary>
    private bool _slowedCamera;
    BattleEventArgs e;
    /// <summary>
    /// Write-only; true makes Update return before any skill logic.
    /// </summary>
    public bool isPaused
    {
        set
        {
            pause = value;
        }
    }
    void Start()
    {
        _tr = transform;
        m_index = 0;
        timer = 0.0f;
        _delayTime = UnityEngine.Random.Range(minDelayTime, maxDelayTime);
        if (Ani == null)
        {
            Ani = base.GetComponentInChildren<Animator>();
        }

        //冲刺中定时器不暂停
        if (PlayerManager.instance && PlayerManager.instance.isSprinting)
        {
            _isStop = false;
        }
    }

    public void SetGroup(int groupId, MonsterRefreshTypeDb refresh, AnimationClip ani = null)
    {
        enemyGroup = groupId;
        //出场动画
        outClip = ani;
        monsterRefreshData = refresh;
        if (null != outClip)
        {
            // The clip goes to any OnSwinging receiver on this object; no receiver is required.
            SendMessage("OnSwinging", outClip, SendMessageOptions.DontRequireReceiver);
        }
    }

    public override void InitEnemyData(EnemyDataClass e)
    {
        base.InitEnemyData(e);

        //新手教学战场杀伤力不做统计
        if (BattleStatic.m_LevelModel != E_LevelModel.stage_4 
            && enemyData.enemyType != MonsterType.parkour)
        {
            BattleDataClass.playerData.createMonsters++;
        }

        // start 【 生成怪物统计 】
        BattleDataChecker.checker.safelog.RoundEnemyCount++;
        // Same zero-as-unset min/max rule: the first enemy's HP fills both bounds, later ones only
        // widen them.
        if (BattleDataChecker.checker.safelog.RoundEnemyHPMax == 0)
        {
            BattleDataChecker.checker.safelog.RoundEnemyHPMax = (int)e.hp;
        }
        else if (BattleDataChecker.checker.safelog.RoundEnemyHPMax < (int)e.hp)
        {
            BattleDataChecker.checker.safelog.RoundEnemyHPMax = (int)e.hp;
        }
        if (BattleDataChecker.checker.safelog.RoundEnemyHPMin == 0)
        {
            BattleDataChecker.checker.safelog.RoundEnemyHPMin = (int)e.hp;
        }
        else if (BattleDataChecker.checker.safelog.RoundEnemyHPMin > (int)e.hp)
        {
            BattleDataChecker.checker.safelog.RoundEnemyHPMin = (int)e.hp;
        }
        BattleDataChecker.checker.safelog.RoundEnemyHPTotal += (int)e.hp;
        // end 【 生成怪物统计 】

        lenght = enemyData.skillids.Length;
        // These types, and any enemy in an activities battle, start acting one second after setup
        // through Go.
        if (e.enemyType == MonsterType.activity || e.enemyType == MonsterType.cannonfodder
            || e.enemyType ==MonsterType.barbette 
            || AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities
            || e.enemyType == MonsterType.parkour || e.enemyType == MonsterType.pet_use
            )
        {
            Invoke("Go",1.0f);
        }
        else if (e.enemyType == MonsterType.general && _isStop && !PlayerManager.instance.isSprinting)
        {
            // OnDead resets the speed to 1 under the same condition, or OnDestroy if OnDead never ran.
            CamManager.Speed = BattleDataClass.cameraSpeed;
            _slowedCamera = true;
        }

        //添加技能管理组件
        BattleEventArgs args = new BattleEventArgs();
        args.Arg["enemy"] = enemyData;
        // The skill manager receives the enemy data under the "enemy" key.
        gameObject.AddComponent<EnemySkillManager>().AddEnemySkills(gameObject, args);
    }

    public virtual void Go()
    {
        if (enemyData.enemyType != MonsterType.parkour)
        {
            // Parkour enemies never get lgSwitch turned on here, so their Update does nothing.
            lgSwitch = true;   
        }
        SendMessage("StartRenderering", SendMessageOptions.DontRequireReceiver);
    }

    protected void Update()
    {
        if (pause)
        {
            return;
        }
        if (!lgSwitch)
        {
            return;
        }

        UpdateProcess();
    }

    protected virtual void UpdateProcess()
    {
        // Unity's null check treats a destroyed skill object as missing, so the next skill can
        // follow once it is gone.
        if (skillGo != null)
        {
            return;
        }
        if (lenght == 0)
        {
            return;
        }
        // The initial delay drains first; with _delayTime 2.0 at 60 frames per second about 120
        // frames pass before the interval timer starts.
        if (_delayTime > 0)
        {
            _delayTime -= Time.deltaTime;
            return;
        }

        if (timer < 0)
        {
            if (lenght > 0)
            {
                // With three skills the order is 0, 1, 2, 0, and each release rerolls the gap
                // between minTime and maxTime.
                OnReleaseSkills(enemyData.enemySkills[m_index]);
                m_index += 1;
                if (m_index >= lenght)
                {
                    m_index = 0;
                }
                timer = UnityEngine.Random.Range(minTime, maxTime);
            }
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }

    protected virtual void OnReleaseSkills(Buff_Role skill)
    {
        string skillPath = skill.gun_id;
        // gun_id is the asset key; a missing asset is logged, skillGo stays null and the loop
        // moves on to the next skill after the usual gap.
        UnityEngine.Object assetOfSkillPath = AssetsGetter.Instance.GetAsset(skillPath);
        if (assetOfSkillPath == null)
        {
            Debuger.LogError("用GetAsset没有找到：" + skillPath + "资源！！！");
            return;
        }
        skillGo = Instantiate(assetOfSkillPath) as GameObject;

        // 添加 怪物所属技能到Scene-->角色技能內
        skillGo.transform.parent = transform.GetChild(0);
        skillGo.transform.localPosition = Vector3.zero;

        // 向子彈们传递敌模型数据
        skillGo.BroadcastMessage("SetObject", new object[] { enemyData.id + "a" + skill.id, this }, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 设置血量
    /// </summary>
    /// <param name="qlt"></param>
    public override void SetEnemyHp(QtResult qlt)
    {
        if (isdead)
        {
            return;
        }

        //新手教学战场不做统计，以及下面行为
        if ( enemyData.enemyType == MonsterType.parkour)
        {
            return;
        }

        base.SetEnemyHp(qlt);

        // start 【 单个怪物被攻击 】
        float __damage = Mathf.Min(Mathf.Abs(qlt.value), hp);

        int tempEnemyReduceHPInt = (int)(__damage);
        if (BattleDataChecker.checker.safelog.RoundEnemyReduceHPMax == 0)
        {
            BattleDataChecker.checker.safelog.RoundEnemyReduceHPMax = tempEnemyReduceHPInt;
        }
        else if (BattleDataChecker.checker.safelog.RoundEnemyReduceHPMax < tempEnemyReduceHPInt)
        {
            BattleDataChecker.checker.safelog.RoundEnemyReduceHPMax = tempEnemyReduceHPInt;
        }
        if (BattleDataChecker.checker.safelog.RoundEnemyReduceHPMin == 0)
        {
            BattleDataChecker.checker.safelog.RoundEnemyReduceHPMin = tempEnemyReduceHPInt;
        }
        else if (BattleDataChecker.checker.safelog.RoundEnemyReduceHPMin > tempEnemyReduceHPInt)
        {
            BattleDataChecker.checker.safelog.RoundEnemyReduceHPMin = tempEnemyReduceHPInt;
        }
        BattleDataChecker.checker.safelog.RoundEnemyReduceHPTotal += tempEnemyReduceHPInt;
        BattleDataChecker.checker.safelog.RoundEnemyBeAttackCount++;
        // end 【 单个怪物被攻击 】


        if (enemyData.type == "6")
        {
            //受到伤害直接销毁
            Destroy(gameObject);
            return;
        }

        if (enemyData.enemyType == MonsterType.pet_use)
        {
            //被捕捉程度 hp<=percent*maxHp时满足条件
            if (Mathf.Abs(qlt.value) >= hp || ((hp - (Mathf.Abs(qlt.value))) / maxHp) <= (BattleDataClass.pet_lowerLimit / 100f))
            {
                if (BattleMsgCenter.CatchPetSuccessHandler != null)
                {
                    BattleEventArgs iee = new BattleEventArgs();
                    BattleMsgCenter.CatchPetSuccessHandler(gameObject, iee);
                }
                // Marking it dead without OnDead stops further hits and the death sequence.
                isdead = true;
                return;
            }
        }

        // Uses HP before this hit, so the capped damage matches the statistic above.
        LevelAccount.GetIns().sumDamage += Mathf.Min(Mathf.Abs(qlt.value), hp);
            hp += qlt.value;
            if (hp > maxHp)
            {
                hp = maxHp;
            }
            if (hp < 0)
            {
                hp = 0;
            }
            if (BattleMsgCenter.MonsterHpChangedHandler != null)
            {
                // Reuses the e field each time; listeners get the icon list and monster type as
                // well as the HP keys.
                e = new BattleEventArgs();
                e.Arg.Add("hp", hp / maxHp);
                e.Arg["score"] = enemyData.score;
                e.Arg["result"] = qlt;
                e.Arg["rest_hp"] = hp;
                e.Arg["max_hp"] = maxHp;
                e.Arg["icon_array"] = enemyIconList;
                e.Arg["monsterType"] = enemyData.enemyType;
                BattleMsgCenter.MonsterHpChangedHandler(gameObject, e);
            }
            // Zero HP, reached through the clamp, triggers the death sequence.
            if (hp <= 0)
            {
                OnDead(qlt);
            }
    }

    protected override void OnDead(QtResult qt)
    {
        if (isdead)
        {
            return;
        }
        // Set before anything else so a repeated call returns at the guard.
        isdead = true;

        //冲刺中杀一个普怪计数
        if (PlayerManager.instance.isSprinting)
        {
            BattleDataChecker.checker.safelog.RushPlanKillCount++;
        }

        //积分统计
        int igee = (int)enemyData.score;
        BattleDataChecker.checker.safelog.EnemyPlanScoreTotal += igee;
        if (BattleDataChecker.checker.safelog.EnemyPlanScoreMax == 0)
        {
            BattleDataChecker.checker.safelog.EnemyPlanScoreMax = igee;
        }
        else if (BattleDataChecker.checker.safelog.EnemyPlanScoreMax < igee)
        {
            BattleDataChecker.checker.safelog.EnemyPlanScoreMax = igee;
        }
        if (BattleDataChecker.checker.safelog.EnemyPlanScoreMin == 0)
        {
            BattleDataChecker.checker.safelog.EnemyPlanScoreMin = igee;
        }
        else if (BattleDataChecker.checker.safelog.EnemyPlanScoreMin > igee)
        {
            BattleDataChecker.checker.safelog.EnemyPlanScoreMin = igee;
        }

        base.OnDead(qt);

        //bz情况下，专门清理主角色动态屏幕中的bullet
        if (PlayerManager.instance.isBz)
        {
            // Only bullets tied to the first crystal are cleared, so in bz mode that list must
            // hold one.
            ClearCacheBullets(PlayerManager.instance.GetCrystalList()[0]);
        }

        //类型4的怪死亡时清理bullet
        if (enemyData.type == "4")
        {
            // Enemies whose type is "4" clear the whole static bullet list when they die.
            BattleStatic.ClearBulletList();
        }

        if (BattleMsgCenter.KilledMonsterHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg["groupId"] = enemyGroup;
            e.Arg["refresh"] = monsterRefreshData;
            // kill comes from EnemyBase; OnDestroy sends EnemyDeadHandler only when it is false.
            e.Arg["kill"] = kill;
            e.Arg["score"] = enemyData.score;
            e.Arg["skill"] = qt.source;
            BattleMsgCenter.KilledMonsterHandler(gameObject, e);
        }

        //kill
        LevelAccount.GetIns().killMonsters++;

        // start 【 击杀统计 】
        if (BattleStatic.m_LevelModel != E_LevelModel.stage_4
            && enemyData.enemyType != MonsterType.parkour)
        {
            // Per-id kill counts skip the stage_4 level model and parkour enemies, matching the
            // creation count in InitEnemyData.
            if (BattleDataClass.killedMonstersTable.ContainsKey(enemyData.id))
            {
                BattleDataClass.killedMonstersTable[enemyData.id]++;
            }
            else
            {
                BattleDataClass.killedMonstersTable[enemyData.id] = 1;
            }
        }
        // end 【 击杀统计 】

        //需要播放死亡动画然后才消失
        lgSwitch = false;

        //死亡时将layer设置为0，即Default层，避免死亡动画期间继续造成伤害
        NGUITools.SetLayer(gameObject, 0);
        gameObject.tag = "Untagged";

        // Pausing stops Update, so no new skill is released during the death animation.
        isPaused = true;

        if (skillGo)
        {
            // The active skill goes with the enemy; the body stays for destroytime seconds.
            Destroy(skillGo);
        }
        Invoke("DestroyThis", destroytime);

        if (enemyData.enemyType == MonsterType.general && _isStop && !PlayerManager.instance.isSprinting)
        {
            // Undoes the camera slowdown from InitEnemyData, checked with the same condition at
            // death time.
            CamManager.Speed = 1.0f;
        }
    }

    void DestroyThis()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        base.OnDestroy();
        // Covers enemies removed without going through OnDead, such as type "6" hits; a sprint at
        // this point leaves the speed alone.
        if (_slowedCamera && !isdead && PlayerManager.instance && !PlayerManager.instance.isSprinting)
        {
            CamManager.Speed = 1.0f;
        }
        // Removals that weren't kills still reach EnemyDeadHandler with the group and refresh
        // data.
        if (!kill)
        {
            BattleEventArgs args = new BattleEventArgs();
            args.Arg["groupId"] = enemyGroup;
            args.Arg["refresh"] = monsterRefreshData;
            args.Arg["kill"] = kill;
            if (BattleMsgCenter.EnemyDeadHandler != null) { BattleMsgCenter.EnemyDeadHandler(gameObject, args); }
        }

        // start 【 死亡怪物统计:非新手战场 】
        if (BattleStatic.m_LevelModel != E_LevelModel.stage_4
            && enemyData.enemyType != MonsterType.parkour)
        {
            // The checker may be gone during teardown, hence the check; every removed non-parkour
            // enemy outside stage_4 counts, killed or not.
            if (BattleDataChecker.checker)
                BattleDataChecker.checker.safelog.RoundEnemyKillCount++;
        }

        // end 【 死亡怪物统计 】
        BattleStatic.monsters.Remove(this);
    }
}
