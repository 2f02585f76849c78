/*
 * Drives a combo counter built on the legacy Animation component. ComboAnimRunning and
 * ComboAnimRunOver toggle runScale, which gates the scale animation. ScoreFillOver, reached
 * through UI_Battle_Combo_score, ends a score fill. ChangeComboCount updates the count and either
 * starts the fill tweens or writes "+score".
 */
using UnityEngine;

public class UI_Battle_ComboScript : MonoBehaviour
{
    public UILabel lab_combocount;

    public UILabel lab_scorecount;

    public GameObject comboObject;

    public GameObject labscore;

    [SerializeField]
    private TweenPosition twpos;
    [SerializeField]
    private TweenAlpha twalpha;

    private Animation anim;
    private bool runScale;
    private bool scoreFill;
    private int combocount;

    private Vector3 labscorePos;

    void Awake()
    {
        anim = GetComponent<Animation>();
        scoreFill = false;
        if (!labscore)
        {
            labscore = lab_scorecount.gameObject;
        }
        labscorePos = new Vector3(labscore.transform.position.x, labscore.transform.position.y, 0);

        lab_scorecount.text = string.Empty;
    }


    public void ComboShow()
    {
        anim.Play("ui_battle_comboshow");
    }

    public void ComboAnimRunning()
    {
        runScale = false;
    }

    public void ComboAnimRunOver()
    {
        runScale = true;
    }

    public void ComboHide()
    {
        DestoryComboScore();
    }

    /// <summary>
    /// 当前连击上升
    /// </summary>
    public void ChangeComboCount(int combocount, int scorecount, bool comboChange)
    {
        lab_combocount.text = combocount.ToString();
        if (comboChange)
        {
            ScoreFilling();
        }
        else 
        {
            if (!scoreFill)
                lab_scorecount.text = "+" + scorecount.ToString();
        }
        // runScale starts false, so no scale animation plays until ComboAnimRunOver has been
        // called.
        if (runScale)
        {
            anim.Play("ui_battle_comboscale01");
        }
    }

    public void ScoreFilling()
    {
        scoreFill = true;
        twpos.ResetToBeginning();
        twalpha.ResetToBeginning();
        twalpha.PlayForward();
        twpos.PlayForward();
    }

    public void ScoreFillOver()
    {
        scoreFill = false;
        // Puts the score label back at the alpha tween's starting value after the fill.
        lab_scorecount.alpha = twalpha.from;
    }

    public void DisableCombo()
    {
        NGUITools.SetActive(gameObject, false);
    }
    private void DestoryComboScore()
    {
        anim.Play("ui_battle_combohide");

        DisableCombo();
    }
}
