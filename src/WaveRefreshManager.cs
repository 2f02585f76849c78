/*
 * Spawns the level's wave one element at a time through MonsterTeamRefresh and reports stage and
 * wave events. SetWave starts it on a stage_1 dialog return or on a stage_4 extra-wave request,
 * and a stage_4 request can also stop it. In an expedition where any boss is below full hp,
 * stage_1 ends the mob stage at once instead. Pause elements hold until the field is empty, then
 * send a wave-end event and wait for MobNextWaveStartHandler to resume through ResetReresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_file.game.dragon;

public class WaveRefreshManager : MonoBehaviour
{
	int currentEleNum = 1;
	float timer;
    int waveEndCount = 0;
	int waveStartCount = 1;
    int monsterLevel;
    int waveLevel = 1;

    bool beginRefreshMonster = false;
    bool RefreshNewMonster = false;
	/// <summary>
	/// Set for one second after a dragon skill; during that time, normal elements do not advance.
	/// </summary>
	bool bomb = false;
    /// <summary>
    /// Cleared while a wave-end event is out; this freezes the timer and all element checks until
    /// ResetReresh sets it again.
    /// </summary>
    bool flag = true;//标记怪物是否全部死亡;
    /// <summary>
    /// True while a stage_4 extra wave runs; its elements advance on time only, and pauses are
    /// ignored.
    /// </summary>
    bool refreshEx = false;

    WaveDb wave;
	MonsterTeamRefresh mt;

	void OnEnable()
	{
		BattleMsgCenter.ShowDialogReturnHandler += SetWave;
		BattleMsgCenter.LevelStageEndHandler += SetWave;
		BattleMsgCenter.RefreshMonstersExHandler += SetWave;
		BattleMsgCenter.DragonSkillHandler += SetBomb;
		BattleMsgCenter.MobNextWaveStartHandler += ResetReresh;
	}

	void OnDisable()
	{
		BattleMsgCenter.ShowDialogReturnHandler -= SetWave;
		BattleMsgCenter.LevelStageEndHandler -= SetWave;
		BattleMsgCenter.RefreshMonstersExHandler -= SetWave;
		BattleMsgCenter.DragonSkillHandler -= SetBomb;
		BattleMsgCenter.MobNextWaveStartHandler -= ResetReresh;
	}

	void SetWave(GameObject sneder, BattleEventArgs e)
	{
		if(mt == null)
		{
			mt = gameObject.GetComponent<MonsterTeamRefresh>();
		}

		BattleStatic.m_LevelModel = (E_LevelModel)(int)e.Arg["state"];
		switch(BattleStatic.m_LevelModel)
		{
		case E_LevelModel.stage_1:
		{
			if(AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)
			{
				foreach(BossInfo value in AttributeData.GetIns.mapToAtk_List.expedition_info.boss_list)
				{
					if(value.cur_hp != value.max_hp)
					{
						if(BattleMsgCenter.MobStageEndHandler != null)
						{
							BattleMsgCenter.MobStageEndHandler(null, null);
							return;
						}
					}
				}
			}

			if(BattleMsgCenter.MobStageStartHandler != null)
			{
				BattleMsgCenter.MobStageStartHandler(gameObject, null);
			}
			waveEndCount = 0;
			waveStartCount = 0;
			// Unsubscribed so later dialog returns do not restart stage_1; LevelStageEndHandler
			// and RefreshMonstersExHandler still reach SetWave.
			BattleMsgCenter.ShowDialogReturnHandler -= SetWave;
			wave = BattleDataClass.enemyData.waveDB;
			WaveRefreshBegin();
			break;
		}
		case E_LevelModel.stage_2:
		{
			break;
		}
		case E_LevelModel.stage_4:
		{
			// A true tag makes the waveDb argument the new wave; false stops spawning.
			refreshEx = (bool)e.Arg["tag"];
			if(refreshEx)
			{
				waveEndCount = 0;
				waveStartCount = 0;
				BattleDataClass.enemyData.waveDB = (WaveDb)e.Arg["waveDb"];
				wave = BattleDataClass.enemyData.waveDB;
				WaveRefreshBegin();
			}
			else
			{
				StopRefresh();
			}
			break;
		}
		}
	}

	public void WaveRefreshBegin()
	{
		beginRefreshMonster = true;
		RefreshNewMonster = true;
		timer = 0;
		currentEleNum = 1;
	}

	public void StopRefresh()
	{
		beginRefreshMonster = false;
		RefreshNewMonster = false;
		wave = null;
	}

	void SetBomb(GameObject sender,BattleEventArgs e)
	{
		bomb = true;
		StartCoroutine(WaitForBomb());
	}

	IEnumerator WaitForBomb()
	{
		yield return new WaitForSeconds(1f);
		bomb = false;
	}

	void Update()
	{
		if(beginRefreshMonster)
		{
			if(RefreshNewMonster)
			{
				if(wave.eles[currentEleNum - 1].monsterDataRef != null)
				{
					mt.RefreshMonster(wave.eles[currentEleNum - 1].monsterDataRef);
				}
				// 副本结束小怪停止刷新
				else
				{
					// An element without monster data shows the boss logo and, unless the player
					// is sprinting, sets the camera speed to BattleDataClass.cameraSpeed.
					BattleMsgCenter.BossShowLogoHanlder(null, null);
					if(!PlayerManager.instance.isSprinting)
					{
						CamManager.Speed = BattleDataClass.cameraSpeed;
					}
				}
				RefreshNewMonster = false;
			}

            if (flag)
            {
                timer += Time.deltaTime;

                if (refreshEx)
                {
                    if (wave.eles[currentEleNum - 1]._timeScale <= timer)
                    {
                        RefreshMonster();
                    }
                }
                else
                {
                    if (!bomb)
                    {
                        if (!wave.eles[currentEleNum - 1]._pause)
                        {
                            if (timer >= wave.eles[currentEleNum - 1]._timeScale ||
                                (mt.MonsterGroupCount == 0 && wave.eles[currentEleNum - 1]._monster != 0))
                            {
                                RefreshMonster();
                            }
                        }
                        else
                        {
                            // A pause element with no groups left counts the finished wave. If a
                            // listener exists, it sends the count and freezes until the next-wave
                            // event; otherwise it resumes at once.
                            if (wave.eles[currentEleNum - 1]._pause && mt.MonsterGroupCount == 0)
                            {
                                waveEndCount++;

                                BattleEventArgs arg = new BattleEventArgs();
                                if (BattleMsgCenter.MobWaveEndHandler != null)
                                {
                                    arg.Arg.Add("count", waveEndCount);

                                    flag = false;
                                    BattleMsgCenter.MobWaveEndHandler(null, arg);
                                }
                                else
                                {
                                    ResetReresh(null, null);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Resumes the frozen flow, steps past the pause element and reports the next wave number.
	/// SetWave sets waveStartCount to 0, so the first resume reports 1.
	/// </summary>
	void ResetReresh(GameObject tg, BattleEventArgs e)
	{
        flag = true;
        RefreshMonster();
        waveStartCount++;
        if(BattleMsgCenter.MobWaveStartHandler != null)
        {
        e = new BattleEventArgs();
        e.Arg.Add("value", waveStartCount);

        BattleMsgCenter.MobWaveStartHandler(null, e);
        }
	}

	/// <summary>
	/// Moves to the next element, or after the last one ends spawning. The mob-stage-end event goes
	/// out only for stage_1 and stage_3; a stage_4 wave just clears refreshEx.
	/// </summary>
	void RefreshMonster()
	{
		timer = 0;
		if(wave.eles.Count > currentEleNum)
		{
			currentEleNum++;
			RefreshNewMonster = true;
		}
		else
		{
			if(BattleStatic.m_LevelModel == E_LevelModel.stage_4)
			{
				refreshEx = false;
			}
			beginRefreshMonster = false;
			if(BattleMsgCenter.MobStageEndHandler != null)
			{
				if(BattleStatic.m_LevelModel == E_LevelModel.stage_1 ||
				   BattleStatic.m_LevelModel == E_LevelModel.stage_3 )
				{

					//副本怪物全部刷新完毕
					BattleMsgCenter.MobStageEndHandler(null, null);
				}
			}
		}
	}
}
