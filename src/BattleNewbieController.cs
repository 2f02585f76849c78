/*
 * Drives the in-battle tutorial by reacting to BattleMsgCenter events. Player movement is locked
 * at start, and a story dialog result unlocks it and shows a drag hint. A successful drag
 * schedules the next dialog. The fourth wave reveals the skill button with its hint, and a skill
 * use while that hint shows schedules another dialog. Delayed steps run through Invoke by method
 * name, so renaming HideDrag, hideShowSkill or the ReadStory methods breaks them without an error.
 * Subscriptions made in Start are removed in OnDestroy.
 */
using UnityEngine;

/// <summary>
/// 战斗内新手引导控制(全局控制，处理各阶段起始结束操作)
/// </summary>
public class BattleNewbieController : MonoBehaviour
{

    [SerializeField]
    private GameObject heroDrag;
    [SerializeField]
    private GameObject buttonSkill;
    [SerializeField]
    private GameObject ShowSkill;

    /// <summary>
    /// 引用
    /// </summary>
    private GameObject obj;

    /// <summary>
    /// 静态
    /// </summary>
    public static BattleNewbieController instance;

    /// <summary>
    /// Seconds the drag hint takes to fade out in HideDrag.
    /// </summary>
    [SerializeField]
    private float hideDrag;
    /// <summary>
    /// Delay in seconds between the first drag and the dialog request that follows it.
    /// </summary>
    [SerializeField]
    private float afterMoveSuccess;
    /// <summary>
    /// Delay in seconds between a counted skill use and the dialog request that follows it.
    /// </summary>
    [SerializeField]
    private float afterUseSkill;
    /// <summary>
    /// Set by the first OnDragSuccess, so later drag events do nothing.
    /// </summary>
    private bool dragSuccess;

    /// <summary>
    /// All three hint objects start hidden so none shows before its stage is reached.
    /// </summary>
    void Awake()
    {
        obj = gameObject;
        instance = this;
        heroDrag.SetActive(false);
        buttonSkill.SetActive(false);
        ShowSkill.SetActive(false);

    }

    void Start()
    {
        BattleMsgCenter.ShowDialogReturnHandler += InitStoryTalkForBoss;
        BattleMsgCenter.MobNextWaveStartHandler += InitStoryTalkForOther;
        // The player cannot move until the first story stage ends in OnStoryStage1Over.
        BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove = false;
        BattleMsgCenter.OnBossShowCameraStartMove += OnBossShowStart;
        BattleMsgCenter.BossSpawnHandler += OnBossStageStart;
    }

    private void OnBossStageStart(GameObject sender, BattleEventArgs e)
    {
        buttonSkill.SetActive(true);
    }

    private void OnBossShowStart(GameObject sender, BattleEventArgs e)
    {
        buttonSkill.SetActive(false);
    }


    void OnDestroy()
    {
        BattleMsgCenter.ShowDialogReturnHandler -= InitStoryTalkForBoss;
        BattleMsgCenter.MobNextWaveStartHandler -= InitStoryTalkForOther;
        BattleMsgCenter.OnBossShowCameraStartMove -= OnBossShowStart;
        BattleMsgCenter.BossSpawnHandler -= OnBossStageStart;
    }

    void InitStoryTalkForOther(GameObject sender, BattleEventArgs e)
    {
        int count = (int)e.Arg["count"];
        int stage = count;
        switch (stage)
        {
            case 4:
                OnShowSkillButtonHandler();
                break;
        }
    }

    void InitStoryTalkForBoss(GameObject sender, BattleEventArgs e)
    {
        // The dialog reports its state negated, so an argument of 1 is matched as -1 and an
        // argument of -106 as 106.
        int state = (int)e.Arg["state"] * -1;
        Debuger.Log(state);
        switch (state)
        {
            case -2:
                break;
            case -1:
                OnStoryStage1Over();
                break;
            case 106:
                UI_Battle_BattlePanelControl.getIns.ShowBaseUI(false);
                buttonSkill.SetActive(false);
                break;
            default:
                break;
        }
    }

    void OnStoryStage1Over()
    {
        BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove = true;
        heroDrag.SetActive(true);
        // The drag hint fades on its own after five seconds if no drag has happened.
        Invoke("HideDrag", 5f);
    }

    void HideDrag()
    {
        // Only a visible hint is faded; the tween deactivates the object once alpha reaches 0.
        if (heroDrag.activeSelf)
        {
            var tw = TweenAlpha.Begin(heroDrag, hideDrag, 0);
            tw.onFinished.Add(new EventDelegate(() => { heroDrag.SetActive(false); }));
        }

    }

    public void OnDragSuccess()
    {
        if (!dragSuccess)
        {
            dragSuccess = true;
            HideDrag();
            Invoke("ReadStoryAfterDragSuccess", afterMoveSuccess);
        }
    }

    void ReadStoryAfterDragSuccess()
    {
        // The dialog request is sent only when something listens on ShowDialogHandler; otherwise
        // the step is dropped.
        if (BattleMsgCenter.ShowDialogHandler != null)
        {
            var val = new BattleEventArgs();
            val.Arg.Add("state", -101);
            BattleMsgCenter.ShowDialogHandler(null, val);
        }
    }

    void OnGetItemHandler()
    {
        if (BattleMsgCenter.ShowDialogHandler != null)
        {
            var val = new BattleEventArgs();
            val.Arg.Add("state", -102);
            BattleMsgCenter.ShowDialogHandler(null, val);
        }
    }

    void OnShowSkillButtonHandler()
    {
        buttonSkill.SetActive(true);
        ShowSkill.SetActive(true);
        Invoke("hideShowSkill", 5f);
    }

    void hideShowSkill()
    {
        ShowSkill.SetActive(false);
    }

    public void OnSkillUseSuccess()
    {
        // A skill use counts only while the hint is visible, so once hideShowSkill has run after
        // five seconds, a later use triggers no dialog.
        if (ShowSkill.activeSelf)
        {
            hideShowSkill();
            Invoke("ReadStoryAfterUseSkill", afterUseSkill);
        }
    }

    void ReadStoryAfterUseSkill()
    {
        if (BattleMsgCenter.ShowDialogHandler != null)
        {
            var val = new BattleEventArgs();
            val.Arg.Add("state", -102);
            BattleMsgCenter.ShowDialogHandler(null, val);
        }
    }
}
