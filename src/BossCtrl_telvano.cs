/*
 * Runs the same mob-to-boss sequence as BossCtrl through the same BattleMsgCenter events, with
 * these differences. It always plays the intro, sends no cooldown pause and spawns the first boss
 * in the same call that raises BossStageStart. It does not skip beaten expedition bosses. Later
 * bosses come one per DestroyBoss event until spawnBossList is used up.
 */
using UnityEngine;

public class BossCtrl_telvano : MonoBehaviour
{
    int spwanBossAmount = 0;
    // Use this for initialization
    void Awake()
    {
        
        BattleMsgCenter.MobStageEndHandler += this.EnterBossStage;
        BattleMsgCenter.BossShowEndHandler += this.BossShowEnd;
        BattleMsgCenter.ShowDialogReturnHandler += this.SpawnBoss;
        BattleMsgCenter.DestroyBossHandler += this.StartSpawnBoss;

    }

    /// <summary>
    /// Resets the spawn index before the intro, so a repeated boss stage starts again from the
    /// first entry.
    /// </summary>
    public void EnterBossStage(GameObject sender, BattleEventArgs e)
    {
        spwanBossAmount = 0;
        BattleSceneStaticRef.instance.Me.GetComponent<Collider2D>().enabled = false;
        BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove = false;
        BattleSceneStaticRef.instance.NormalBattleScene.SetActive(false);
        BattleSceneStaticRef.instance.BossShow.SetActive(true);
        //cam走
        BattleMsgCenter.OnBossShowCameraStartMove(this.gameObject, null);

    }

    /// <summary>
    /// Called when the intro ends; the dialog reply with state 2 leads to SpawnBoss.
    /// </summary>
    private void BossShowEnd(GameObject sender, BattleEventArgs e)
    {
        e = new BattleEventArgs();
        e.Arg.Add("state", (int)2);
        BattleMsgCenter.ShowDialogHandler(this.gameObject, e);
    }

    /// <summary>
    /// Restores the player's collider and movement that EnterBossStage turned off, then spawns the
    /// first boss at once.
    /// </summary>
    public void SpawnBoss(GameObject sender, BattleEventArgs e)
    {
        if ((int)e.Arg["state"] != (int)2)
        {
            return;
        }
     
        BattleSceneStaticRef.instance.Me.GetComponent<Collider2D>().enabled = true;
        BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove = true;

        BattleSceneStaticRef.instance.BossBattleScene.SetActive(true);

        if (BattleMsgCenter.BossStageStartHandler != null)
        {
            BattleMsgCenter.BossStageStartHandler(this.gameObject, null);
        }

        
        this.StartSpawnBoss(null, null);

       
    }

    /// <summary>
    /// Each call spawns spawnBossList[spwanBossAmount] and advances the index; once the index
    /// reaches the count, BossStageEnd is raised instead. With two entries, the third call ends the
    /// stage.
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

        if (BattleMsgCenter.BossSpawnHandler != null)
        {
            BattleEventArgs e1 = new BattleEventArgs();
            e1.Arg.Add("enemy", boss);
            e1.Arg.Add("BossLv", boss.lv);
            e1.Arg.Add("BossData", boss);
            BossSkillManager manager = prefab.AddComponent<BossSkillManager>();
            manager.AddEnemySkills(prefab, e1);
            BattleMsgCenter.BossSpawnHandler(this.gameObject, e1);
        }
        spwanBossAmount++;
    }

    void ContinuePlay()
    {

    }

    /// <summary>
    /// Unsubscribes from the static events so they stop calling this destroyed component.
    /// </summary>
    void OnDestroy()
    {
        BattleMsgCenter.MobStageEndHandler -= this.EnterBossStage;
        BattleMsgCenter.BossShowEndHandler -= this.BossShowEnd;
        BattleMsgCenter.ShowDialogReturnHandler -= this.SpawnBoss;
        BattleMsgCenter.DestroyBossHandler -= this.StartSpawnBoss;
        
    }
}
