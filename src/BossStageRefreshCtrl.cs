/*
 * Starts and stops boss-stage monster refreshes in response to battle events, subscribing in Awake
 * and unsubscribing in OnDestroy. When the boss stage starts, it continues only if the level id is
 * not 999 and the level's boss_monster sequence is neither empty nor "0". In that case it waits
 * firstReloadTime and then raises RefreshMonstersExHandler with the boss state, the boss wave data
 * and tag true. Killing the boss raises the same event with tag false and no wave data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BossStageRefreshCtrl : MonoBehaviour {
    #region Fields
    public float firstReloadTime;
    string spawnSeqence = string.Empty;
    WaveDb wDb;
    #endregion
    #region Unity Defaults
    void Awake() {
        BattleMsgCenter.BossStageStartHandler += EnterBossStage;
        BattleMsgCenter.KilledBossHandler += StopRefreshMonster;
    }

    /// <summary>
    /// The handlers are static events, so without these removals they would keep calling into this
    /// destroyed component.
    /// </summary>
    void OnDestroy() {
        BattleMsgCenter.BossStageStartHandler -= EnterBossStage;
        BattleMsgCenter.KilledBossHandler -= StopRefreshMonster;
    }

    #endregion

    #region Functions
    void EnterBossStage(GameObject tg, BattleEventArgs e) {
        if (BattleDataClass.levelData.levelID != 999) {
            GameLevel gl = BattleDataClass.enemyData.gameLevel;
            spawnSeqence = gl.boss_monster;
            if (spawnSeqence != "0" && !string.IsNullOrEmpty(spawnSeqence)) {
                StartCoroutine(StartSpawnMonster());
            }
        }
    }

    IEnumerator StartSpawnMonster() {
        yield return new WaitForSeconds(firstReloadTime);
        // Any exception from reading the boss wave data or from a subscriber is caught and logged
        // here.
        try {
            wDb = BattleDataClass.enemyData.waveData_bossStage;
            BattleEventArgs e = new BattleEventArgs();
            e.Arg["state"] = (int)BattleState.Boss;
            e.Arg["waveDb"] = wDb;
            e.Arg["tag"] = true;
            if (BattleMsgCenter.RefreshMonstersExHandler != null) {
                BattleMsgCenter.RefreshMonstersExHandler(gameObject, e);
            }
        } catch (System.Exception ex) {
            Debuger.LogError("------" + ex.ToString());
        }
    }

    void StopRefreshMonster(GameObject tg, BattleEventArgs e) {
        // The incoming args are replaced, so nothing the boss-killed event carried is passed on.
        e = new BattleEventArgs();
        e.Arg["state"] = (int)BattleState.Boss;
        e.Arg["tag"] = false;
        if (BattleMsgCenter.RefreshMonstersExHandler != null) {
            BattleMsgCenter.RefreshMonstersExHandler(gameObject, e);
        }
    }
    #endregion
}
