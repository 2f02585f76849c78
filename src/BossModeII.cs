/*
 * Drives a boss through Normal, Raged and Dying phases. After its show animation it starts the
 * phase named by Status, and each hp update may move it to a later phase. Every phase change stops
 * the running skill loop, raises BossModeChangeHandler and starts RunSkillSeq over that phase's
 * array. The field s holds the live skill instance; phase changes, the loop, death and destruction
 * replace or destroy it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SkillSeq
{
    public BossSkillEx Skill;
    /// <summary>
    /// Seconds to wait after spawning Skill before the next entry replaces it.
    /// </summary>
    public float Delay;
}

[RequireComponent(typeof(Ref_Boss))]
public class BossMode : MonoBehaviour
{
    public int BossHP;
    public float ShowClipLength = 2f;
    public float EnrageHP;
    public float DyingHP;
    public BossStatus Status;
    public GameObject SpawnSound;
    public GameObject EnrageSound;
    public BossSkillEx EnrageSkill;
    public GameObject EnrageForm;

    public float NormalPhaseDelay;
    public SkillSeq[] NormalSeq;

    public float EnragePhaseDelay;
    public SkillSeq[] EnrageSeq;

    public BossSkillEx DyingSkill;
    public float DyingPhaseDelay;
    public SkillSeq[] DyingSeq;


    float _hp;
    Ref_Boss boss;
    Boss lgboss;
    BossSkillEx s;

    void Awake()
    {
        _hp = BossHP;
        boss = GetComponent<Ref_Boss>();
        lgboss = GetComponent<Boss>();
        // The collider stays off during the show clip; EnableCollider turns it on ShowClipLength
        // seconds after Start.
        boss.cacheCollider2D.enabled = false;
        BattleMsgCenter.BossHpChangedHandler += SetHP;
        BattleMsgCenter.KilledBossHandler += Dead;
        //boss生成的音乐
        if (SpawnSound)
        {
            Object.Instantiate(SpawnSound);
        }
        foreach (Animator a in boss.cacheAnimator)
        {
            a.SetTrigger("Show");
        }
    }

    void Start()
    {

        string s = string.Empty;
        switch (Status)
        {
            case BossStatus.Normal:
                s = "OnNormal";
                break;
            case BossStatus.Raged:
                s = "OnEnRage";
                break;
            case BossStatus.Dying:
                s = "OnDying";
                break;
        }

        // Both calls share the ShowClipLength delay, so the skill loop and the collider start
        // together once the Show trigger has had that long.
        Invoke(s, ShowClipLength);
        Invoke("EnableCollider", ShowClipLength);
    }


    void EnableCollider()
    {
        lgboss.lgSwitch = false;
        lgboss.lgSwitch = true;

        boss.cacheCollider2D.enabled = true;
    }

    public void SetHP(GameObject sender, BattleEventArgs e)
    {
        // The unboxing cast needs a boxed float under hp. One large drop can pass both thresholds:
        // with EnrageHP 500 and DyingHP 200, hp falling from 600 to 150 while Normal runs OnEnRage
        // and then OnDying.
        _hp = (float)e.Arg["hp"];
        switch (Status)
        {
            case BossStatus.Normal:
                if (_hp <= EnrageHP)
                {
                    //狂态
                    OnEnRage();
                }
                if (_hp <= DyingHP)
                {
                    //濒死态
                    OnDying();
                }
                break;
            case BossStatus.Raged:
                if (_hp <= DyingHP)
                {
                    //濒死态
                    OnDying();
                }
                break;
            // Dying is final; further hp updates change only _hp.
            case BossStatus.Dying:
                break;
        }
    }
    //正常状态
    void OnNormal()
    {
        Status = BossStatus.Normal;
        if (BattleMsgCenter.BossModeChangeHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("Mode", Status);
            BattleMsgCenter.BossModeChangeHandler(this.gameObject, e);
        }

        this.StopAllCoroutines();
        StartCoroutine(RunSkillSeq(NormalPhaseDelay, NormalSeq));
    }

    /// <summary>
    /// Waits startdelay, then loops seq forever; each entry replaces the previous live skill. With
    /// an empty seq, the coroutine ends after the delay.
    /// </summary>
    IEnumerator RunSkillSeq(float startdelay, SkillSeq[] seq)
    {
        yield return new WaitForSeconds(startdelay);
        if (seq.Length == 0) yield break;
        while (true)
        {
            for (int i = 0; i < seq.Length; ++i)
            {
                if (s) Destroy(s.gameObject);
                s = (BossSkillEx)Instantiate(seq[i].Skill);
                // Boss must be set here, before the new skill's Start runs on a later frame and
                // reads Boss.cacheAnimator.
                s.Boss = boss;
                yield return new WaitForSeconds(seq[i].Delay);
            }
        }
    }

    //发怒态
    void OnEnRage()
    {
        Status = BossStatus.Raged;
        if (BattleMsgCenter.BossModeChangeHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("Mode", Status);
            BattleMsgCenter.BossModeChangeHandler(this.gameObject, e);
        }
        if (EnrageSound)
        {
            Object.Instantiate(EnrageSound);
        }
        // Stops the previous phase's loop first, so its next entry can't replace the enrage skill.
        this.StopAllCoroutines();
        BattleStatic.ClearBulletList();

        if (EnrageForm)
        {
            EnrageForm.SetActive(true);
        }
        // The enrage skill lasts only until the first EnrageSeq entry replaces it. With
        // EnragePhaseDelay 3 it has at most about 3 seconds, unless EnrageSeq is empty.
        if (EnrageSkill)
        {
            if (s)
                Destroy(s.gameObject);
            s = (BossSkillEx)Instantiate(EnrageSkill);
            s.Boss = boss;
        }
        StartCoroutine(RunSkillSeq(EnragePhaseDelay, EnrageSeq));
    }

    //濒死态
    void OnDying()
    {
        Status = BossStatus.Dying;

        if (BattleMsgCenter.BossModeChangeHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("Mode", Status);
            BattleMsgCenter.BossModeChangeHandler(this.gameObject, e);
        }


        this.StopAllCoroutines();
        if (DyingSkill)
        {
            if (s)
                Destroy(s.gameObject);
            s = (BossSkillEx)Instantiate(DyingSkill);
            s.Boss = boss;
        }
        StartCoroutine(RunSkillSeq(DyingPhaseDelay, DyingSeq));
    }

    void CastQTE()
    {
        // Restarts the dying loop from its first entry after DyingPhaseDelay, without spawning
        // DyingSkill.
        this.StopAllCoroutines();

        StartCoroutine(RunSkillSeq(DyingPhaseDelay, DyingSeq));

    }

    void Dead(GameObject sender, BattleEventArgs e)
    {
        // Stops the skill loop and removes the live skill; the subscriptions stay until OnDestroy.
        this.StopAllCoroutines();
        if (s) Destroy(s.gameObject);
    }
    void OnDestroy()
    {

        if (s) Destroy(s.gameObject);
        BattleMsgCenter.BossHpChangedHandler -= SetHP;
        BattleMsgCenter.KilledBossHandler -= Dead;
    }
}
