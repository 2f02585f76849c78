/*
 * Plays a dialogue sequence from the base class's story list through two talk boxes: entries
 * placed Right use the bottom box, and all others use the top box. StartReadStory pauses the
 * battle and slides in the first speaker's box. Each ReadNext then either slides in the box for a
 * side not yet shown, or writes the entry's text, brings its box to the front and advances
 * storyindex. Past the last entry it ends the story and starts the countdown that unpauses the
 * battle. ResetData clears both boxes' beReset flags, so each side slides in again on its next
 * entry.
 */
using UnityEngine;

#region 静态剧情UI类
public class UI_Story_Controller : UI_BattleStory_base
{

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, giving other code a static handle to the live
    /// instance.
    /// </summary>
    public static UI_Story_Controller instance;

    [SerializeField] UI_Story_Talkbox_Controller boxTop;

    [SerializeField] UI_Story_Talkbox_Controller boxBottom;

    private void Awake()
    {
        obj_this = gameObject;
        instance = this;
    }

    protected override void StartReadStory()
    {
        NGUITools.SetActive(this.obj_this, true);
        // The pause is skipped when the current level's id is "999".
        if (GameData.me.getGameLevel().id != "999")
        {
            BattleSceneStaticRef.instance.Pause(true);
        }
        // Both boxes are hidden first; the Reset below shows only the box for the first entry's
        // side.
        NGUITools.SetActive(boxBottom.gameObject, false);
        NGUITools.SetActive(boxTop.gameObject, false);

        if (story[storyindex].Position == StoryPosition.Right)
        {
            boxBottom.IconName = storyhead[story[storyindex].Icon];
            boxBottom.heroName = story[storyindex].Name;
            boxBottom.Reset();
        }
        else
        {
            boxTop.IconName = storyhead[story[storyindex].Icon];
            boxTop.heroName = story[storyindex].Name;
            boxTop.Reset();
        }
        // ReadNext ignores every call until this is set.
        datainitover = true;
    }

    public override void ReadNext()
    {
        if (datainitover)
        {
            if (storyindex < story.Count)
            {
                // Nothing happens while Activity is false. It is cleared after each slide-in, so
                // the same entry waits until Activity is set again before its text is written.
                if (Activity)
                {
                    if (BattleNewbieController.instance)
                    {
                    }

                    if (story[storyindex].Position == StoryPosition.Right)
                    {
                        // A side's first entry only resets its box and returns without advancing
                        // storyindex, so that entry's text is written on a later call.
                        if (!boxBottom.beReset)
                        {
                            boxBottom.Activity = true;
                            boxTop.Activity = false;
                            boxBottom.IconName = storyhead[story[storyindex].Icon];
                            boxBottom.heroName = story[storyindex].Name;
                            boxBottom.Reset();
                            Activity = false;
                            return;
                        }
                        else
                        {
                            // The box has already slid in, so this time the entry's Info is
                            // stored, and the UpdateUI calls below draw it.
                            boxBottom.Activity = true;
                            boxTop.Activity = false;
                            boxBottom.IconName = storyhead[story[storyindex].Icon];
                            boxBottom.heroName = story[storyindex].Name;
                            boxBottom.Info = story[storyindex].Info;
                        }
                    }
                    else
                    {
                        if (!boxTop.beReset)
                        {
                            boxBottom.Activity = false;
                            boxTop.Activity = true;
                            boxTop.IconName = storyhead[story[storyindex].Icon];
                            boxTop.heroName = story[storyindex].Name;
                            boxTop.Reset();
                            Activity = false;
                            return;
                        }
                        else
                        {
                            boxBottom.Activity = false;
                            boxTop.Activity = true;
                            boxTop.IconName = storyhead[story[storyindex].Icon];
                            boxTop.heroName = story[storyindex].Name;
                            boxTop.Info = story[storyindex].Info;
                        }
                    }
                    // Both boxes are redrawn, so the active one moves to the front depth band and
                    // the other drops behind it.
                    boxBottom.UpdateUI();
                    boxTop.UpdateUI();

                    // Each entry takes one call, plus one more when its side first appears.
                    storyindex++;
                }
            }
            else
            {
                // Reached on the call after the last entry, when storyindex equals story.Count.
                StoryEnd();
                // The battle paused for the story goes on after the scene's countdown, as a continue does (StoryEnd
                // unpauses guild battles at once).
                if (GameData.me.getGameLevel().id != "999" && AttributeData.GetIns.currentBattleType != EBattleLevelStageType.Guilde)
                {
                    FindObjectOfType<UI_Battle_CoundDown>().StartCound(() => BattleSceneStaticRef.instance.Pause(false));
                }
            }
        }

    }

    /// <summary>
    /// Restarts from the first entry. Info is emptied and beReset cleared, so each box slides in
    /// again before it shows text.
    /// </summary>
    protected override void ResetData()
    {
        Activity = false;
        storyindex = 0;
        boxTop.Info = string.Empty;
        boxTop.beReset = false;
        boxBottom.Info = string.Empty;
        boxBottom.beReset = false;
    }

    public override void ResetData(int index)
    {
        Activity = false;
        // The index is not checked; a value at or past story.Count makes the next ReadNext end the
        // story.
        storyindex = index;
        boxTop.Info = string.Empty;
        boxTop.beReset = false;
        boxBottom.Info = string.Empty;
        boxBottom.beReset = false;
    }

    void OnDestroy()
    {
        // Clearing the static handle keeps other code from reaching a destroyed controller through
        // instance.
        instance = null;
        DeleteDelegate();
    }
}
#endregion

/// <summary>
/// One speech box: it holds the speaker's icon, name code and text set by the controller. UpdateUI
/// draws them at a front or back depth band, and Reset slides the box in.
/// </summary>
public class UI_Story_Talkbox_Controller : MonoBehaviour
{
    [SerializeField] private UITexture headIcon;
    [SerializeField] private UISprite uiTextureL;
    [SerializeField] private UISprite uiTextureR;
    [SerializeField] private UILabel Label_Info;
    [SerializeField] private UILabel Label_name;
    [SerializeField] private UISprite background;
    [SerializeField] private TweenPosition tp;

    [HideInInspector]
    public string heroName;
    /// <summary>
    /// Codes other than "1" and "2" are shown exactly as given.
    /// </summary>
    private string HeroName
    {
        get
        {
            if (heroName == "1")//1为勇者, 则在这里从GameData.me.playerName里面取
            {
                return GameData.me.playerName;
            }
            else if (heroName == "2")//2为泉守, 则在这里从GameData.me.GetEquipedDragon().name里面取
            {
                return GameData.me.GetEquipedDragon().name;
            }
            else
            {
                return heroName;
            }
        }
    }
    [HideInInspector]
    public Texture IconName;
    [HideInInspector]
    public string Info;
    /// <summary>
    /// 当前否可见
    /// </summary>
    [HideInInspector]
    public bool Activity;
    /// <summary>
    /// Set by Reset and cleared by the controller's ResetData; the controller writes text only into
    /// a box where this is true.
    /// </summary>
    [HideInInspector]
    public bool beReset = false;

    public void UpdateUI()
    {
        headIcon.mainTexture = IconName;
        headIcon.MakePixelPerfect();
        Label_Info.text = Info;
        Label_name.text = HeroName;
        // Active boxes use depths 11 to 15 and inactive ones 1 to 5, so the speaking box draws
        // over the other whatever order the two boxes are updated in.
        if (Activity)
        {
            background.depth = 11;
            headIcon.depth = 12;
            Label_Info.depth = 13;
            Label_name.depth = 14;
            uiTextureL.depth = 15;
            uiTextureR.depth = 15;
        }
        else
        {
            background.depth = 1;
            headIcon.depth = 2;
            Label_Info.depth = 3;
            Label_name.depth = 4;
            uiTextureL.depth = 5;
            uiTextureR.depth = 5;
        }
    }

    public void Reset()
    {
        NGUITools.SetActive(this.gameObject, true);
        headIcon.mainTexture = IconName;
        headIcon.MakePixelPerfect();
        Label_Info.text = string.Empty;
        // An empty or null name code leaves the name label empty.
        Label_name.text = !string.IsNullOrEmpty(heroName) ? HeroName : string.Empty;
        Info = string.Empty;
        // These are the same back-band depths UpdateUI uses for an inactive box.
        background.depth = 1;
        headIcon.depth = 2;
        Label_Info.depth = 3;
        Label_name.depth = 4;
        uiTextureL.depth = 5;
        uiTextureR.depth = 5;
        // Rewinding before playing makes the slide-in start from its first frame each time the box
        // is reset.
        tp.ResetToBeginning();
        tp.PlayForward();
        beReset = true;
    }
}
