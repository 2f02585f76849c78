/*
 * Runs a numeric countdown on NGUI's RealTime.deltaTime, so it keeps counting while Time.timeScale
 * is 0. StartCound sets the starting number, the step length and the finish callback, then
 * activates the object. Update then shows each number with a scale tween every step. After showing
 * 1, it waits one more step before invoking the callback and hiding through StopCound.
 */
using UnityEngine;

public class UI_Battle_CoundDown : MonoBehaviour {

    [SerializeField]
    private UILabel label;

    [SerializeField]
    private TweenScale ts;

    [SerializeField]
    private UIPlaySound audioSource;

    private GameLogic.GameLogicDelegateNoPam onfinish;

    private GameObject objthis;

    private float tcount;
    private int counddownNum;
    private bool startCountDown;

    private float _timeSpan;
    #region

    void Update()
    {
        if (startCountDown)
        {
            // tcount starts at 0, so the first number appears on the next frame.
            if (tcount > 0)
            {
                tcount -= RealTime.deltaTime;
            }
            else
            {
                // For example, with 3 and 0.4 the number 3 shows at once, 2 at 0.4 s, 1 at 0.8 s,
                // and the callback runs near 1.2 s.
                if (counddownNum < 1)//倒计时结束
                {
                    if (onfinish != null)
                    {
                        onfinish.Invoke();
                    }

                    // startCountDown stays true, but the object is deactivated, so Update stops
                    // running.
                    StopCound();
                }
                else
                {
                    tcount = _timeSpan;
                    label.text = counddownNum.ToString();
                    ts.ResetToBeginning();
                    ts.PlayForward();
                    --counddownNum;
                }
            }
        }
    }

    /// <summary>
    /// Counts 3, 2, 1 at 0.4 seconds a number, as the continue button's countdown does.
    /// </summary>
    public void StartCound(GameLogic.GameLogicDelegateNoPam func)
    {
        if (!objthis)
        {
            objthis = gameObject;

        }

        NGUITools.SetActive(objthis, true);
        tcount = 0;
        _timeSpan = 0.4f;
        counddownNum = 3;
        onfinish = func;
        startCountDown = true;
    }

    public void StartCound(int timeWait, float timeSpan, GameLogic.GameLogicDelegateNoPam func)
    {
        if (!objthis)
        {
            objthis = gameObject;
        }

        NGUITools.SetActive(objthis, true);
        tcount = 0;
        _timeSpan = timeSpan;
        counddownNum = timeWait;
        onfinish = func;
        startCountDown = true;
    }

    /// <summary>
    /// 播放字幕条目音效
    /// </summary>
    public void PlaySound()
    {
        audioSource.Play();
    }


    public void StopCound()
    {
        onfinish = null;
        NGUITools.SetActive(objthis, false);
    }
    #endregion
}
