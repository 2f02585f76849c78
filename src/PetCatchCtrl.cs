/*
 * Runs the catch-pet stage through BattleMsgCenter events. Entering the stage spawns the pet with
 * its entry animation and starts a countdown that reports the remaining seconds and raises the
 * fail event at zero. Success or failure stops the countdown, switches the monster off and clears
 * bullets. Then, after an egg spawn or a run-away animation, it raises the exit event with the
 * result. Handlers are added in Awake and removed in OnDestroy.
 */
using System.Collections;
using System;
using UnityEngine;

public class PetCatchCtrl : MonoBehaviour
{
    public AnimationClip runAwayClip;
    public GameObject pet_egg_prefab;

    private GameObject monster;

    // 宠物出场时间
    private float petAppearTime;

    // 倒计时中区
    private float timer;

    // 暂停倒计时
    private bool pause = false;

    // 计数状态
    private bool result = false;

    private bool isShow;


    void Awake()
    {
        // The countdown length in seconds comes from the endless_pet_time config entry.
        petAppearTime = float.Parse(GameData.baseConfig["endless_pet_time"]);

        BattleMsgCenter.EnterCatchPetStageHandler += StartCatchPetStage;
        BattleMsgCenter.CatchPetSuccessHandler += OnCatchSuccess;
        BattleMsgCenter.CatchPetFailHandler += OnCatchFail;
    }

    void OnDestroy()
    {
        BattleMsgCenter.EnterCatchPetStageHandler -= StartCatchPetStage;
        BattleMsgCenter.CatchPetSuccessHandler -= OnCatchSuccess;
        BattleMsgCenter.CatchPetFailHandler -= OnCatchFail;
    }

    void Start()
    {
        timer = petAppearTime;
    }

    // 开始抓宠物
    private void StartCatchPetStage(GameObject tg, BattleEventArgs e)
    {
        if (e.Arg != null && e.Arg.ContainsKey("team_Db"))
        {
            var team = (MonsterRefreshTypeDb)e.Arg["team_Db"];
            // Without a team_Db entry no monster is created but the countdown still starts, and
            // OnCatchFail has a branch for that case.
            CreatePet(team);
        }

        StartCoroutine(CountDownTimer());
    }

    /// <summary>
    /// 创建宠物，添加宠物的死亡动画
    /// </summary>
    public void CreatePet(MonsterRefreshTypeDb monsterTeam)
    {
        try
        {
            monster = Instantiate(AssetsGetter.Instance.GetAsset(monsterTeam.monsterData.mod)) as GameObject;
            monster.SendMessage("InitEnemyData", monsterTeam.monsterData);

            var anim = monster.AddComponent<Animation>();
            // The folder comes from the text before the first underscore: an animator named
            // 3_enter loads Animations/team/chapter_3/3_enter.
            var path = "Animations/team/chapter_" + monsterTeam.animator.Split('_')[0] + "/" + monsterTeam.animator;
            var newClip = Resources.Load(path) as AnimationClip;

            anim.AddClip(newClip, newClip.name);
            anim.clip = newClip;
            anim.Play();
        }
        catch (Exception e)
        {
            // A failure here, such as a clip that did not load, is only logged, and monster keeps
            // whatever was assigned before the throw.
            Debuger.LogError(e.ToString());
        }
    }

    // 倒计时
    private IEnumerator CountDownTimer()
    {
        isShow = true;
        timer = petAppearTime;

        while (timer > 0)
        {
            // While paused, the loop yields frame by frame without changing timer, so the count
            // resumes where it stopped.
            if (pause)
            {
                yield return null;
            }
            else
            {
                if (BattleMsgCenter.CatchPetCountDownHandler != null)
                {
                    BattleEventArgs args = new BattleEventArgs();
                    args.Arg["time"] = timer;
                    BattleMsgCenter.CatchPetCountDownHandler(gameObject,args);
                }
                yield return new WaitForSeconds(1);
                // The timer drops by whole seconds: starting at 10, listeners see 10 down to 1,
                // and then the fail event fires.
                timer--;
            }

        }
        isShow = false;
        // 成功抓捕超时失败
        if (BattleMsgCenter.CatchPetFailHandler != null)
        {
            // This component is subscribed to this event itself, so OnCatchFail runs here and its
            // CloseTimer stops this coroutine.
            BattleMsgCenter.CatchPetFailHandler(gameObject, null);
        }

    }

    // 关闭倒计时
    private void CloseTimer()
    {
        isShow = false;
        // This stops every coroutine on the component; pending Invoke calls are not cancelled.
        StopAllCoroutines();
    }
    // 暂停倒计时
    private void PauseTimer()
    {
        pause = true;
    }
    // 继续倒计时
    private void UnPauseTimer()
    {
        pause = false;
    }

    private void OnPlayerDead(GameObject tg, BattleEventArgs e)
    {
        PauseTimer();
    }

    private void OnPlayerRelive(GameObject tg, BattleEventArgs e)
    {
        UnPauseTimer();
    }

    /// <summary>
    /// 抓捕成功，怪物创建pet_egg（宠物蛋），怪物消失，发送CatchPetStageEnd消息
    /// </summary>
    /// <param name="tg"></param>
    /// <param name="e"></param>
    private void OnCatchSuccess(GameObject tg, BattleEventArgs e)
    {
        CloseTimer();
        result = true;

        monster.GetComponent<Enemy>().lgSwitch = false;
        BattleStatic.ClearBulletList();

        if (pet_egg_prefab)
        {
            Instantiate(pet_egg_prefab, monster.transform.position, Quaternion.identity);
        }

        Destroy(monster);

        // The exit event follows two seconds later, called by name through Invoke.
        Invoke("OnCatchPetStageEnd", 2.0f);
    }


    /// <summary>
    /// 抓捕失败，逃跑动画，怪物死亡
    /// </summary>
    /// <param name="tg"></param>
    /// <param name="e"></param>
    private void OnCatchFail(GameObject tg, BattleEventArgs e)
    {
        CloseTimer();
        result = false;

        if (!monster)
        {
            BattleStatic.ClearBulletList();
            // With no monster, the end of the stage is scheduled with no delay.
            Invoke("OnCatchPetStageEnd", 0f);
            return;
        }

        monster.GetComponent<Enemy>().lgSwitch = false;
        BattleStatic.ClearBulletList();

        // The run-away clip plays on the monster's first child, and the stage ends after the
        // clip's length.
        var anim = NGUITools.AddMissingComponent<Animation>(monster.transform.GetChild(0).gameObject);
        anim.AddClip(runAwayClip, runAwayClip.name);
        anim.clip = runAwayClip;
        anim.Play();

        Invoke("OnCatchPetStageEnd", runAwayClip.length);
    }

    // 抓捕宠物结束
    private void OnCatchPetStageEnd()
    {
        Debuger.Log("-------------OnCatchPetStageEnd---------");
        if (monster)
        {
            Destroy(monster);
        }

        if (BattleMsgCenter.ExitCatchPetStageHandler != null)
        {
            var args = new BattleEventArgs();
            // result is true only after OnCatchSuccess; both fail paths leave it false.
            args.Arg["result"] = result;
            BattleMsgCenter.ExitCatchPetStageHandler(gameObject, args);
        }
    }
}
