/*
 * Story controller that drives two animated talk boxes. StartReadStory shows the panel, reads the
 * first line and schedules StoryEnd after the first line's delayTime. ReadNext first hides the
 * opposite box if it is open, then fills and shows the speaker's box, advancing storyindex only
 * when that box was already open. OnReadOver re-runs ReadNext after readNextTime.
 */
using UnityEngine;

public class UI_Stroy_Controller_PR2 : UI_BattleStory_base
{
	[SerializeField]
	private UI_Story_Talkbox_PR2 boxRight;

	[SerializeField]
	private UI_Story_Talkbox_PR2 boxLeft;

	[SerializeField]
	private float readNextTime = 1f;

	#region all methods.
	protected override void StartReadStory()
	{
        NGUITools.SetActive(obj_this, true);

        datainitover = true;
		ReadNext();

		// StoryEnd is scheduled from story[0].delayTime alone, independent of how many lines get
		// read.
		Invoke("StoryEnd", story[0].delayTime);
	}

    public override void ReadNext()
	{
		if (datainitover)
		{
			if (storyindex < story.Count)
			{
				if (story[storyindex].Position == StoryPosition.Right)
				{
					// If the left box is open, its hide starts and this call returns without
					// advancing; the line is shown on a later ReadNext.
					if (boxLeft.HideBox()) return;
					boxRight.IconName = storyhead[story[storyindex].Icon];
					boxRight.heroName = story[storyindex].Name;
					boxRight.EffectType = story[storyindex].Effect;
					boxRight.Experss = story[storyindex].Expresss;
					boxRight.Info = story[storyindex].Info;
					if (story[storyindex].FontSize != -1)
					{
						boxRight.FontSize = story[storyindex].FontSize;
					}
                    if (boxRight.ShowBox())
                    {
                        storyindex++;
                    }
				}
				else
				{
					if (boxRight.HideBox()) return;
					boxLeft.IconName = storyhead[story[storyindex].Icon];
					boxLeft.heroName = story[storyindex].Name;
					boxLeft.EffectType = story[storyindex].Effect;
					boxLeft.Experss = story[storyindex].Expresss;
					boxLeft.Info = story[storyindex].Info;

					if (story[storyindex].FontSize != -1)
					{
						boxLeft.FontSize = story[storyindex].FontSize;
					}

                    if (boxLeft.ShowBox())
                    {
                       	storyindex++;
                    }
				}
			}
			else
			{
                // After the last line the flag is cleared and both boxes hide; further ReadNext
                // calls then reset storyindex to 0.
                datainitover = false;
                boxLeft.HideBox();
                boxRight.HideBox();
			}
		}
        else
        {
            storyindex = 0;
        }
	}

	public void OnReadOver()
	{
		Invoke("ReadNext", readNextTime);
	}

	/// <summary>
	/// Left empty, so the base Start and StoryEnd calls change nothing here.
	/// </summary>
	protected override void ResetData()
	{

	}

	public override void ResetData(int index)
	{
		storyindex = index;
	}

	/// <summary>
	/// Left empty, so StoryEnd does not deactivate this panel.
	/// </summary>
	public override void HideStory()
	{


	}
	#endregion
}
