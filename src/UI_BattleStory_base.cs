/*
 * Base for battle story dialogue panels. Start subscribes to battle events, builds per-stage story
 * lists for the current level filtered by job, and requests the portrait assets; GetStoryHead
 * fills storyhead once they are loaded. A boss dialog event or a wave end sets currentstage and
 * calls UpdateStory, which hands off to the subclass's StartReadStory. StoryEnd resets state,
 * tells the battle to continue and hides the panel. Subclasses supply reading and resetting, and
 * set obj_this before Start.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class UI_BattleStory_base : MonoBehaviour
{
    public static UI_BattleStory_base instance = null;

    protected int storyindex;

    [SerializeField]
    protected StoryAssestGetter storyAssestGetter;

    protected Dictionary<int, List<StoryInfo>> storyList;

    protected List<StoryInfo> story;

    [HideInInspector]
    public bool Activity = false;

    protected Dictionary<string, Texture> storyhead;

    protected List<string> headnames;

    protected bool datainitover = false;

    protected GameObject obj_this;

    protected int currentstage;

    #region unity lifecycle scripts.
    void Start()
    {
        ResetData();
        datainitover = false;
        Activity = false;
        BattleMsgCenter.ShowDialogHandler += InitStoryTalkForBoss;
        BattleMsgCenter.MobWaveEndHandler += InitStoryTalkForOther;
        NGUITools.SetActive(obj_this, false);
        // storyList must exist before InitPanel runs, because InitData clears and fills it.
        storyList = new Dictionary<int, List<StoryInfo>>();
        InitPanel();
	}

	void OnDestroy()
	{
		BattleMsgCenter.ShowDialogHandler -= InitStoryTalkForBoss;
		BattleMsgCenter.MobWaveEndHandler -= InitStoryTalkForOther;
	}
    #endregion

    #region all methods.
    public void InitPanel()
    {
        headnames = new List<string>();
        InitData();
    }
    public void InitData()
    {

        // Activity battles, and maps where getMapOneNext is true, load no stories, so storyList
        // stays empty and UpdateStory goes straight to StoryEnd.
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
		{
            return;
        }
        if (AttributeData.GetIns.getMapOneNext())
        {
            return;
        }
        storyList.Clear();
        // The callback is set before assets are requested, so loading completion fills storyhead.
        storyAssestGetter.onCreateSuccess = GetStoryHead;

        foreach (var kv in GameData.me.getGameLevel().Story)
        {
            if (!storyList.ContainsKey(kv.Key))
            {
                // Keeps lines whose JobId is 0, 1, 2 or the player's job id; only the first entry
                // per stage key is added.
                storyList.Add(kv.Key, kv.Value.FindAll(s => s.JobId == 0 || s.JobId == 2 || s.JobId == GameData.me.useRoleData.job_id || s.JobId == 1));
            }
        }

        this.storyhead = new Dictionary<string, Texture>();
        foreach (var value in storyList)
        {
            foreach (var storyinfo in value.Value)
            {
                string assetname = storyinfo.Icon;
                // An icon of "-1" means no portrait; names are de-duplicated so each asset is
                // requested once.
                if (assetname != "-1" && !headnames.Contains(assetname))
                {
                    headnames.Add(assetname);
                }
            }
        }
        storyAssestGetter.UpdateUI(headnames);
    }

    public void GetStoryHead()
    {
        for (int i = 0; i < headnames.Count; i++)
        {
            UnityEngine.GameObject storyObj = (GameObject)AssetsGetter.Instance.GetAsset(headnames[i]);
            // Each name goes into the dictionary created fresh in InitData; Dictionary.Add throws
            // if a key is already present.
            storyhead.Add(headnames[i], storyObj.GetComponent<UITexture>().mainTexture);
        }
    }

    public virtual void HideStory()
    {
        NGUITools.SetActive(obj_this, false);
    }

    public void InitStoryTalkForBoss(GameObject go, BattleEventArgs e)
    {
        // Boss dialog states are stored negated so they never share a key with wave counts; e.g.
        // state 2 becomes stage -2, which is the key looked up in storyList.
        currentstage = (int)e.Arg["state"] * -1;
        UpdateStory(0);
    }

    public void InitStoryTalkForOther(GameObject go, BattleEventArgs e)
    {
        // Wave-end events use the wave count directly as the stage key.
        currentstage = (int)e.Arg["count"];
        UpdateStory(0);
    }

    public void StoryStart()
    {
        if (!Activity)
        {
            Activity = true;
            ReadNext();
        }
    }

    public void UpdateStory(float waitTime)
    {
        // A missing stage key or an empty line list calls StoryEnd at once, so the battle
        // continues without dialogue.
        if (storyList != null && storyList.Count > 0 && storyList.ContainsKey(currentstage))
        {
            story = storyList[currentstage];
            if (story != null && story.Count > 0)
            {
                if (waitTime > 0)
                {
                    // Invoke by name calls the subclass override after waitTime seconds.
                    Invoke("StartReadStory", waitTime);
                }
                else
                {
                    StartReadStory();
                }
            }
            else
            {
                StoryEnd();
            }
            return;
        }
        StoryEnd();
    }

    public void StoryEnd()
    {
        ResetData();
		// Only the guide battle type is unpaused here.
		if(AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Guilde)
		{
            BattleSceneStaticRef.instance.Pause(false);
        }
        // A negative stage, or one above 100, is returned to the dialog-return handler with its
        // sign flipped, e.g. -2 sends state 2 and 150 sends -150. Stages from 0 to 100 start the
        // next wave with that count.
        if (currentstage < 0 || currentstage > 100)
        {

            if (BattleMsgCenter.ShowDialogReturnHandler != null)
            {
                BattleEventArgs args = new BattleEventArgs();
                args.Arg.Add("state", currentstage * -1);

                BattleMsgCenter.ShowDialogReturnHandler(null, args);
            }
        }
        else if (currentstage >= 0)
        {
            if (BattleMsgCenter.MobNextWaveStartHandler != null)
            {
                BattleEventArgs args = new BattleEventArgs();
                args.Arg.Add("count", currentstage);
                BattleMsgCenter.MobNextWaveStartHandler(null, args);
            }

        }
        HideStory();
    }

    protected abstract void StartReadStory();

    public abstract void ReadNext();

    protected abstract void ResetData();

    public abstract void ResetData(int index);

    /// <summary>
    /// Assigning null to ShowDialogReturnHandler removes every listener, not only this panel's.
    /// </summary>
    public void DeleteDelegate()
    {
        BattleMsgCenter.ShowDialogHandler -= InitStoryTalkForBoss;
        BattleMsgCenter.MobWaveEndHandler -= InitStoryTalkForOther;
        BattleMsgCenter.ShowDialogReturnHandler = null;
    }
	#endregion
}
