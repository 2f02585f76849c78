/*
 * Tracks the player's dragons in battle and controls the player's weapons, death, revival and
 * sprinting. BattleMsgCenter events arrive here: the dialog return sets up the dragons, the
 * player-death event leads to a dragon switch, a one-time sprint or the death sequence, and the
 * relive result revives or quits. Every weapon on/off change goes through StartFireByPriority and
 * StopFireByPriority. These share the priority in pf, so a stop with a higher priority blocks
 * lower-priority starts until a start at least as high succeeds. dragonStatusDic and
 * currentDragonID hold which dragons are alive and which one is being played.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_file.game.dragon;


public class PlayerManager : MonoBehaviour
{
		public string title = "角色管理类";

		public PlayerSkillManager playerSkillManager;
		public PlayerSwitchDragon playerSwitchDragon;
        public Player2DColliderDetector player2DColliderDetector;

        public AssembleMe assembleMe;

		public Collider2D collier2d;
    public GameObject[] attachObjectParticles;
    public GameObject[] attachObjectAudios;
    [SerializeField]
    private List<GameObject> crystalList;
    public int currentWeaponIndex;
    public bool isSprinting;
    public bool isSwitchingDragon;
    public bool isInitPlayerHp;
    public bool isPlayingDeadAnm=false;
    public GameObject   bzGameObject;
    /// <summary>
    /// Comparisons use these numeric values, not the order of declaration: lowest 0, eating_props
    /// 10, stage_ending 20, spuring 30, dragon_switching 50, dying 100, game_ending 200.
    /// </summary>
    public enum FirePriority
    {
        lowest=0,
        eating_props=10,
        dying=100,
        spuring=30,
        stage_ending=20,
        game_ending=200,
        dragon_switching=50,
    }
    /// <summary>
    /// Holds the priority of the last stop that took effect. It goes back to lowest whenever a
    /// start succeeds.
    /// </summary>
    private FirePriority pf = FirePriority.lowest;
    public bool isDead
    {
        get
        {
            // Before InitPlayerData marks any dragon, the dictionary is empty, so IsAnyAlive is
            // false and this reads true.
            if (!IsAnyAlive())
                return true;
            return false;
        }
    }
    public bool isBz
    {
        get
        {
            // True when the selected weapon is the last entry of assembleMe.MainWeapon. For
            // example, with 4 main weapons this is index 3.
            if (currentWeaponIndex == assembleMe.MainWeapon.Count - 1)
                return true;
            return false;
        }
    }

    /// <summary>
    /// Assign through isInvic, not directly to these fields, so NightShadePoison updates _isInvic_g
    /// and _isInvic_t alongside the value. This class uses 1f while invincible and -1f to clear it.
    /// </summary>
    private float _isInvic;
    private float _isInvic_g;
    private float _isInvic_t;
    /// <summary>
    /// 无敌状态（带防篡改校验）
    /// </summary>
    public float isInvic
    {
        get
        {
            // All three fields go to TequilaSunrise, and _isInvic is passed by ref, so the value
            // returned can be one it has rewritten. A true result appends 1 to the battle's
            // cheat_report types.
            if (GameLogic.TequilaSunrise(_isInvic_t, _isInvic_g, ref _isInvic))
                BattleDataClass.awardData.battledata.cheat_report.type.Add(1);
            return _isInvic;
        }
        set
        {
            _isInvic = value;
            GameLogic.NightShadePoison(_isInvic, ref _isInvic_g, ref _isInvic_t);
        }
    }

    private const int sprint_buff_id = 93000001;
    public static PlayerManager instance;

    /// <summary>
    /// Set the first time the dead_rush sprint is granted, so at most one such sprint happens per
    /// battle.
    /// </summary>
    private bool dead_sprint_since
    ;
    /// <summary>
    /// Takes 0 when not sprinting, 1 for the sprint granted at battle start and 2 for the sprint
    /// granted after the last dragon dies. Begin and end sprint use it to decide whether to pause
    /// or resume the timer.
    /// </summary>
    public int currentSprintState;
    private Transform _tran;
    private void Awake()
    {

        // Exposes the last awakened component as a static. Components not set in the inspector are
        // looked up on the same GameObject.
        instance = this;
        _tran = transform;
        if (!assembleMe)
            assembleMe = GetComponent<AssembleMe>();
        if (!collier2d)
            collier2d = GetComponent<Collider2D>();
        if (!playerSkillManager)
            playerSkillManager = gameObject.GetComponent<PlayerSkillManager>();
        if (!player2DColliderDetector)
            player2DColliderDetector = GetComponent<Player2DColliderDetector>();
        // Replaces the initializer value of 1 with the revive count for the current VIP level.
        restTimes = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).revive_times;
    }
    void Start()
    {
        // In low quality, slot 0 of attachObjectParticles is cleared, so code reading that array
        // must allow a null first entry.
        if (!GameData.isHighQuality)
            attachObjectParticles[0] = null;

        // Static event subscriptions. Each one is removed in OnDestroy so the events do not keep a
        // destroyed component.
        BattleMsgCenter.ShowDialogReturnHandler += InitPlayerData;
        BattleMsgCenter.PlayerDidDeadHandler += OnPlayerDidDead;
        BattleMsgCenter.ShowReliveRetureHandler += ShowReliveReturn;
        BattleMsgCenter.AddStateForShow += UpdateFireRate;
        BattleMsgCenter.RemoveStateForShow += UpdateFireRate;
    }

    void OnDestroy()
    {
        BattleMsgCenter.ShowDialogReturnHandler -= InitPlayerData;
        BattleMsgCenter.PlayerDidDeadHandler -= OnPlayerDidDead;
        BattleMsgCenter.ShowReliveRetureHandler -= ShowReliveReturn;
        BattleMsgCenter.AddStateForShow -= UpdateFireRate;
        BattleMsgCenter.RemoveStateForShow -= UpdateFireRate;

        if (instance != null)
            instance = null;

    }

    public string currentDragonID = string.Empty;

    /// <summary>
    /// 角色状态表
    /// </summary>
    public Dictionary<string, bool> dragonStatusDic = new Dictionary<string, bool>();

    /// <summary>
    /// 是否角色可用
    /// </summary>
    /// <returns><c>true</c> if this instance is any alive; otherwise, <c>false</c>.</returns>
    public bool IsAnyAlive()
    {
        foreach (bool status in dragonStatusDic.Values)
        {
            if (status)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Checks the alive.
    /// </summary>
    /// <returns><c>true</c>, if alive was checked, <c>false</c> otherwise.</returns>
    /// <param name="dragonID">Dragon I.</param>
    public bool CheckAlive(string dragonID)
    {
        // A null ID falls back to the current dragon. An ID not in the dictionary throws
        // KeyNotFoundException.
        if (dragonID == null)
            return dragonStatusDic[currentDragonID];
        return dragonStatusDic[dragonID];
    }

    /// <summary>
    /// 当前角色是否可用
    /// </summary>
    /// <returns><c>true</c>, if current alive was checked, <c>false</c> otherwise.</returns>
    public bool CheckCurrentAlive()
    {
        return CheckAlive(currentDragonID);
    }

    /// <summary>
    /// 检查是否所有角色均为可用状态
    /// </summary>
    /// <returns><c>true</c> if this instance is all alive; otherwise, <c>false</c>.</returns>
    public bool CheckAllAlive()
    {
        // An empty dictionary gives true, the opposite of IsAnyAlive.
        foreach (bool status in dragonStatusDic.Values)
        {
            if (!status)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 是否执行角色切换
    /// </summary>
    /// <returns><c>true</c>, if switch dragon was checked, <c>false</c> otherwise.</returns>
    public bool CheckSwitchDragon()
    {
        // True when every dragon other than the current one is alive, whatever the current one's
        // state. For example, {A:true, B:false} with A current gives false, and a single-dragon
        // dictionary gives true.
        foreach (string status in dragonStatusDic.Keys)
        {
            if (status == currentDragonID)
            {
                continue;
            }

            if (!dragonStatusDic[status])
            {
                return false;
            }
        }

        return true;
    }

    public Dictionary<int, int> useItemDict = new Dictionary<int, int>();


    /// <summary>
    /// 获取角色身上的水晶
    /// </summary>
    /// <returns>The crystal list.</returns>
    public List<GameObject> GetCrystalList()
    {
        // Returns the serialized list itself, so callers that change it change this component's
        // list.
        return crystalList;
    }

    /// <summary>
    /// Weapon objects that MyStartFire and MyStopFire toggle. OnPlayerSwitchGun replaces them.
    /// </summary>
    private GameObject m_MainWeapon;
    private GameObject m_LPetWeapon;
    private GameObject m_RPetWeapon;
    private GameObject m_SoulWeapon;

    public void InitBaseData()
    {
        //仅记录第一把武器对象，其他都通过武器挂点遍历组装

        m_MainWeapon = assembleMe.MainWeapon[0];
        // Pet weapon lists may be empty, in which case the pet fields stay null and start/stop
        // skip them. Main weapon index 0 must exist.
        if (assembleMe.Pet_L_MainWeapon.Count > 0)
        {
            m_LPetWeapon = assembleMe.Pet_L_MainWeapon[0];
        }

        if (assembleMe.Pet_R_MainWeapon.Count > 0)
        {
            m_RPetWeapon = assembleMe.Pet_R_MainWeapon[0];
        }

        // Runs after the weapon fields are set, once per InitPlayerData with state 1.
        DragonSkillManager.instance.CreateSkill();

    }

    /// <summary>
    /// Remaining revives. It is sent to the relive dialog and reduced on each accepted revive.
    /// </summary>
    private int restTimes = 1;
    //初始化玩家对龙属性
    void InitPlayerData(GameObject tg, BattleEventArgs e)
    {
        // Only a dialog return with state 1 starts the battle. The "state" entry must be a boxed
        // int, or the cast throws.
        if ((int)e.Arg["state"] == 1)
        {
            //主、副角色数据
            BattleDataClass.playerData.InitBattleData();
            //角色基础初始化
            InitBaseData();
            //角色生命信息存储
            if (BattleDataClass.playerData.actor1 != null)
                dragonStatusDic[BattleDataClass.playerData.actor1.dragonID] = true;

            if (BattleDataClass.playerData.actor2 != null)
                dragonStatusDic[BattleDataClass.playerData.actor2.dragonID] = true;

            // The dragon being played comes from actorData, separately from actor1 and actor2
            // marked alive above.
            currentDragonID = BattleDataClass.playerData.actorData.dragonID;

            // Clears invincibility before fire starts, so the player can be hit as soon as control
            // is handed over.
            isInvic = -1f;

            //开始开火
            StartFireByPriority(FirePriority.lowest);

            //允许按钮控制
            BattleEventArgs e1 = new BattleEventArgs();
            e1.Arg.Add("value", true);
            BattleMsgCenter.CloseAndOpenUIButtonHandler(this.gameObject, e1);
            BattleMsgCenter.ControlPauseOrResumeHandler(this.gameObject, e1);


            // In Endless mode, a positive begin_rush adds the sprint buff with begin_rush as its
            // value and marks the sprint as state 1.
            if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Endless)
            {
                EndlessModeLoadAssetsManager.Ins.StartLoadDataBase();
                //玩家启动加加速
                if (AttributeData.GetIns.mapToAtk_List.begin_rush > 0)
                {
                    currentSprintState = 1;
                    BattleDataChecker.checker.safelog.RoundItem2UseCount += 1;
                    BuffDataClass buffdata = new BuffDataClass("" + sprint_buff_id);
                    buffdata.val = new string[] { "" + AttributeData.GetIns.mapToAtk_List.begin_rush };
                    playerSkillManager.buffcontrol.AddBUFF(this.gameObject, null, buffdata);
                    // Each player item with ID 110005 adds one usage record. battlePropsDict keeps
                    // only the first record per item ID.
                    foreach (var item in BattleDataClass.playerData.playerItemList)
                    {
                        if (item.Id == 110005)
                        {
                            proto_file.game.dragon.ItemUseRecord record = new proto_file.game.dragon.ItemUseRecord();
                            record.itemid = item.Id;
                            record.num = 1;
                            BattleDataClass.awardData.uselist.Add(record);
                            if (!BattleDataClass.playerData.battlePropsDict.ContainsKey(record.itemid.ToString()))
                            {
                                BattleDataClass.playerData.battlePropsDict.Add(record.itemid.ToString(), record);
                            }
                        }
                    }
                }
            }
        }
    }


    #region 玩家角色切换座驾

    /// <summary>
    /// Runs for the current dragon only. Marking it dead first lets IsAnyAlive decide between
    /// switching to another dragon and ending the run.
    /// </summary>
    void OnPlayerDidDead(GameObject tg, BattleEventArgs e)
    {
        Debuger.Log("The dragon is die---" + currentDragonID);
        //角色死亡后，修改状态
        dragonStatusDic[currentDragonID] = false;

        // Another dragon is still alive, so the player switches to it instead of entering the
        // death sequence.
        if (IsAnyAlive())
        {
            StartCoroutine(IPlayerSwitchDaragon());
        }
        else
        {
            BattleDataChecker.checker.safelog.RoundDieCount += 1;
            DragonSkillManager.instance.ClearAllSkill(false);

            //有第一次死亡后，才会出现极速冲刺道具的几率；  死亡后第二次不会起作用，就算在角色死亡时候，没有获取死亡道具，死亡一次只会掉极速冲刺道具的一个
            if (AttributeData.GetIns.mapToAtk_List.dead_rush > 0 && !dead_sprint_since)
            {
                // Instead of dying straight away, the player gets the dead_rush sprint. Every
                // dragon stays marked dead, so OnPlayerEndSprint sees isDead and runs
                // IPlayerDieProcess afterwards.
                dead_sprint_since = true;
                currentSprintState = 2;
                BattleDataChecker.checker.safelog.RoundItem1UseCount += 1;
                BuffDataClass buffdata = new BuffDataClass("" + sprint_buff_id);
                buffdata.val = new string[] { "" + AttributeData.GetIns.mapToAtk_List.dead_rush };
                playerSkillManager.buffcontrol.AddBUFF(this.gameObject, null, buffdata);
                foreach (var item in BattleDataClass.playerData.playerItemList)
                {
                    if (item.Id == 110006)
                    {
                        proto_file.game.dragon.ItemUseRecord record = new proto_file.game.dragon.ItemUseRecord();
                        record.itemid = item.Id;
                        record.num = 1;
                        BattleDataClass.awardData.uselist.Add(record);
                        if (!BattleDataClass.playerData.battlePropsDict.ContainsKey(record.itemid.ToString()))
                        {
                            BattleDataClass.playerData.battlePropsDict.Add(record.itemid.ToString(), record);
                        }
                    }
                }
            }
            else
            {
                // Reached when no dead_rush is configured or it has already been used.
                StartCoroutine(IPlayerDieProcess());
            }
        }
    }

    /// <summary>
    /// 玩家切换载具
    /// </summary>
    /// <returns>The player switch daragon.</returns>
    IEnumerator IPlayerSwitchDaragon()
    {
        // Stops fire at priority 50. This coroutine never restarts fire, so fire stays off until a
        // start of 50 or higher succeeds or ResetPriority is called.
        StopFireByPriority(FirePriority.dragon_switching);
        BattleEventArgs e = null;
        e = new BattleEventArgs();

        e.Arg.Add("value", false);
        if (BattleMsgCenter.ControlPauseOrResumeHandler != null)
            BattleMsgCenter.ControlPauseOrResumeHandler(this.gameObject, e);
        if (BattleMsgCenter.CloseAndOpenUIButtonHandler != null)
            BattleMsgCenter.CloseAndOpenUIButtonHandler(this.gameObject, e);

        isPlayingDeadAnm = true;
        // 播放死亡动作
        foreach (Animator ani in assembleMe.animators)
        {
            ani.SetTrigger("Die");
        }

        // 开启无敌
        isInvic = 1f;
        // The two-second wait covers the Die animation. The player stays invincible until
        // something later sets isInvic back.
        yield return new WaitForSeconds(2f);


        isPlayingDeadAnm = false;
        // Hands over to PlayerSwitchDragon only after the animation wait.
        playerSwitchDragon.OnPlayerSwitchDragon();
    }


    /// <summary>
    /// 玩家完成死亡过程
    /// </summary>
    /// <returns>The player die process.</returns>
    IEnumerator IPlayerDieProcess()
    {
        // Invincible first, then fire stops at priority 100, so only dying or game_ending can
        // restart fire afterwards.
        isInvic = 1f;
        isPlayingDeadAnm = true;
        // Drops the death drop package at the player's current position.
        StopFireByPriority(FirePriority.dying);
        BattleStatic.CreateDropPackage_BattleItem(GameData.role_drop_death_info, _tran.position);
        if (BattleMsgCenter.ControlPauseOrResumeHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("value", false);
            BattleMsgCenter.ControlPauseOrResumeHandler(this.gameObject, e);
        }
        //禁止按钮控制
        if (BattleMsgCenter.CloseAndOpenUIButtonHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("value", false);
            BattleMsgCenter.CloseAndOpenUIButtonHandler(this.gameObject, e);
        }



        foreach (Animator ani in assembleMe.animators)
        {
            ani.SetTrigger("Die");
        }

        yield return new WaitForSeconds(2f);
        isPlayingDeadAnm = false;

        // Outside Expedition, the relive dialog is shown with the remaining revives and the fight
        // score.
        if (BattleMsgCenter.ShowReliveHandler != null && AttributeData.GetIns.currentBattleType != EBattleLevelStageType.Expedition)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg["times"] = restTimes;
            e.Arg["score"] = BattleDataClass.playerData.fightScore;
            BattleMsgCenter.ShowReliveHandler(this.gameObject, e);
        }
        else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition && BattleMsgCenter.ShowReliveRetureHandler != null)
        {
            // In Expedition there is no relive offer. A false result is raised, and this class's
            // own ShowReliveReturn handles it and quits.
            BattleEventArgs arg = new BattleEventArgs();
            arg.Arg.Add("result", false);
            BattleMsgCenter.ShowReliveRetureHandler(this.gameObject, arg);
        }
    }

    void ShowReliveReturn(GameObject tg, BattleEventArgs e)
    {
        // The "result" entry must be a boxed bool, or the cast throws.
        bool result = (bool)e.Arg["result"];
        if (result)
        {
            // On an accepted revive, the relife count goes up and one revive is used up before the
            // player is rebuilt.
            BattleDataClass.awardData.relife++;
            restTimes--;
            IPlayerReliveProcess();
        }
        else
        {
            // On refusal, the player is made invincible and LevelStageManager's delayed quit
            // starts.
            isInvic = 1f;
            StartCoroutine(LevelStageManager.Ins.QuitGameDelay());
        }

    }

    /// <summary>
    /// 玩家执行复活过程
    /// </summary>
    void IPlayerReliveProcess()
    {
        // 开启无敌
        isInvic = 1f;

        //属性重置
        pf = FirePriority.dragon_switching;
        // pf is set to dragon_switching without a stop call, so later starts below 50, such as
        // lowest, eating_props or spuring, do nothing until a start of at least 50 or
        // ResetPriority. Despite its name, this method runs at once, not as a coroutine.
        isSwitchingDragon = true;
        if (BattleMsgCenter.ControlPauseOrResumeHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("value", false);
            BattleMsgCenter.ControlPauseOrResumeHandler(this.gameObject, e);
        }
        //禁止按钮控制
        if (BattleMsgCenter.CloseAndOpenUIButtonHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("value", false);
            BattleMsgCenter.CloseAndOpenUIButtonHandler(this.gameObject, e);
        }


        //卸载组件
        assembleMe.UninstallResources();
        //位置重置
        _tran.position = Vector3.zero;
        //玩家属性还原
        BattleDataClass.playerData.ResetPlayerInfo();
        //加载组件
        assembleMe.ReloadMe();

        // The collider is left disabled after the reload, and nothing here turns it back on.
        collier2d.enabled = false;

        // 重置玩家状态
        if (!string.IsNullOrEmpty(BattleDataClass.playerData.masterDragonID))
            dragonStatusDic[BattleDataClass.playerData.masterDragonID] = true;

        if (!string.IsNullOrEmpty(BattleDataClass.playerData.secondDragonID))
            dragonStatusDic[BattleDataClass.playerData.secondDragonID] = true;

        // After a revive the master dragon is always the current one, whichever dragon died last.
        currentDragonID = BattleDataClass.playerData.masterDragonID;

        // Handlers of this event receive null event arguments.
        if (BattleMsgCenter.PlayerReliveSuccessHandler != null)
            BattleMsgCenter.PlayerReliveSuccessHandler(gameObject, null);
    }
    #endregion

    /// <summary>
    /// 开始玩家极速冲刺
    /// </summary>
    public void OnPlayerBeginSprint()
    {
        // Player buttons are disabled for the whole sprint.
        if (BattleMsgCenter.CloseAndOpenUIButtonHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("value", false);
            BattleMsgCenter.CloseAndOpenUIButtonHandler(this.gameObject, e);
        }
        //暂停计时
        if (currentSprintState == 2 && BattleMsgCenter.ControlPauseOrResumeHandler != null)
        {
            // The timer is paused only for the state 2 death sprint.
            var e = new BattleEventArgs();
            e.Arg["value"] = false;
            BattleMsgCenter.ControlPauseOrResumeHandler(this.gameObject, e);
        }
        if (BattleMsgCenter.RoleSpurEvent != null)
        {
            var e = new BattleEventArgs();
            e.Arg["value"] = currentSprintState;
            BattleMsgCenter.RoleSpurEvent(this.gameObject, e);
        }

        // Camera speed goes from 1 to 10 while sprinting. OnPlayerEndSprint sets it back to 1.
        CamManager.Speed = 10;

        // 无敌时间更新
        isInvic = 1f;
        isSprinting = true;
        // Fire stops at priority 30, which does nothing if a stop with a higher priority is
        // already in effect.
        StopFireByPriority(FirePriority.spuring);
        SendMessage("OnSprintMoving", this, SendMessageOptions.DontRequireReceiver);
    }
    public void OnPlayerEndSprint()
    {
        if (BattleMsgCenter.CloseAndOpenUIButtonHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("value", true);
            BattleMsgCenter.CloseAndOpenUIButtonHandler(this.gameObject, e);
        }
        //开启计时
        if (currentSprintState == 1 && BattleMsgCenter.ControlPauseOrResumeHandler != null)
        {
            // The timer is resumed only for the state 1 start sprint.
            var e = new BattleEventArgs();
            e.Arg["value"] = true;
            BattleMsgCenter.ControlPauseOrResumeHandler(this.gameObject, e);
        }
        CamManager.Speed = 1;

        isSprinting = false;
        // After a death sprint every dragon is still marked dead, so the death sequence runs here,
        // and invincibility and fire stay as they are.
        if (isDead)
            StartCoroutine(IPlayerDieProcess());
        else
        {
            //重置无敌状态
            isInvic = -1f;
            StartFireByPriority(FirePriority.spuring);
        }

        // The state is reset before RoleSpurEvent, so listeners always receive 0 when a sprint
        // ends.
        currentSprintState = 0;

        if (BattleMsgCenter.RoleSpurEvent != null)
        {
            var e = new BattleEventArgs();
            e.Arg["value"] = currentSprintState;
            BattleMsgCenter.RoleSpurEvent(this.gameObject, e);
        }

        SendMessage("OnStopMoving", SendMessageOptions.DontRequireReceiver);
    }

    public void OnPlayerSwitchGun(int index)
    {
        // Weapon switching is ignored once every dragon is dead.
        if (isDead)
        {
            return;
        }
        // Clamps the index to the range of MainWeapon. For example, 7 with 4 weapons becomes 3,
        // and -2 becomes 0.
        if (index >= assembleMe.MainWeapon.Count)
            index = assembleMe.MainWeapon.Count - 1;
        if (index < 0)
            index = 0;

        StopFireByPriority(FirePriority.eating_props);

        // isBz still reflects the old index here. Moving down from the last weapon ends the effect
        // and plays the baozou_end trigger.
        if (isBz)
        {
            if (currentWeaponIndex > index)
            {
                if (bzGameObject)
                    bzGameObject.SendMessage("OnFinished", SendMessageOptions.DontRequireReceiver);

                assembleMe.d.cacheAnimator.SetTrigger("baozou_end");
            }
        }

        // True when the same non-zero weapon is picked again. This keeps the baozou start and its
        // effect from being re-created when the last weapon is selected twice.
        bool useGunTwice = currentWeaponIndex > 0 && currentWeaponIndex == index;
        currentWeaponIndex = index;

        // Pet weapon lists that are not empty are read at the same index, so they must be at least
        // as long as MainWeapon.
        m_MainWeapon = assembleMe.MainWeapon[currentWeaponIndex];

        if (assembleMe.Pet_L_MainWeapon.Count > 0)
            m_LPetWeapon = assembleMe.Pet_L_MainWeapon[currentWeaponIndex];

        if (assembleMe.Pet_R_MainWeapon.Count > 0)
            m_RPetWeapon = assembleMe.Pet_R_MainWeapon[currentWeaponIndex];

        // The stop and start at priority 10 swap the active weapon objects. If a higher-priority
        // stop is in effect, both do nothing: the new weapons are only recorded and turn on at the
        // next successful start.
        StartFireByPriority(FirePriority.eating_props);

        // 处理暴走特效、水晶粒子与动作
        if (isBz && !useGunTwice)
        {
            // After the index update, isBz reflects the new weapon. Any existing effect object is
            // destroyed before a new one is made and parented to the player at its local origin.
            assembleMe.d.cacheAnimator.SetTrigger("baozou_start");

            // 创建暴走特效
            // 如果之前已存在特效
            if (bzGameObject)
                Destroy(bzGameObject);

            if (assembleMe.d.bzEffect)
            {
                bzGameObject = ObjectAdapterManager.GetIns().AdapterInstantiate(assembleMe.d.bzEffect, _tran.position, _tran.rotation);
                if (bzGameObject)
                {
                    bzGameObject.transform.parent = _tran;
                    bzGameObject.transform.localPosition = Vector3.zero;
                }
            }
        }
    }


    public void UpdateFireRate(GameObject tg, BattleEventArgs e)
    {
        // Only AtkSpeedSlowDown is acted on. The "value" entry must be a boxed float for the
        // unboxing cast below.
        DeBuffState state = (DeBuffState)((int)e.Arg["state"]);
        if (state == DeBuffState.AtkSpeedSlowDown)
        {
            // Each main weapon is activated for the broadcast, because Unity's BroadcastMessage
            // skips inactive objects. The weapon is then deactivated, and only the current
            // weapon's previous active state is restored.
            bool self = m_MainWeapon.activeSelf;
            foreach (var weapon in assembleMe.MainWeapon)
            {
                weapon.SetActive(true);
                weapon.BroadcastMessage("SetFireRate", (float)e.Arg["value"], SendMessageOptions.DontRequireReceiver);
                weapon.SetActive(false);
            }
            m_MainWeapon.SetActive(self);

        }
    }
    #region 武器开火权限处理

    /// <summary>
    /// 恢复最低优先级
    /// </summary>
    public void ResetPriority()
    {
        pf = FirePriority.lowest;
    }

    /// <summary>
    /// 开火权限调用
    /// </summary>
    /// <param name="py">指定优先级</param>
    public void StartFireByPriority(FirePriority py)
    {
        // A start succeeds only if its priority is at least pf, and it then drops pf to lowest.
        // For example, after a dying (100) stop, a spuring (30) start does nothing.
        if (py >= pf)
        {
            ResetPriority();
            MyStartFire();
        }
    }

    /// <summary>
    /// 停火权限授权
    /// </summary>
    /// <param name="py">指定优先级.</param>
    public void StopFireByPriority(FirePriority py)
    {
        // A stop takes effect only if its priority is at least pf, and it raises pf to that
        // priority. For example, an eating_props (10) stop during a spuring (30) stop does
        // nothing.
        if (py >= pf)
        {
            pf = py;
            MyStopFire();
        }
    }
    #endregion

    void MyStartFire()
    {
        // m_MainWeapon is used without a null check, so InitBaseData must have run before the
        // first successful start.
        BattleSceneStaticRef.instance.GunPos.SetActive(true);
        m_MainWeapon.SetActive(true);
        if (m_LPetWeapon) m_LPetWeapon.SetActive(true);
        if (m_RPetWeapon) m_RPetWeapon.SetActive(true);
    }

    void MyStopFire()
    {
        // Each weapon is null-checked before it is deactivated, so this can run before the weapons
        // are recorded. GunPos is still dereferenced.
        if (m_MainWeapon) m_MainWeapon.SetActive(false);

        if (m_LPetWeapon) m_LPetWeapon.SetActive(false);

        if (m_RPetWeapon) m_RPetWeapon.SetActive(false);

        BattleSceneStaticRef.instance.GunPos.SetActive(false);
    }
}
