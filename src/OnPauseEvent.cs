/*
 * Notes the time when the application loses focus. When focus comes back after more than 300
 * seconds away, it calls ForceQuit, which removes the permanent UI instance.
 */
using UnityEngine;
using System;

public class OnPauseEvent : MonoBehaviour
{
    private bool isPause = false;
    private bool isFocus = false;
    private DateTime dt;
    private int inBattle = 0;
    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            TimeSpan ts1 = DateTime.Now - dt;
            if (ts1.TotalSeconds > 300)
            {
                // Before the first loss of focus, dt still holds its default value, so the gap
                // exceeds this 365-day limit and regaining focus does not quit.
                if ((DateTime.Now - dt).TotalSeconds < 31536000)//365个天
                {
                    ForceQuit();
                }
            }
        }
        else
        {
            dt = DateTime.Now;
        }

    }

    void ForceQuit()
    {
        // Both branches call DeletThis; they differ only in the log line.
        if (SDKInstance.Instance)
        {
            Debuger.Log("SDKInstance.Instance =! null");
            CPermanentUI.getPerInstance.DeletThis();
        }
        else
        {
            Debuger.Log("SDKInstance.Instance == null");
            CPermanentUI.getPerInstance.DeletThis();
        }
        Debuger.Log("OnPauseEvent---ForceQuit");
    }
}
