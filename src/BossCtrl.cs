/*
 * Runs the boss stage of a battle as a chain of BattleMsgCenter events. The end of the mob stage
 * starts an optional boss intro, and the end of that intro asks for a dialog. The dialog's reply
 * with state 2 restores the player and spawns the first boss. Each DestroyBoss event then spawns
 * the next entry of spawnBossList, and once the list is used up the component raises BossStageEnd.
 * The index into that list is the state these handlers share.
 */
using UnityEngine;
using System.Collections;

public class BossCtrl : MonoBehaviour
{
    /// <summary>
    /// Index of the next spawnBossList entry to spawn. EnterBossStage resets it, SpawnBoss moves it
    /// past beaten expedition bosses, and each spawn advances it by one.
    /// </summary>
    int spwanBossAmount=0;    
    // Use this for initialization
	void Awake () 
	{
        // The handlers are reached through the type, so these subscriptions outlive this object
        // unless OnDestroy removes them.
        BattleMsgCenter.MobStageEndHandler += this.EnterBossStage;
        BattleMsgCenter.BossShowEndHandler += this.BossShowEnd;
        BattleMsgCenter.ShowDialogReturnHandler += this.SpawnBoss;
        BattleMsgCenter.DestroyBossHandler += this.StartSpawnBoss;
	}

    public void EnterBossStage(GameObject sender, BattleEventArgs e)
    {
        spwanBossAmount = 0;
 
        // With no bosses to spawn, the stage ends at once and skips the intro and the dialog.
        if(BattleDataClass.enemyData.spawnBossList.Count==0)
        {
            if (BattleMsgCenter.BossStageEndHandler != null)
            {
                BattleMsgCenter.BossStageEndHandler(this.gameObject, null);
            }
            return;
        }

        // If an intro object exists, the player loses its collider and movement, and
        // CDPauseHandler gets status true; SpawnBoss reverses all three. Without an intro object,
        // the dialog request follows at once.
        if (BattleSceneStaticRef.instance.BossShow != null)
        {
            BattleSceneStaticRef.instance.Me.GetComponent<Collider2D>().enabled = false;
            BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove = false;
            BattleSceneStaticRef.instance.NormalBattleScene.SetActive(false);
            BattleSceneStaticRef.instance.BossShow.SetActive(true);
            //cam走
            if (BattleMsgCenter.OnBossShowCameraStartMove != null)
            {
                BattleMsgCenter.OnBossShowCameraStartMove(this.gameObject, null);
            }
            //暂停技能冷却can
            if (BattleMsgCenter.CDPauseHandler != null)
            {
                BattleEventArgs e1 = new BattleEventArgs();
                e1.Arg["status"] = true;
                BattleMsgCenter.CDPauseHandler(this.gameObject, e1);
            }
        }
        else
        {
            this.BossShowEnd(this.gameObject, null);
        }
    }



    private void BossShowEnd(GameObject sender,BattleEventArgs e)
    {

        if (BattleMsgCenter.ShowDialogHandler != null)
        {
            e = new BattleEventArgs();
            e.Arg.Add("state", (int)2);
            //发个message展示BOSS login的对白stateName
            BattleMsgCenter.ShowDialogHandler(this.gameObject, e);
        }
    }

    public void SpawnBoss(GameObject sender, BattleEventArgs e)
    {
        // Replies for other dialog states are ignored; the unboxing cast expects an int stored
        // under state.
        if ((int)e.Arg["state"] != (int)2)
        {
            return;
        }

        //后台出错，ux容错
        #region
        if (BattleDataClass.enemyData.spawnBossList.Count == 0)
        {
            if (BattleMsgCenter.BossStageEndHandler != null)
            {
                BattleMsgCenter.BossStageEndHandler(this.gameObject, null);
            }
            return;
        }
        #endregion
        //解除暂停
        #region
        if (BattleMsgCenter.CDPauseHandler != null)
        {
            BattleEventArgs e1 = new BattleEventArgs();
            e1.Arg["status"] = false;
            BattleMsgCenter.CDPauseHandler(this.gameObject, e1);
        }
        #endregion
        //开boss界面bgm等
        #region
        BattleSceneStaticRef.instance.Me.GetComponent<Collider2D>().enabled = true;
        BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove = true;
        if (BattleSceneStaticRef.instance.BossShow)
        {
            BattleSceneStaticRef.instance.BossShow.SetActive(false);
        }
     
        if (BattleSceneStaticRef.instance.BossBattleScene != null)
        {
            BattleSceneStaticRef.instance.BossBattleScene.SetActive(true);
        }else
        {
            BattleSceneStaticRef.instance.NormalBattleScene.SetActive(true);
        }

        //boss开始的消息
        if (BattleMsgCenter.BossStageStartHandler != null)
        {
            BattleMsgCenter.BossStageStartHandler(this.gameObject, null);
        }
        // Expedition bosses with cur_hp 0 push the start index forward. With three entries in
        // spawnBossList and one such boss, the first spawn uses index 1.
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)
        {
            foreach (var iterBoss in AttributeData.GetIns.mapToAtk_List.expedition_info.boss_list)
            {
                if (iterBoss.cur_hp == 0)
                {
                    spwanBossAmount++;
                }
            }
        }

        // Started by name, so the first spawn runs one frame after BossStageStart has been raised.
        StartCoroutine("StartSpawnBossEx");

        #endregion
    }

    private IEnumerator StartSpawnBossEx()
    {
        yield return null;
        this.StartSpawnBoss(null, null);
    }
    
    /// <summary>
    /// DestroyBoss also calls this, so bosses appear one at a time. Each call spawns the entry at
    /// spwanBossAmount and advances it; a call with the index at or past the count ends the stage
    /// instead. With three entries, the fourth call raises BossStageEnd.
    /// </summary>
    private void StartSpawnBoss(GameObject tg, BattleEventArgs e)
    {
        if (spwanBossAmount >= BattleDataClass.enemyData.spawnBossList.Count)
        {
            //boss叨叨完了哇哇哇的消息btw
            if (BattleMsgCenter.BossStageEndHandler != null)
            {
                BattleMsgCenter.BossStageEndHandler(null, null);
            }
            return;
        }
        //spwan啦～
        EnemyDataClass boss = BattleDataClass.enemyData.spawnBossList[spwanBossAmount];
        GameObject prefab = GameObject.Instantiate(AssetsGetter.Instance.GetAsset(boss.mod)) as GameObject;
        prefab.SendMessage("InitEnemyData", boss);

        //这部分是boss自带技能
        if (BattleMsgCenter.BossSpawnHandler != null)
        {
            BattleEventArgs e1 = new BattleEventArgs();
            e1.Arg.Add("enemy", boss);
            e1.Arg.Add("BossLv", boss.lv);
            e1.Arg.Add("BossData", boss);
            // The skill manager is added only when BossSpawnHandler has a subscriber, and it reads
            // the same args before the listeners do.
            BossSkillManager manager = prefab.AddComponent<BossSkillManager>();
            manager.AddEnemySkills(prefab, e1);
            BattleMsgCenter.BossSpawnHandler(this.gameObject, e1);
        }

        spwanBossAmount++;
    }

    /// <summary>
    /// Removes the four subscriptions made in Awake, so later events don't call into this destroyed
    /// component.
    /// </summary>
    void OnDestroy()
    {
        BattleMsgCenter.MobStageEndHandler -= this.EnterBossStage;
        BattleMsgCenter.BossShowEndHandler -= this.BossShowEnd;
        BattleMsgCenter.ShowDialogReturnHandler -= this.SpawnBoss;
        BattleMsgCenter.DestroyBossHandler -= this.StartSpawnBoss;
    }
}
