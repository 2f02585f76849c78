/*
 * Drives one main achievement row. UpdateUI reads its record from AttributeData and sets the done
 * look, taken stamp, award slots, child-award hint and which of the take, show or hide buttons is
 * visible. Show and hide clicks call onShowOrHideChild, which the controller sets to its
 * ShowAchievementChildren; that method moves rows and calls back ChangeBtnToShow. hadShowChild
 * records whether this row's children are open. OnMoveStart clears it when the row moves while no
 * take button shows.
 */
using UnityEngine;

public class UI_Achieve_Main : UI_Achieve_Base
{
    [SerializeField] private UISprite achieveIcon;
    [SerializeField] private UISprite awardTaken;
    [SerializeField] private UISprite awardTip;
    [SerializeField] private UISprite bgContain;
    [SerializeField] private UISprite[] raySpr;
    [SerializeField] private UI_Equipment_AttributeItem[] awards;

    [SerializeField] private GameObject btnShow;
    [SerializeField] private GameObject btnHide;
    [SerializeField] private GameObject btnTaken;

    [SerializeField] private GameObject showArr;
    [SerializeField] private GameObject hideArr;
    [SerializeField] private GameObject Arrow;

    [SerializeField] private float turnTime;

    /// <summary>
    /// Receives this row's achieve_id on every show or hide click.
    /// </summary>
    public GameLogic.GameLogicDelegateByInt onShowOrHideChild;

    public override void UpdateUI(AchievementBaseClass data)
    {
        achieve_id = data.Id;
        UpdateUI();
    }

    /// <summary>
    /// True while this row's children are open. UpdateUI uses it to pick the show or hide button
    /// and the arrow angle, and the controller reads it to choose between collapsing and opening.
    /// </summary>
    public bool hadShowChild;
    public override void UpdateUI()
    {
        // Unlike the child row, there is no key check here, so achieve_id must already be in the
        // dictionary.
        var data = AttributeData.GetIns.achievementDic[achieve_id];
        labName.text = data.TaskName;
        if (data.BeTaken)
        {
            awardTaken.alpha = 1f;
        }
        else
        {
            awardTaken.alpha = 0f;
        }

        if (data.BeDone)
        {
            bgContain.spriteName = "roiwwo (8)";
            achieveIcon.spriteName = data.Icon;
            for (int i = 0; i < raySpr.Length; i++)
            {
                raySpr[i].alpha = 1f;
            }
        }
        else
        {
            bgContain.spriteName = "roiwwo (27)";
            achieveIcon.spriteName = "achieve_difficult_0";
            for (int i = 0; i < raySpr.Length; i++)
            {
                raySpr[i].alpha = 0f;
            }
        }
        //judge show btn
        if (data.BeDone && !data.BeTaken)
        {
            // A claimable reward takes over the row: only the take button shows, and both arrows
            // are hidden at once through a zero-length tween.
            btnTaken.SetActive(true);
            btnShow.SetActive(false);
            btnHide.SetActive(false);
            TweenAlpha.Begin(hideArr, 0f, 0f);
            TweenAlpha.Begin(showArr, 0f, 0f);
        }
        else
        {
            btnTaken.SetActive(false);
            btnShow.SetActive(!hadShowChild);
            btnHide.SetActive(hadShowChild);
            if (hadShowChild)
            {
                TweenAlpha.Begin(hideArr, 0f, 1f);
                TweenAlpha.Begin(showArr, 0f, 0f);
                // Expanded rows point the arrow at 90 degrees and collapsed ones at 0, the same
                // end angles that ChangeBtnToShow and ChangeBtnToHide tween to.
                Arrow.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
            }
            else
            {
                TweenAlpha.Begin(hideArr, 0f, 0f);
                TweenAlpha.Begin(showArr, 0f, 1f);
                Arrow.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
        }

        //rewards			
        for (int i = 0; i < awards.Length; i++)
        {
            // Awards beyond the number of slots are not shown, and unused slots are hidden.
            if (i < data.TaskAward.Count)
            {
                if (data.TaskAward[i].Type == BagItemType.Item
                    && ((ItemDataClass)data.TaskAward[i]).Use_type == ItemUseType.DragonStuff)
                {
                    awards[i].UpdateUI(data.TaskAward[i].Icon, null, data.TaskAward[i].Count, true, data.TaskAward[i].Id);
                }
                else
                {
                    awards[i].UpdateUI(data.TaskAward[i].Icon, null, data.TaskAward[i].Count, false, data.TaskAward[i].Id);
                }

                awards[i].gameObject.SetActive(true);
            }
            else
            {
                awards[i].gameObject.SetActive(false);
            }

        }

        //children award
        awardTip.alpha = 0f;
        // The hint shows when at least one child is done but not yet taken.
        for (int i = 0; i < data.Children.Count; i++)
        {
            if (data.Children[i].BeDone && !data.Children[i].BeTaken)
            {
                awardTip.alpha = 1f;
                break;
            }
        }

        //schidule
        labSchidule.text = data.Schidule + "/" + data.TargetForShow;
    }

    /// <summary>
    /// ongui
    /// </summary>
    public void ShowChildAchieve()
    {
        // The flag is set only after the callback, so the controller still reads the state from
        // before this click.
        if (onShowOrHideChild != null)
        {
            onShowOrHideChild(this.achieve_id);
        }

        hadShowChild = true;
    }

    /// <summary>
    /// Animates to the expanded state over turnTime. It is skipped while the take button shows,
    /// because UpdateUI hides both arrows in that state.
    /// </summary>
    public void ChangeBtnToShow()
    {
            //show btn
            //btn to gameobject
        if (!btnTaken.activeSelf)
        {
            btnShow.SetActive(false);
            btnHide.SetActive(true);
            TweenAlpha.Begin(hideArr, turnTime, 1f);
            TweenAlpha.Begin(showArr, turnTime, 0f);
            TweenRotation.Begin(Arrow, turnTime, Quaternion.Euler(0, 0, 90));
        }
    }

    public void HideChildAchieve()
    {
        // Buttons switch before the callback, and the flag is cleared only after it, so the
        // controller still sees the row as open.
        ChangeBtnToHide();

        if (onShowOrHideChild != null)
        {
            onShowOrHideChild(this.achieve_id);
        }

        hadShowChild = false;
    }

    public void GetAward()
    {
        GameLogic.GetAchieivementReward(this.achieve_id);
    }

    public void ChangeBtnToHide()
    {
        if (!btnTaken.activeSelf)
        {
            btnShow.SetActive(true);
            btnHide.SetActive(false);
            TweenAlpha.Begin(hideArr, turnTime, 0f);
            TweenAlpha.Begin(showArr, turnTime, 1f);
            TweenRotation.Begin(Arrow, turnTime, Quaternion.identity);
        }
    }

    /// <summary>
    /// Moving a row collapses its arrow and clears hadShowChild, unless the take button shows; in
    /// that case both are left as they are.
    /// </summary>
    public override void OnMoveStart()
    {
        ChangeBtnToHide();
        if (!btnTaken.activeSelf)
        {
            hadShowChild = false;
        }
    }
}
