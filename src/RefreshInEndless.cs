/*
 * Runs endless mode by walking the endless entries in order. Each entry spawns a monster wave,
 * runs a boss stage or shows a reward lottery, then the run moves on when that entry finishes.
 * Battle events drive it: the first stage_1 dialog return starts it, and boss-stage end and the
 * pet-catch and reward exits all lead into OnRefreshFinished. Waves spawn one element at a time
 * from Update through MonsterTeamRefresh. After the last entry, the round count grows and the next
 * round's data is requested with WaveRefreshBegin as the callback, so rounds repeat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RefreshInEndless : MonoBehaviour
{
	/// <summary>
	/// 1-based index of the wave element being spawned; Update reads eles[currentEleNum - 1].
	/// </summary>
	int currentEleNum = 1;
	float timer;
	/// <summary>
	/// Incremented once for each finished entry and sent as the wave-end count; no kill is counted
	/// here.
	/// </summary>
	int killCount;
	int roundCount = 1;
	int currentRefreshIndex;
	int currentWaveLv;

	public List<EndlessDataClass> endlessDatas;
	public WaveDb currentWave;

	/// <summary>
	/// beginRefreshMonster gates all wave work in Update; RefreshNewMonster asks Update to spawn
	/// the current element once.
	/// </summary>
	bool beginRefreshMonster = false;
	bool RefreshNewMonster = false;
	EndlessDataClass currentEndlessData;
	MonsterRefreshTypeDb refreshData;
	MonsterTeamRefresh mt;

	void OnEnable()
	{
		BattleMsgCenter.ShowDialogReturnHandler += SetRefreshInfo;
        BattleMsgCenter.BossStageEndHandler += OnBossStageEnd;
        BattleMsgCenter.ExitCatchPetStageHandler += new BattleEvent(OnRefreshFinished);
        BattleMsgCenter.ExitRewardHandler += new BattleEvent(OnRefreshFinished);
	}

	void OnDisable()
	{
		BattleMsgCenter.ShowDialogReturnHandler -= SetRefreshInfo;
        BattleMsgCenter.BossStageEndHandler -= OnBossStageEnd;
        BattleMsgCenter.ExitCatchPetStageHandler -= new BattleEvent(OnRefreshFinished);
        BattleMsgCenter.ExitRewardHandler -= new BattleEvent(OnRefreshFinished);
	}

    void Awake()
    {
        if (mt == null)
        {
            mt = gameObject.GetComponent<MonsterTeamRefresh>();
        }
    }

    /// <summary>
    /// True while the boss stage's side wave runs. Its elements advance on time only, and finishing
    /// it does not end the entry, because OnBossStageEnd does that.
    /// </summary>
    bool _side = false;
	void SetRefreshInfo(GameObject sneder, BattleEventArgs e)
	{
        // The state argument must be a boxed int, or the unboxing cast throws.
        BattleStatic.m_LevelModel = (E_LevelModel)(int)e.Arg["state"];
		switch(BattleStatic.m_LevelModel)
		{
			case E_LevelModel.stage_1:
                {
                    BattleDataClass.level_key = 0;
                    // Unsubscribes so later dialog returns cannot restart the run; after this,
                    // only the next-round callback starts WaveRefreshBegin.
                    BattleMsgCenter.ShowDialogReturnHandler -= SetRefreshInfo;
                    WaveRefreshBegin();
                 }
                break;
			case E_LevelModel.stage_2:
				break;
		}
	}

	void WaveRefreshBegin()
	{
		if(BattleMsgCenter.MobStageStartHandler != null)
		{
			BattleMsgCenter.MobStageStartHandler(gameObject, null);
		}

		currentRefreshIndex = 0;
		currentEleNum = 1;
		endlessDatas = BattleDataClass.enemyData.endlessDataList;
		StartRefresh();
	}

	void StopRefresh()
	{
		beginRefreshMonster = false;
		RefreshNewMonster = false;
	}

    /// <summary>
    /// Sets the level on each element's monster data, skipping elements whose _monster is 0, so
    /// spawned monsters use the entry's scaled level.
    /// </summary>
    void RefreshEnemyData(WaveDb wave,int lv)
    {
        foreach (WaveElement element in wave.eles)
        {
            if(element._monster != 0)
            {
                element.monsterDataRef.monsterData.SetEnemyLevel(lv);
            }
            

        }
    }

    void RefreshEnemyData(EnemyDataClass enemy,int lv)
    {
        enemy.SetEnemyLevel(lv);
    }

	public void StartRefresh()
	{
        _side = false;
        timer = 0;
        // level_key is bumped before monster_hp_list is indexed, so each entry gets its own key,
        // starting at 1 after SetRefreshInfo sets it to 0.
        BattleDataClass.level_key ++;
        BattleDataClass.monster_hp_list[BattleDataClass.level_key] = 0;
        currentEleNum = 1;
        currentEndlessData = endlessDatas[currentRefreshIndex];
        BattleDataClass.monster_wave_list.Add(int.Parse(currentEndlessData.useWaveId));
        currentWaveLv = currentEndlessData.lv;
        // Each completed loop adds 10 levels. Example: entry lv 5 with loopTimes 2 gives level 25.
        currentWaveLv += BattleStatic.loopTimes*10;

        //加战力
        QtCount.SetFightingCapacity(BattleDataClass.playerData.fightcapacity, currentEndlessData.force);

		switch(currentEndlessData.refreshType)
		{
			case RefreshType.Monster_S:
			case RefreshType.Monster_M:
                    RefreshNewMonster = true;
                    beginRefreshMonster = true;
                    currentWave = currentEndlessData.useWave;
                    RefreshEnemyData(currentWave,currentWaveLv);
				break;
			case RefreshType.Boss:
                    StartCoroutine(RefreshBoss(currentWaveLv));
				break;
			case RefreshType.Reward:
                StartCoroutine(WaitForSecondsShowLotteryPanel());
				break;
			default:
                Debuger.LogError("配置错误类型：" + currentEndlessData.refreshType);
				break;
		}

        if(currentEndlessData.stoneData != null)
        {
            FallingStoneManager.GetIns().Begin(
                currentEndlessData.stoneData.sequence_missile,
                AssetsGetter.Instance.GetAsset(currentEndlessData.refreshDB.animator) as GameObject,
                null);
        }
	}

    /// <summary>
    /// Reward types other than 0 stop dashing and wait 4 s before the lottery; type 0 waits 2.5 s.
    /// </summary>
    IEnumerator WaitForSecondsShowLotteryPanel()
	{
        if (currentEndlessData.rewardType != 0)
        {
            if(BattleMsgCenter.StopDashHandler != null)
            {
                BattleMsgCenter.StopDashHandler(null, null);
            }
            
            yield return new WaitForSeconds(4f);
        }
        else
        {
            yield return new WaitForSeconds(2.5f);
        }

        // When the lottery returns it calls CallBack_RewardLogic, which decides how the entry
        // finishes.
        UI_Battle_BattlePanelControl.getIns.ShowStageLottery(CallBack_RewardLogic);
    }

    void CallBack_RewardLogic(GameObject tg,BattleEventArgs parm)
    {
        // For the pet egg, the exit event of the catch stage comes back through
        // OnRefreshFinished(tg, arg) to finish the entry.
        if(currentEndlessData.rewardType == 1)//怪物蛋
        {
            if (BattleMsgCenter.EnterCatchPetStageHandler != null)
            {
                BattleEventArgs arg = new BattleEventArgs();

                RefreshEnemyData(currentEndlessData.usePetData.monsterData,currentWaveLv);

                arg.Arg["team_Db"] = currentEndlessData.usePetData;
                BattleMsgCenter.EnterCatchPetStageHandler(gameObject, arg);
            }
        }
        else if(currentEndlessData.rewardType == 2)//奖励
        {
            if (BattleMsgCenter.EnterRewardHandler != null)
            {
                BattleEventArgs arg = new BattleEventArgs();
                arg.Arg["assetname"] = currentEndlessData.useRewardAsset;
                arg.Arg["reward"] = currentEndlessData.hasChest;
                arg.Arg["reward_id"] = currentEndlessData.chest_id;
                BattleMsgCenter.EnterRewardHandler(gameObject, arg);
            }
        }
        else if (currentEndlessData.rewardType == 0)//直接给奖励
        {
            // Ids are built by joining text. Example: loopTimes 2 and id 15 give 215, so each loop
            // records a different id.
            BattleDataClass.awardData.endlessids.Add(int.Parse(BattleStatic.loopTimes.ToString() + currentEndlessData.id));

            OnRefreshFinished();
        }
        else
        {
           Debuger.LogError("---------奖励关类型错误:" + currentEndlessData.rewardType);
        }
    }

	IEnumerator RefreshBoss(int lv)
	{
        RefreshEnemyData(currentEndlessData.BossData,lv);
        BattleDataClass.enemyData.spawnBossList = new List<EnemyDataClass>();
        BattleDataClass.enemyData.spawnBossList.Add(currentEndlessData.BossData);

		BattleMsgCenter.BossShowLogoHanlder(null, null);
		yield return new WaitForSeconds(4.1f);

		BattleMsgCenter.MobStageEndHandler(null, null);
		// Snapshot of the entry and key. If the boss stage ended and the run moved on during the
		// wait, the check below stops this coroutine from starting a side wave for a later entry.
		EndlessDataClass bossEntry = currentEndlessData;
		int bossKey = BattleDataClass.level_key;
		yield return new WaitForSeconds(5f);
		if (currentEndlessData != bossEntry || BattleDataClass.level_key != bossKey)
		{
			yield break;
		}

        // Without a side wave, the entry simply waits for OnBossStageEnd.
        currentWave = currentEndlessData.useWaveInBossStage;
        if(currentWave != null)
        {
            _side = true;
            RefreshEnemyData(currentWave,lv);
            RefreshNewMonster = true;
            beginRefreshMonster = true;
        }
	}

	void OnBossStageEnd(GameObject tg, BattleEventArgs e)
	{
        StopRefresh();

        _side = false;
        currentWave = null;

		OnRefreshFinished();
	}

    void OnRefreshFinished(GameObject tg,BattleEventArgs arg)
    {
        if(currentEndlessData.rewardType == 1)
        {
            // Pet-egg entries are recorded only when the catch stage reports a true result.
            if (arg != null && arg.Arg.ContainsKey("result"))
            {
                bool result = (bool)arg.Arg["result"];
                if (result)
                {
                    BattleDataClass.awardData.endlessids.Add(int.Parse(BattleStatic.loopTimes.ToString() + currentEndlessData.id));
                }
            }
        }
        else if(currentEndlessData.rewardType == 2)
        {
            BattleDataClass.awardData.endlessids.Add(int.Parse(BattleStatic.loopTimes.ToString() + currentEndlessData.id));      
        }

        OnRefreshFinished();
    }

	public void OnRefreshFinished()
    {
        // Reward entries send no wave-end event.
        if(currentEndlessData.refreshType != RefreshType.Reward)
        {
            if (BattleMsgCenter.MobWaveEndHandler != null)
            {
                BattleEventArgs arg = new BattleEventArgs();                
                arg.Arg["count"] = killCount;
                BattleMsgCenter.MobWaveEndHandler(gameObject, arg);
            }
        }

        currentRefreshIndex++;
        killCount++;
		BattleDataClass.awardData.max_endlessid = int.Parse(BattleStatic.loopTimes.ToString() + currentEndlessData.id);
        if (currentRefreshIndex < endlessDatas.Count)
        {     

            StartRefresh();
        }
        else
        {
            // All entries are done, so clear the per-round state and request the next round.
            // WaveRefreshBegin restarts from entry 0 when that data arrives.
            roundCount++;
            currentWave = null;
            currentEndlessData = null;
			endlessDatas.Clear();

            // 告诉游戏时间流逝系统:由高速移动进入站立模式
            LevelStageManager.Ins.LevelEndTag();

            EndlessModeLoadAssetsManager.Ins.GetNextBattleDataClass(roundCount, WaveRefreshBegin);
        }
    }

    void Update()
    {
        if (beginRefreshMonster)
        {
            if (RefreshNewMonster)
            {
                // A null monsterDataRef leaves the element as a timed gap with nothing spawned.
                refreshData = currentWave.eles[currentEleNum - 1].monsterDataRef;
                if (refreshData != null)
                {
                    mt.RefreshMonster(refreshData);
                }
                RefreshNewMonster = false;
            }

            timer += Time.deltaTime;

            if (_side)
            {
                if(currentWave.eles[currentEleNum - 1]._timeScale <= timer)
                {
                    CheckRefreshInfo(currentWave);
                }
            }
            else
            {
                if (!currentWave.eles[currentEleNum - 1]._pause)
                {
                    // A normal element advances after _timeScale seconds, or sooner once no
                    // monster groups remain after an element that had monsters. Example: with
                    // _timeScale 10 and the groups gone at 4 s, the next element comes at 4 s.
                    if (timer >= currentWave.eles[currentEleNum - 1]._timeScale ||
                        (mt.MonsterGroupCount == 0 && currentWave.eles[currentEleNum - 1]._monster != 0))
                    {
                        CheckRefreshInfo(currentWave);
                    }
                }
                else
                {
                    // A pause element ignores time and waits until no monster groups remain.
                    if (currentWave.eles[currentEleNum - 1]._pause && mt.MonsterGroupCount == 0)
                    {
                        CheckRefreshInfo(currentWave);
                    }
                }
            }
        }
    }

	/// <summary>
	/// Resets the timer and moves to the next element. After the last element it stops spawning
	/// and, unless a side wave is running, finishes the entry.
	/// </summary>
	void CheckRefreshInfo(WaveDb waveDb)
	{
		timer = 0;
		if(waveDb.eles.Count > currentEleNum)
		{
			currentEleNum++;
			RefreshNewMonster = true;
		}
		else
		{
			beginRefreshMonster = false;

            if (_side == true)
            {
                return;
            }

            OnRefreshFinished();
        }
    }

}
