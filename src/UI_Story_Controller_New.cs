/*
 * Dialogue panel with a left and a right portrait. StartReadStory shows the panel, pauses the
 * battle except on level "999" and sets up the first speaker's side. ReadNext, reached from
 * StoryStart or clicks, fills name, text, expression and shake for each line and advances
 * storyindex, ending the story after the last line. ResetData clears text and marks both heads
 * Open so their slide-in plays again.
 */
using UnityEngine;

public class UI_Story_Controller_New : UI_BattleStory_base
{
    [SerializeField]UI_Story_HeadController HeadLeft;
    [SerializeField]
    UI_Story_HeadController HeadRight;

    [SerializeField]
    UILabel Name;
    [SerializeField]
    UILabel Info;
    [SerializeField]
    GameObject takeBox;

    TypewriterEffect writerEffect;
    TweenPosition twShake;
    
    #region unity lifecycle scripts.
    void Awake()
    {
        // obj_this is set in Awake because the base Start uses it, and Awake runs before Start.
        obj_this = gameObject;
        instance = this;
        writerEffect = Info.GetComponent<TypewriterEffect>();
        twShake = takeBox.GetComponent<TweenPosition>();
    }
    #endregion

    #region all methods.
    protected override void StartReadStory()
    {
        NGUITools.SetActive(obj_this, true);
        if (GameData.me.getGameLevel().id != "999")
        {
            BattleSceneStaticRef.instance.Pause(true);
        }
        NGUITools.SetActive(HeadLeft.gameObject, false);
        NGUITools.SetActive(HeadRight.gameObject, false);
        // Only the first line's speaker side is shown; "-1" hides its expression until ReadNext
        // sets one.
        if (story[storyindex].Position == StoryPosition.Left)
        {
            if (story[storyindex].Icon == "-1")
            {
                HeadLeft.SetHeadTexture(null);
            }
            else
            {
                HeadLeft.SetHeadTexture(storyhead[story[storyindex].Icon]);
            }
            HeadLeft.SetExpress("-1");
            HeadLeft.HeadEnable();
        }
        else if (story[storyindex].Position == StoryPosition.Right)
        {
            if (story[storyindex].Icon == "-1")
            {
                HeadRight.SetHeadTexture(null);
            }
            else
            {
                HeadRight.SetHeadTexture(storyhead[story[storyindex].Icon]);
            }
            HeadRight.SetExpress("-1");
            HeadRight.HeadEnable();
        }
        
        // ReadNext does nothing until this flag is set.
        datainitover = true;
    }

    public void ClickToReadNext()
    {
        ReadNext();
        // The typewriter is reset after ReadNext sets the new text, so each line types from the
        // start.
        writerEffect.ResetToBeginning();
    }

    public override void ReadNext()
    {
        if (datainitover)
        {
            if (storyindex < story.Count)
            {
                takeBox.SetActive(true);

                // While Activity is false (StoryStart not yet called), the box is shown but the
                // index does not advance.
                if (Activity)
                {
                    if (story[storyindex].Position == StoryPosition.Right)
                    {
                        HeadRight.SetExpress(story[storyindex].Expresss);

                        if (story[storyindex].Icon == "-1")
                        {
                            HeadRight.SetHeadTexture(null);
                        }
                        else
                        {
                            HeadRight.SetHeadTexture(storyhead[story[storyindex].Icon]);
                        }
                        HeadRight.HeadEnable();
                        // The speaking head is highlighted and the other is dimmed.
                        HeadLeft.HeadDisable();
                    }
                    else
                    {
                        HeadLeft.SetExpress(story[storyindex].Expresss);
                        
                        if (story[storyindex].Icon == "-1")
                        {
                            HeadLeft.SetHeadTexture(null);
                        }
                        else
                        {
                            HeadLeft.SetHeadTexture(storyhead[story[storyindex].Icon]);
                        }
                        HeadLeft.HeadEnable();
                        HeadRight.HeadDisable();
                    }

                    Name.text = story[storyindex].Name;
                    Info.text = story[storyindex].Info;
                    // A FontSize of -1 keeps the current size, which then carries over to later
                    // lines.
                    if (story[storyindex].FontSize != -1)
                    {
                        Info.fontSize = story[storyindex].FontSize;
                    }
                    // Effect 2 restarts the shake tween on the talk box.
                    if (story[storyindex].Effect == 2)
                    {
                        twShake.ResetToBeginning();
                        twShake.PlayForward();
                    }
                    storyindex++;
                }
            }
            else
            {
                // Past the last line, StoryEnd resets the index through ResetData and hides the
                // panel.
                StoryEnd();
            }
        }
    }

    protected override void ResetData()
    {
        ResetData(0);
    }

    public override void ResetData(int index)
    {
        Activity = false;
        storyindex = index;
        Name.text = string.Empty;
        Info.text = string.Empty;
        // Setting Open lets HeadEnable play the slide-in once more.
        HeadLeft.State = StoryBoxState.Open;
        HeadRight.State = StoryBoxState.Open;
    }
    #endregion

    void OnDestroy()
    {
        instance = null;
        DeleteDelegate();
    }
}
