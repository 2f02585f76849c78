/*
 * OnAnimationOver passes on to the linked status text's DestroyText and does nothing when no
 * handler is set.
 */
using UnityEngine;

public class UI_Battle_StatusText_Animation : MonoBehaviour
{
    //下面为Animation 动画结束调用方法
    public UI_Battle_Damange_StatusText onanimationHandler;

    public void OnAnimationOver()
    {
        if (onanimationHandler)
            onanimationHandler.DestroyText();
    }
}
