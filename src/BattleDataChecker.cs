/*
 * Gathers per-battle statistics by subscribing to BattleMsgCenter events in Start and removing
 * them in OnDestroy: damage ranges, attack ranges, item pickups, boss fights, pauses, rush waves
 * and dragon special-skill timing. Results go into two shared records, dfc and safelog, which
 * BattleEnd completes from the award and player data once the battle ends. Awake publishes the
 * instance through the static checker field so the item scripts can add their own counts to
 * safelog. A one-second coroutine samples attack values and the best damage per second.
 * CheckIfCheat_SpSkillCD compares the recorded skill use times with the earliest times the
 * cooldown allowed.
 */
using UnityEngine;
using System.Collections;
using proto_file.game.dragon;
using System.Collections.Generic;
using System;

public class BattleDataChecker : MonoBehaviour
{
	//这两个信息有用，其他信息结合数值，看配置，用客户端认为正确的数据
	public DataForCheck dfc = new DataForCheck();
	/// <summary>
	/// Boss record that boss-phase skill codes, gun damage and kill data are written into; replaced
	/// by a fresh entry each time a boss spawns.
	/// </summary>
	public DataForCheckBoss currentBoss;
	/// <summary>
	/// Every boss record of the battle, in spawn order; once a boss has spawned, currentBoss is its
	/// last element.
	/// </summary>
	public List<DataForCheckBoss> bosslist = new List<DataForCheckBoss>();

	public BattlePlayerData playerdata;
	/// <summary>
	/// Seconds of scaled frame time summed by BossTimer while a boss fight runs.
	/// </summary>
	float bossBattleTime;
	bool isBossState = false;
	/// <summary>
	/// Handle of the running BossTimer so OnBossDead can stop it.
	/// </summary>
	Coroutine bossTimerRoutine;
	#region spsp
	/// <summary>
	/// True until the first counted gun hit, which then seeds both min_damage and max_damage.
	/// </summary>
	bool first = true;
	/// <summary>
	/// One list per present actor, index 0 for actor1 when it exists: entry j is the earliest time
	/// the j-th special skill use was allowed. It starts with the battle start time, and each use
	/// appends its time plus the full cooldown.
	/// </summary>
	public List<List<float>> correctTimeList = new List<List<float>>();
	/// <summary>
	/// Actual special skill use times, so entry j here pairs with entry j of the same actor's list
	/// in correctTimeList.
	/// </summary>
	public List<List<float>> actualTimeList = new List<List<float>>();
	#endregion

	/// <summary>
	/// Last rush value seen by AysSpuringInfo: 1 after StartSpurAmount was attached, 2 after
	/// EndSpurAmount was attached.
	/// </summary>
	int currentSpurState = 0;

	/// <summary>
	/// True after a pause event and false after a resume, so a resume without a preceding pause
	/// adds no interval.
	/// </summary>
	bool currentPauseStatus = false;


	#region 统计
	public DataForSafeTlog safelog;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; the item scripts check it for null before use.
	/// </summary>
	public static BattleDataChecker checker;
	/// <summary>
	/// Real time when the current mob stage began; CountBattleTime measures from here.
	/// </summary>
	float realtimeStartThis;
	float realtimeEndThis;
	float realtimePauseThis;
	/// <summary>
	/// Paused real seconds since the last CountBattleTime, subtracted there and then reset.
	/// </summary>
	float timePauseTotal;
	float timeIntervalThis;

	float realtimeStartThisMob;
	/// <summary>
	/// Paused real seconds since the last recorded kill interval, taken off that interval.
	/// </summary>
	float realtimePauseThisMob;
	/// <summary>
	/// Real seconds between kills, less any pause time in between.
	/// </summary>
	List<float> realtimeKillIntervals = new List<float>();
	float realtimeLastKillTime;
	float realtimeNowKillTime;
	float min_damage;
	float max_damage;
	float total_damage;
	/// <summary>
	/// Twelve counters, three areas for each side: 0-2 left, 3-5 right, 6-8 above, 9-11 below, in
	/// the order BattleEnd copies them out.
	/// </summary>
	public int[] enemyBulletsArray = null;
	public float shieldTotalTime = 0;

	/// <summary>
	/// Counted gun damage in the current one-second window of GetData.
	/// </summary>
	float curPerDamage = 0;//每秒统计

	void Awake()
	{
		checker = this;
	}
	/// <summary>
	/// Seeds the attack range and the skill lists, hooks every handler, then starts the per-second
	/// sampler.
	/// </summary>
	void Start()
	{
		enemyBulletsArray = new int[12];
		playerdata = BattleDataClass.playerData;
		//玩家攻击力
		dfc.minatk = (int)playerdata.atk;
		// The attack range starts at the current attack so GetDataEverySecond has a baseline to
		// widen.
		dfc.maxatk = (int)playerdata.atk;
		dfc.use_skill_times = String.Empty;
		{
			// Each present actor gets a skill list whose first allowed time is now, so its first
			// use can never count as early.
			if (BattleDataClass.playerData.actor1 != null)
			{
				List<float> ctl1 = new List<float>();
				ctl1.Add(Time.time);
				correctTimeList.Add(ctl1);
				List<float> atl1 = new List<float>();
				actualTimeList.Add(atl1);
			}

			if (BattleDataClass.playerData.actor2 != null)
			{
				List<float> ctl2 = new List<float>();
				ctl2.Add(Time.time);
				correctTimeList.Add(ctl2);
				List<float> atl2 = new List<float>();
				actualTimeList.Add(atl2);
			}
		}

		// BattleMsgCenter events are reached through the class, so these subscriptions outlive
		// this object unless OnDestroy removes them.
		BattleMsgCenter.MonsterHpChangedHandler += OnEnemyHurt;
		BattleMsgCenter.PlayerHPReduceHandler += OnPlayerHurt;
		BattleMsgCenter.OnPlayerAddBuffHandler += OnGetItem;
		BattleMsgCenter.BossHpChangedHandler += OnBossHurt;
		BattleMsgCenter.DragonInterveneHandler += OnAssistSkill;
		BattleMsgCenter.BossSpawnHandler += OnBossBattleStart;
		BattleMsgCenter.BossStageEndHandler += OnBossDead;
		BattleMsgCenter.LevelStageEndHandler += OnTidyData;
		BattleMsgCenter.MobWaveEndHandler += RecordEnemyWave;
		BattleMsgCenter.PlayerReadyHandler += RecordSafeData;
		BattleMsgCenter.GamePauseOrResumeHandler += OnPauseGame;
		BattleMsgCenter.MobStageStartHandler += OnMobStageStart;
		BattleMsgCenter.BattleDefeatHandler += OnBattleDefeat;
		BattleMsgCenter.KilledMonsterHandler += OnMonsterKilled;

		BattleMsgCenter.DragonSkillHandler += OnSpSKill;
		BattleMsgCenter.Star1SkillTimeChanged += OnSpSkillCDChanged;

		BattleMsgCenter.RoleSpurEvent += AysSpuringInfo;
		BattleMsgCenter.BattleEndHandler += BattleEnd;
		// GetData loops for the object's lifetime; Unity stops the coroutine when the object is
		// destroyed.
		StartCoroutine(GetData());
	}
	void OnDestroy()
	{
		BattleMsgCenter.MonsterHpChangedHandler -= OnEnemyHurt;
		BattleMsgCenter.PlayerHPReduceHandler -= OnPlayerHurt;
		BattleMsgCenter.OnPlayerAddBuffHandler -= OnGetItem;
		BattleMsgCenter.BossHpChangedHandler -= OnBossHurt;
		BattleMsgCenter.DragonInterveneHandler -= OnAssistSkill;
		BattleMsgCenter.BossSpawnHandler -= OnBossBattleStart;
		BattleMsgCenter.BossStageEndHandler -= OnBossDead;
		BattleMsgCenter.LevelStageEndHandler -= OnTidyData;
		BattleMsgCenter.MobWaveEndHandler -= RecordEnemyWave;
		BattleMsgCenter.PlayerReadyHandler -= RecordSafeData;
		BattleMsgCenter.GamePauseOrResumeHandler -= OnPauseGame;
		BattleMsgCenter.MobStageStartHandler -= OnMobStageStart;
		BattleMsgCenter.BattleDefeatHandler -= OnBattleDefeat;
		BattleMsgCenter.KilledMonsterHandler -= OnMonsterKilled;

		BattleMsgCenter.DragonSkillHandler -= OnSpSKill;
		BattleMsgCenter.Star1SkillTimeChanged -= OnSpSkillCDChanged;

		BattleMsgCenter.RoleSpurEvent -= AysSpuringInfo;
		BattleMsgCenter.BattleEndHandler -= BattleEnd;
		// The rush counters may still be attached by AysSpuringInfo, so both are removed here too.
		BattleMsgCenter.MobWaveEndHandler -= StartSpurAmount;
		BattleMsgCenter.MobWaveEndHandler -= EndSpurAmount;
		playerdata = null;
		if (checker != null)
		{
			checker = null;
		}

	}

	/// <summary>
	/// Copies the damage summary into dfc and fills safelog's end-of-round fields from the award,
	/// player and bag data, including the twelve area counters in enemyBulletsArray.
	/// </summary>
	private void BattleEnd(GameObject tg, BattleEventArgs e)
	{
		//Logic
		dfc.min_damage = (int)min_damage;
		// The float extremes and total are truncated to int here; e.g. a max of 152.8 is stored as
		// 152.
		dfc.max_damage = (int)max_damage;
		dfc.create_damage = (int)total_damage;
		//Safelog
		checker.safelog.ClientEndTime = GameLogic.ConvertDateTimeInt(System.DateTime.Now);
		// Device fields come from the first hardware entry and keep their earlier values when the
		// list is empty.
		if (GameData.hardWareInfo.Count > 0)
		{
			safelog.ClientVersion = GameData.hardWareInfo[0].ClientVersion;
			safelog.UserIP = GameData.hardWareInfo[0].UUID;
			safelog.EquipmentType = GameData.hardWareInfo[0].SystemHardware;
		}
		// An end type of 2 that is already set is kept; otherwise a winning result gives 0 and a
		// loss gives 1.
		safelog.RoundEndType = safelog.RoundEndType == 2 ? 2 : (BattleDataClass.awardData.result ? 0 : 1);
		// Elapsed seconds to milliseconds, e.g. 95 becomes 95000.
		safelog.RoundTimeUse = BattleDataClass.awardData.battle_time_elapsed * 1000;
		safelog.RoundRate = 0;
		safelog.IsTopScore = 0;
		safelog.RoundScore = BattleDataClass.awardData.score;
		safelog.RoundFriendScore = BattleDataClass.playerData.itemScore;
		safelog.RoundEquipmentScore = BattleDataClass.playerData.comboScore;
		// Endless mode reports the wave number kept in LevelAccount; every other mode reports
		// stage 1.
		safelog.RoundStage = AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Endless ? LevelAccount.GetIns().misson : 1;
		safelog.SecInitialScore = 0;
		safelog.SecInitialGold = GameData.me.Coins[CoinType.Gold].Count;
		safelog.SecInitialExp = GameData.me.Coins[CoinType.Experience].Count;
		safelog.SecClientScore = BattleDataClass.awardData.score;
		// Score with the player's rate added, e.g. a rate of 0.2 on 1000 points gives 1200.
		safelog.SecScoreBuff = (int)((1 + BattleDataClass.playerData.scorceRate) * BattleDataClass.awardData.score);
		safelog.SecMoneyBuff = 0;
		safelog.SecExpBuff = 0;
		safelog.RoundExp = 0;
		safelog.RoundKillEnemyCount = BattleDataClass.awardData.battledata.kill_monsters;
		safelog.RoundVitTotal = 0;
		safelog.RoundGoldTotal = 0;
		safelog.RoundDiamondTotal = 0;
		safelog.ReduceHPCount = BattleDataClass.awardData.battledata.behits;
		safelog.EndHP = BattleDataClass.awardData.battledata.end_hp;
		safelog.RoundReviveCount = BattleDataClass.awardData.relife;
		// Remaining count is the bag count less this round's uses; a null bag entry gives minus
		// the uses, e.g. -3.
		BagItemBase item = GameData.me.Bag[110006];
		if (item != null)
		{
			safelog.RoundItem1SurplusCount = item.Count - checker.safelog.RoundItem1UseCount;
		}
		else
		{
			safelog.RoundItem1SurplusCount = 0 - checker.safelog.RoundItem1UseCount;
		}

		BagItemBase item1 = GameData.me.Bag[110005];
		if (item1 != null)
		{
			safelog.RoundItem2SurplusCount = item1.Count - checker.safelog.RoundItem2UseCount;
		}
		else
		{
			safelog.RoundItem2SurplusCount = 0 - checker.safelog.RoundItem2UseCount;
		}
		safelog.YellowCrystalEatCount = BattleDataClass.crystalNum;
		safelog.LeftArea1BulletCount = enemyBulletsArray[0];
		safelog.LeftArea2BulletCount = enemyBulletsArray[1];
		safelog.LeftArea3BulletCount = enemyBulletsArray[2];
		safelog.RightArea1BulletCount = enemyBulletsArray[3];
		safelog.RightArea2BulletCount = enemyBulletsArray[4];
		safelog.RightArea3BulletCount = enemyBulletsArray[5];
		safelog.AboveArea1BulletCount = enemyBulletsArray[6];
		safelog.AboveArea2BulletCount = enemyBulletsArray[7];
		safelog.AboveArea3BulletCount = enemyBulletsArray[8];
		safelog.BelowArea1BulletCount = enemyBulletsArray[9];
		safelog.BelowArea2BulletCount = enemyBulletsArray[10];
		safelog.BelowArea3BulletCount = enemyBulletsArray[11];

	}

	/// <summary>
	/// Value 1 attaches StartSpurAmount and value 2 attaches EndSpurAmount to the wave-end event,
	/// so each wave that ends afterwards adds to the matching award counter. Any other value
	/// detaches the handler named by the previous state; e.g. 1 followed by 0 removes
	/// StartSpurAmount.
	/// </summary>
	void AysSpuringInfo(GameObject target, BattleEventArgs e)
	{
		int value = (int)e.Arg["value"];

		if (value ==1)//开始冲刺
		{
			BattleMsgCenter.MobWaveEndHandler += StartSpurAmount;

		}
		else if (value == 2)//结束冲刺
		{
			BattleMsgCenter.MobWaveEndHandler += EndSpurAmount;
		}
		else if (currentSpurState == 1)
		{

			BattleMsgCenter.MobWaveEndHandler -= StartSpurAmount;
		}
		else if (currentSpurState == 2)
		{
			BattleMsgCenter.MobWaveEndHandler -= EndSpurAmount;
		}
		// Stored last so the next call can tell which handler to detach.
		currentSpurState = value;
	}

	/// <summary>
	/// Each ended wave in rush-start state adds one to begin_rush; EndSpurAmount does the same for
	/// dead_rush.
	/// </summary>
	private void StartSpurAmount(GameObject tg, BattleEventArgs e)
	{

		BattleDataClass.awardData.begin_rush += 1;
	}
	private void EndSpurAmount(GameObject tg, BattleEventArgs e)
	{

		BattleDataClass.awardData.dead_rush += 1;
	}
	/// <summary>
	/// Marks the stage start for CountBattleTime and resets LevelAccount, recording the current
	/// endless wave count as its mission.
	/// </summary>
	private void OnMobStageStart(GameObject tg, BattleEventArgs e)
	{
		realtimeStartThis = Time.realtimeSinceStartup;
		LevelAccount.GetIns().Clear();
		LevelAccount.GetIns().misson = EndlessModeLoadAssetsManager.Ins.waveCount;
	}

	/// <summary>
	/// A true value is a pause: it is counted, stamped in milliseconds, and its start time is kept.
	/// A false value only counts as a resume after a pause; its length goes into both pause sums
	/// and the interval list. For example, a pause at 40.0 s and a resume at 42.5 s record 2500.
	/// </summary>
	private void OnPauseGame(GameObject tg, BattleEventArgs e)
	{
		bool value = (bool)e.Arg["value"];
		if (value == true)
		{
			safelog.PauseCount += 1;
			safelog.PauseTimeDetail = BattleUtils.AppendFloatStr(safelog.PauseTimeDetail, Time.realtimeSinceStartup * 1000);
			realtimePauseThis = Time.realtimeSinceStartup;

			realtimeStartThisMob = realtimePauseThis;
		}
		else if (currentPauseStatus == true)
		{
			timeIntervalThis = Time.realtimeSinceStartup - realtimePauseThis;
			safelog.PauseTimeIntervalDetail = BattleUtils.AppendFloatStr(safelog.PauseTimeIntervalDetail, timeIntervalThis * 1000);
			timePauseTotal += timeIntervalThis;
			//对每波杀怪时间进行修正
			realtimePauseThisMob += timeIntervalThis;
		}
		currentPauseStatus = value;
	}

	/// <summary>
	/// Runs once: it detaches itself first, so later ready events leave these starting values
	/// alone.
	/// </summary>
	void RecordSafeData(GameObject tg, BattleEventArgs e)
	{
		BattleMsgCenter.PlayerReadyHandler -= RecordSafeData;
		safelog.RoundEnemyIDList = String.Empty;
		safelog.RoundMapID = int.Parse(AttributeData.GetIns.sLevel_UseKey);
		// Game type is 1 for endless, or 2 or 3 when iLevel_UseKey is 0 or 1; any other key leaves
		// the previous value.
		if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Endless)
			safelog.RoundGameType = 1;
		else if (AttributeData.GetIns.iLevel_UseKey == 0)
			safelog.RoundGameType = 2;
		else if (AttributeData.GetIns.iLevel_UseKey == 1)
			safelog.RoundGameType = 3;
		safelog.RoundRoleAttack = (int)BattleDataClass.playerData.atk;
		safelog.RoundRoleDefense = (int)BattleDataClass.playerData.defense;
		safelog.RoundRoleCrit = (int)BattleDataClass.playerData.attAtk;
		// Parses the first dragon skill's ID, so the list must hold at least one entry with a
		// numeric ID.
		safelog.RoundDragonSkillID = Int32.Parse(BattleDataClass.playerData.curDragonSkillList[0].m_sID);
		// Pet slot 1 is reported as left and slot 2 as right; an empty slot reports 0 for every
		// field.
		safelog.RoundUserLeftPetID = AttributeData.GetIns.activePet[1] == null ? 0 : AttributeData.GetIns.activePet[1].pId;
		safelog.RoundUserLeftPetLevel = AttributeData.GetIns.activePet[1] == null ? 0 : AttributeData.GetIns.activePet[1].level;
		safelog.RoundUserLeftPetSword = AttributeData.GetIns.activePet[1] == null ? 0 : AttributeData.GetIns.activePet[1].petForce;
		// Element attack grows with each level after the first: element 10, element_up 5, level 3
		// and element_award 2 give 10 + 2*5 + 2 = 22.
		safelog.RoundUserLeftPetElementAtk = AttributeData.GetIns.activePet[1] == null ? 0 : (AttributeData.GetIns.activePet[1].element + (AttributeData.GetIns.activePet[1].level - 1) * AttributeData.GetIns.activePet[1].element_up + AttributeData.GetIns.activePet[1].element_award);
		safelog.RoundUserLeftPetSkillID = AttributeData.GetIns.activePet[1] == null ? 0 : Int32.Parse(AttributeData.GetIns.activePet[1].skillId);
		safelog.RoundUserLeftPetSkillLevel = AttributeData.GetIns.activePet[1] == null ? 0 : AttributeData.GetIns.activePet[1].skillLevel;
		safelog.RoundUserRightPetID = AttributeData.GetIns.activePet[2] == null ? 0 : AttributeData.GetIns.activePet[2].pId;
		safelog.RoundUserRightPetLevel = AttributeData.GetIns.activePet[2] == null ? 0 : AttributeData.GetIns.activePet[2].level;
		safelog.RoundUserRightPetLevel = AttributeData.GetIns.activePet[2] == null ? 0 : AttributeData.GetIns.activePet[2].level;
		safelog.RoundUserRightPetSword = AttributeData.GetIns.activePet[2] == null ? 0 : AttributeData.GetIns.activePet[2].petForce;
		safelog.RoundUserRightPetElementAtk = AttributeData.GetIns.activePet[2] == null ? 0 : (AttributeData.GetIns.activePet[2].element + (AttributeData.GetIns.activePet[2].level - 1) * AttributeData.GetIns.activePet[2].element_up + AttributeData.GetIns.activePet[2].element_award);
		safelog.RoundUserRightPetSkillID = AttributeData.GetIns.activePet[2] == null ? 0 : Int32.Parse(AttributeData.GetIns.activePet[2].skillId);
		safelog.RoundUserRightPetSkillLevel = AttributeData.GetIns.activePet[2] == null ? 0 : AttributeData.GetIns.activePet[2].skillLevel;
		// HP and damage fields start from the player's stats, while the add and reduce counters
		// start at 0.
		safelog.RoundRoleHP = (int)BattleDataClass.playerData.maxHP;
		safelog.AddHPMax = 0;
		safelog.AddHPMin = 0;
		safelog.AddHPTotal = 0;
		safelog.ReduceHPMax = 0;
		safelog.UserPlanHP = (int)BattleDataClass.playerData.maxHP;
		safelog.ReduceHPMin = 0;
		safelog.AddHPItemMax = 0;
		safelog.AddHPItemMin = 0;
		safelog.AddHPItemTotal = 0;
		safelog.UserPlanDamage = (int)BattleDataClass.playerData.atk;
	}

	void RecordEnemyWave(GameObject tg, BattleEventArgs e)
	{
		safelog.EnemyPlaneRound += 1;
	}

	/// <summary>
	/// During a boss fight an assist skill is logged as code 2 in the boss record; it is always
	/// counted in the award.
	/// </summary>
	void OnAssistSkill(GameObject go, BattleEventArgs e)
	{
		if (isBossState)
		{
			currentBoss.skill.Add(2);
		}
		BattleDataClass.awardData.covering_skill_times += 1;
	}

	/// <summary>
	/// Logs a special skill use for the controlling actor: now as the actual time, and now plus the
	/// full cooldown as the earliest time of the next use. During a boss fight it also logs code 1.
	/// </summary>
	void OnSpSKill(GameObject go, BattleEventArgs e)
	{

		// actor1 uses the lists at index 0; any other controlling actor uses index 1.
		if (BattleDataClass.playerData.actorData == BattleDataClass.playerData.actor1)
		{

			actualTimeList[0].Add(Time.time);
			correctTimeList[0].Add(DragonSkillManager.instance.m_Skill_SP.MaxCDTime + Time.time);

		}
		else
		{
			actualTimeList[1].Add(Time.time);
			correctTimeList[1].Add(DragonSkillManager.instance.m_Skill_SP.MaxCDTime + Time.time);
		}

		if (isBossState)
		{
			currentBoss.skill.Add(1);
		}

	}

	/// <summary>
	/// A cooldown change moves the pending allowed time, which is the last entry, earlier by
	/// change_val; e.g. 35 with a change of 10 becomes 25.
	/// </summary>
	void OnSpSkillCDChanged(GameObject tg, BattleEventArgs e)
	{
		float cdVal = (float)e.Arg["change_val"];
		if (BattleDataClass.playerData.actorData == BattleDataClass.playerData.actor1)
		{
			correctTimeList[0][correctTimeList[0].Count - 1] -= cdVal;
		}
		else
		{
			correctTimeList[1][correctTimeList[1].Count - 1] -= cdVal;
		}

	}

	/// <summary>
	/// Counts uses made before their allowed time and returns true only when that count exceeds the
	/// revive count. Example: start at 0, cooldown 30, uses at 5 and 30 give allowed times 0 and
	/// 35, so the second use is counted; one revive lets it pass.
	/// </summary>
	public bool CheckIfCheat_SpSkillCD()
	{
		int cheatCnt = 0;
		for (int i = 0; i < actualTimeList.Count; i++)
		{
			for (int j = 0; j < actualTimeList[i].Count; j++)
			{
				if (actualTimeList[i][j] < correctTimeList[i][j])
				{
					cheatCnt++;
				}
			}
		}

		if (cheatCnt > BattleDataClass.awardData.relife)
		{
			return true;
		}

		return false;
	}
	/// <summary>
	/// Stage time is the real time since the stage start less paused time: start 100, end 250 and
	/// 20 paused give 130 seconds, added as a whole number to battle_time_elapsed.
	/// </summary>
	void CountBattleTime()
	{
		//总时间记录
		realtimeEndThis = Time.realtimeSinceStartup;
		LevelAccount.GetIns().passTime = realtimeEndThis - realtimeStartThis - timePauseTotal;
		// Reset so the next stage does not subtract this stage's pauses again.
		timePauseTotal = 0;
		BattleDataClass.awardData.battle_time_elapsed += (int)LevelAccount.GetIns().passTime;
	}
	/// <summary>
	/// At stage end, stores LevelAccount's total score and the boss timer's seconds, truncated, on
	/// currentBoss, then closes the stage time.
	/// </summary>
	void OnTidyData(GameObject go, BattleEventArgs e)
	{
		currentBoss.score = LevelAccount.GetIns().totalScore;
		currentBoss.killtime = (int)bossBattleTime;
		CountBattleTime();
	}
	/// <summary>
	/// Opens a new boss record and starts BossTimer.
	/// </summary>
	void OnBossBattleStart(GameObject go, BattleEventArgs e)
	{
		isBossState = true;
		currentBoss = new DataForCheckBoss();
		this.bosslist.Add(currentBoss);
		bossTimerRoutine = StartCoroutine(BossTimer());

	}

	void OnBattleDefeat(GameObject tg, BattleEventArgs e)
	{
		CountBattleTime();
	}

	/// <summary>
	/// The first kill only stores timestamps. Later kills add now less realtimeLastKillTime less
	/// the pause seconds since the previous interval, then clear that pause sum.
	/// </summary>
	void OnMonsterKilled(GameObject tg, BattleEventArgs e)
	{
		if (realtimeNowKillTime == 0 || realtimeLastKillTime == 0)
		{
			realtimeNowKillTime = Time.realtimeSinceStartup;
			realtimeLastKillTime = realtimeNowKillTime;
			return;
		}
		realtimeNowKillTime = Time.realtimeSinceStartup;
		realtimeKillIntervals.Add(realtimeNowKillTime - realtimeLastKillTime - realtimePauseThisMob);
		realtimePauseThisMob = 0;
		realtimeStartThisMob = 0;
	}

	void OnBossDead(GameObject go, BattleEventArgs e)
	{
		isBossState = false;
		if (bossTimerRoutine != null)
		{
			StopCoroutine(bossTimerRoutine);
			bossTimerRoutine = null;
		}
	}
	/// <summary>
	/// Adds the scaled frame time each frame until OnBossDead stops it, so it measures game time
	/// rather than real time.
	/// </summary>
	IEnumerator BossTimer()
	{
		while (true)
		{
			bossBattleTime += Time.deltaTime;
			yield return null;
		}
	}
	/// <summary>
	/// Adds only normal damage from bullets whose ID is longer than ten characters and starts with
	/// "gun_master"; an ID of exactly "gun_master" is skipped.
	/// </summary>
	void OnBossHurt(GameObject go, BattleEventArgs e)
	{
		QtResult result=(QtResult)e.Arg["result"];
		string bulletDmgID = result.bulletDmgCs.id;
		if (bulletDmgID != null && bulletDmgID.Length > 10)
		{
			bulletDmgID = bulletDmgID.Substring(0, 10);
			if (result.source == EnumDamageSource.Normal && bulletDmgID == "gun_master")
			{
				currentBoss.boss_damage += Mathf.Abs((int)result.value);
			}
		}
	}

	/// <summary>
	/// Counts each item ID once per pickup: an existing entry is incremented, otherwise a new entry
	/// with count 1 is added. Events without an itemid key are ignored.
	/// </summary>
	void OnGetItem(GameObject go, BattleEventArgs e)
	{
		if (e.Arg.ContainsKey("itemid"))
		{
			int itemid = (int)e.Arg["itemid"];
			bool hadrec = false;
			foreach (DropInBattle cs in dfc.items)
			{
				if (cs.item_id == itemid)
				{
					cs.count += 1;
					hadrec = true;
				}
			}
			if (hadrec == false)
			{
				DropInBattle dropitem = new DropInBattle();
				dropitem.count = 1;
				dropitem.item_id = itemid;
				dfc.items.Add(dropitem);

			}
		}


	}

	/// <summary>
	/// Uses the same bullet filter as OnBossHurt. Each counted hit adds to the total, the hit count
	/// and the current second's damage, and widens the min/max range.
	/// </summary>
	void OnEnemyHurt(GameObject go, BattleEventArgs e)
	{
		QtResult result=(QtResult)e.Arg["result"];
		if (result.source == EnumDamageSource.Normal)
		{
			string bulletDmgID = result.bulletDmgCs.id;
			if (bulletDmgID.Length > 10)
			{
				bulletDmgID = bulletDmgID.Substring(0, 10);
				if (bulletDmgID == "gun_master")
				{
					float damage = Mathf.Abs(result.value);
					total_damage += damage;
					dfc.hit_count += 1;
					curPerDamage += damage;
					if (first)
					{
						first = false;
						min_damage = damage;
						max_damage = damage;
					}
					else
					{
						if (damage < min_damage)
						{
							min_damage = damage;
						}
						if (damage > max_damage)
						{
							max_damage = damage;
						}
					}
				}
			}
		}
	}
	void OnPlayerHurt(GameObject go, BattleEventArgs e)
	{
	}

	/// <summary>
	/// Widens the attack and attack speed ranges to include the current values.
	/// </summary>
	void GetDataEverySecond()
	{
		//玩家攻击力
		if (playerdata.atk < dfc.minatk)
			dfc.minatk = (int)playerdata.atk;
		if (playerdata.atk > dfc.maxatk)
			dfc.maxatk = (int)playerdata.atk;
		//玩家攻速
		if (playerdata.attackSpeed < dfc.min_atk_speed)
			dfc.min_atk_speed = playerdata.attackSpeed;
		if (playerdata.attackSpeed > dfc.max_atk_speed)
			dfc.max_atk_speed = playerdata.attackSpeed;
	}

	/// <summary>
	/// Each loop samples, waits one second, then keeps the best per-second damage and resets the
	/// window: three hits of 120 in that second give 360, replacing a max of 300.
	/// </summary>
	IEnumerator GetData()
	{
		while (true)
		{
			GetDataEverySecond();
			yield return new WaitForSeconds(1f);

			//记录每秒伤害的最大值
			if ((int)curPerDamage > safelog.UserPlanDPSMax)
			{
				safelog.UserPlanDPSMax = (int)curPerDamage;
			}
			curPerDamage = 0;
		}
	}
	#endregion
}
