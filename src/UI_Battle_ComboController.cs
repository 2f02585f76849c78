/*
 * Shows the combo counter from battle combo events through an Animator. A change event triggers
 * Show, or Showmax at 999 and above, only when the current state is Idel or Hiden; updates in any
 * other state are dropped. When the event's comboChange flag is set, the score label runs a
 * position and alpha tween once. canbefill blocks a restart until FillOver clears it. Hide events
 * trigger Hidden from Max or Idel and fade out the score.
 */
using UnityEngine;

public class UI_Battle_ComboController:MonoBehaviour
{
    [SerializeField]
    private UILabel Score;
    [SerializeField]
    private UILabel ComboCount;


    [SerializeField]
    private Animator anim;
    [SerializeField]
    private TweenPosition twpos;
    [SerializeField]
    private TweenAlpha twalpha;
    private bool canbeHidden;

    private bool canbefill;

    public UISprite MaxCombo;

    private bool ShowMaxCombo;

    public UISprite Kill;


    private AnimatorStateInfo animState;

    private GameObject objKill;

    private GameObject objMaxCombo;

    #region 
    void Start()
    {
        BattleMsgCenter.ComboHideHandler += GetComboHide;
        BattleMsgCenter.ComboChangeHandler += GetComboChange;
        if (!anim)
        {
            anim = GetComponent<Animator>();
        }
        // Read in Start and refreshed in GetComboChange before each state check.
        animState = anim.GetCurrentAnimatorStateInfo(0);
        Score.text = string.Empty;
    }

    void OnDestroy()
    {
        BattleMsgCenter.ComboHideHandler -= GetComboHide;
        BattleMsgCenter.ComboChangeHandler -= GetComboChange;
    }

    private void GetComboHide(GameObject o, BattleEventArgs e)
    {
        HiddenCombo();
    }

    private void GetComboChange(GameObject o, BattleEventArgs e)
    {
        int comboCount = (int)e.Arg["combocount"];
        int scorecount = (int)e.Arg["scorecount"];
        bool comboChange = (bool)e.Arg["comboChange"];
        animState = anim.GetCurrentAnimatorStateInfo(0);
        // At 999 or more only the max animation plays, and the count label is not updated.
        if (comboCount >= 999)
        {
            if (animState.IsName("Idel") || animState.IsName("Hiden"))
                anim.SetTrigger("Showmax");
        }
        else 
        {
            if (animState.IsName("Idel") || animState.IsName("Hiden"))
            {
                ChangeComboCount(comboCount, scorecount, comboChange);
                anim.SetTrigger("Show");
            }
        }
        
    }

    private void ChangeComboCount(int count, int score, bool fill)
    {
        ComboCount.text = count.ToString();
        // A score of 0 updates only the count and leaves the score label as it was.
        if (score == 0)
        {
            return;
        }
        if (fill)
            FillCombo();
        else if (!canbefill)
        {
            Score.alpha = 1;
            Score.text = score.ToString();
        }
    }

    private void HiddenCombo()
    {
        // Reads the current state here into a local; Hidden fires only from Max
        // or Idel.
        AnimatorStateInfo animState = anim.GetCurrentAnimatorStateInfo(0);
        if(animState.IsName("Max"))
        {
            anim.SetTrigger("Hidden");
        }
        else if (animState.IsName("Idel"))
        {
            anim.SetTrigger("Hidden");
        }
        // The score alpha drops to 0 even when no Hidden trigger fired.
        Score.alpha = 0;
    }

    public void FillCombo()
    {
        if (!canbefill)
        {
            canbefill = true;
            twpos.ResetToBeginning();
            twalpha.ResetToBeginning();
            twpos.PlayForward();
            twalpha.PlayForward();
        }
    }

    public void FillOver()
    {
        canbefill = false;
    }

    #endregion
}
