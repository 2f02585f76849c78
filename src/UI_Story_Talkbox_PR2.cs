/*
 * Animated talk box for one side of the dialogue. The caller sets the properties, then calls
 * ShowBox: while closed, it clears the text, triggers "show" and returns false; OnShowOver marks
 * the box Open and runs onShowFinished. The next ShowBox fills name and text, applies font size
 * and shake, restarts the typewriter and returns true. HideBox triggers "hide" when open, and
 * OnHideBoxOver marks the box closed and runs onHideFinished.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Story_Talkbox_PR2 : MonoBehaviour
{
	[SerializeField]
	private UITexture headTexture;
	[SerializeField]
	private UISprite experss;
	[SerializeField]
	private UILabel labName;
	[SerializeField]
	private UILabel labInfo;
	[SerializeField]
	private TypewriterEffect writeEffect;
	[SerializeField]
	private Animator animator;
	private string _textureName;

	public List<EventDelegate> onShowFinished = new List<EventDelegate>();
	public List<EventDelegate> onReadFinished = new List<EventDelegate>();
	public List<EventDelegate> onHideFinished = new List<EventDelegate>();

	public Texture IconName { set; get; }
	public string heroName { set; get; }
	public string Info { set; get; }
	/// <summary>
	/// "-1" hides the expression sprite; any other value shows it with that sprite name.
	/// </summary>
	public string Experss
	{
		set
		{
			if (value == "-1")
			{
				experss.enabled = false;
				return;
			}
			if (!experss.enabled)
			{
				experss.enabled = true;
			}
			if (experss.spriteName != value)
			{
				experss.spriteName = value;
			}
		}
	}
	/// <summary>
	/// Set to Close in Start, so the first ShowBox always plays the show animation.
	/// </summary>
	private StoryBoxState State { set; get; }
	public int FontSize { set; get; }
	public int EffectType { set; get; }

    #region unity lifecycle scripts.
    void Start()
	{
        State = StoryBoxState.Close;
    }

	
	#endregion

    #region all methods.

    public bool ShowBox()
    {
        if (State == StoryBoxState.Close)
        {
            labName.text = string.Empty;
            labInfo.text = string.Empty;
            if (_textureName == null || _textureName != IconName.name)
            {
                headTexture.mainTexture = IconName;
            }
            
            animator.SetTrigger("show");
            // False tells the caller the line is not shown yet, so it keeps the same index and
            // shows it on a later call once the box is Open.
            return false;
        }

        labName.text = heroName;
        labInfo.text = Info;
        // A FontSize of zero or below leaves the label's size unchanged.
        if (FontSize > 0)
        {
            labInfo.fontSize = FontSize;
        }
        if (_textureName == null || _textureName != IconName.name)
        {
            headTexture.mainTexture = IconName;
        }
        if (EffectType == 2)
        {
            animator.SetTrigger("shake");
        }
        writeEffect.ResetToBeginning();
        return true;
    }

	public void OnShowOver()
	{
		State = StoryBoxState.Open;

		for (int i = 0; i < onShowFinished.Count; i++)
		{
			onShowFinished[i].Execute();
		}
	}

    public bool HideBox()
    {
        if (State == StoryBoxState.Open)
        {
            animator.SetTrigger("hide");
            // True means a hide animation started and the caller should wait; a box that is not
            // Open returns false.
            return true;
        }
        return false;
    }

 

    public void OnHideBoxOver()
    {
        State = StoryBoxState.Close;

        for (int i = 0; i < onHideFinished.Count; i++)
        {
            onHideFinished[i].Execute();
        }
    }
    #endregion
}
