/*
 * Shows a pulsing overlay. Show restarts the alpha tween in ping-pong mode, and Hide switches the
 * tween to play once. OnHideOver sets alpha to 0 and deactivates the object.
 */
using UnityEngine;

public class UI_Battle_SlowDownController : MonoBehaviour
{
    [SerializeField]
    private TweenAlpha talpha;

    public void Show()
    {
        gameObject.SetActive(true);
        talpha.style = UITweener.Style.PingPong;
        talpha.ResetToBeginning();
        talpha.PlayForward();
    }

    public void Hide()
    {
        talpha.style = UITweener.Style.Once;
    }
    public void OnHideOver()
    {
        GetComponent<UIWidget>().alpha = 0;
        gameObject.SetActive(false);
    }
}
