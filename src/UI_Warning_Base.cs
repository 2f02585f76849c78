/*
 * Reusable message box: each Show overload fills the labels, stores the callbacks and activates
 * the object. Each click deactivates the object, then calls the stored callback.
 */
using UnityEngine;

/// <summary>
/// MessageManager's message box: a title, a text and one or two buttons. A button runs its
/// callback, then hides the box.
/// </summary>
public class UI_Warning_Base : MonoBehaviour
{
    public UILabel label_Title;
    public UILabel label_Msg;
    public UILabel label_BtnL;
    public UILabel label_BtnR;
    public GameObject obj_BtnR;

    private GameLogic.GameLogicDelegateNoPam onEnter;
    private GameLogic.GameLogicDelegateNoPam onCanel;

    public void Show(string title, string msg, string btnLab, GameLogic.GameLogicDelegateNoPam onEnterClick)
    {
        // The six-argument Show switches the right button back on, so the hide has to follow this
        // call, not come before it.
        Show(title, msg, btnLab, null, onEnterClick, null);
        obj_BtnR.SetActive(false);
    }

    public void Show(string title, string msg, string btnLabL, string btnLabR, GameLogic.GameLogicDelegateNoPam onEnterClick, GameLogic.GameLogicDelegateNoPam onCanelClick)
    {
        label_Title.text = title;
        label_Msg.text = msg;
        label_BtnL.text = btnLabL;
        label_BtnR.text = btnLabR;
        obj_BtnR.SetActive(true);
        onEnter = onEnterClick;
        onCanel = onCanelClick;
        gameObject.SetActive(true);
    }

    public void OnEnterClick()
    {
        // The box goes inactive before the callback runs, so a callback that opens another message
        // through Show leaves the box showing.
        gameObject.SetActive(false);
        if (onEnter != null)
            onEnter();
    }

    public void OnCanelClick()
    {
        gameObject.SetActive(false);
        if (onCanel != null)
            onCanel();
    }
}
