/*
 * Routes login buttons to SDK login requests by sending a message to FirstTimeLogin's GameObject,
 * and passes server-list, guest-warning and wait-panel calls on to their UI pieces. A one-second
 * clickSave flag drops repeat taps while a request is starting. A login block countdown is kept in
 * PlayerPrefs under "LoginForbidTime": CheckForbidLoginBlock loads it, BlockCoroutine lowers it
 * once per second, and OnDestroy saves any remainder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginUIMaster : MonoBehaviour
{
    public LoginPanel loginPanel;
    public GameObject VisitorWarning;

    /// <summary>
    /// True for one second after a login request starts; while it is set, the login buttons do
    /// nothing.
    /// </summary>
    private bool clickSave;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no instance is alive.
    /// </summary>
    public static LoginUIMaster instance;
    public UI_LoginPanel_WaitForLogin waitPanel;
    /// <summary>
    /// Seconds left on the login block. It is only nonzero after CheckForbidLoginBlock has loaded a
    /// stored value.
    /// </summary>
    private int ForbidLoginBlockSecs = 0;
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
        // Saves the count if the object goes away mid-countdown, so the next CheckForbidLoginBlock
        // resumes from it; with 30 seconds left, 30 is stored.
        if (ForbidLoginBlockSecs > 0)
        {
            PlayerPrefs.SetInt("LoginForbidTime", ForbidLoginBlockSecs);
        }
    }

    public void QQLogin()
    {
        if (!clickSave)
        {
            FirstTimeLogin.instance.gameObject.SendMessage("QQSDKLogin");
            clickSave = true;
            StartCoroutine(ClickSave());
        }
    }

    public void WXLogin()
    {
        if (!clickSave)
        {
            FirstTimeLogin.instance.gameObject.SendMessage("WXSDKLogin");
            clickSave = true;
            StartCoroutine(ClickSave());
        }
    }

    public void YKLogin()
    {
        if (!clickSave)
        {
            // The guest path only opens a confirmation dialog here; the request and the debounce
            // start in YKEnter, which is the dialog's confirm callback.
            MessageManager.instance.MessageBox(string.Empty, "敬爱的玩家，您正在使用游客模式进行游戏，游客模式下的游戏数据（包含付费数据）会在删除游戏、更换设备后清空。为了保障您的虚拟财产安全，以及让您获得更完善的游戏体验，我们建议您使用QQ/微信登录进行游戏！", "进入","取消", YKEnter, null);
        }
    }

    void YKEnter()
    {
        FirstTimeLogin.instance.gameObject.SendMessage("YKSDKLogin");
        clickSave = true;
        StartCoroutine(ClickSave());
    }

    public void Button_GoGame()
    {
        Debuger.Log("Button_GoGame");
        if (!clickSave)
        {
            FirstTimeLogin.instance.gameObject.SendMessage("SDK_Login");
            clickSave = true;
            StartCoroutine(ClickSave());
        }
    }

    /// <summary>
    /// Clears the flag after one second, so a second tap inside that window is ignored.
    /// </summary>
    IEnumerator ClickSave()
    {
        yield return new WaitForSeconds(1);
        clickSave = false;
    }

    public void GetServerList(Dictionary<int, ServerList_ServerBarInfo> serverlist, int type)
    {
        loginPanel.ShowServerList(serverlist, type);
    }

    public void ShowVisitorWaring()
    {
        Debug.Log("#----------------------------ShowVisitorWarning-------------");
        VisitorWarning.SetActive(true);
    }

    public void HideVisitorWarning()
    {
        Debug.Log("#----------------------------HideVisitorWarning-------------");
        VisitorWarning.SetActive(false);
    }

    public void ShowWaitForLogin(string txt)
    {
        waitPanel.ShowWaitWindows(txt);
    }

    public void HideWaitForLogin()
    {
        waitPanel.HideWaitWindows();
        // Hiding the wait panel also starts GameLogic.Game_Login.
        GameLogic.Game_Login();
    }

    public void CheckForbidLoginBlock()
    {
        ForbidLoginBlockSecs = PlayerPrefs.GetInt("LoginForbidTime", 0);
        StartCoroutine(BlockCoroutine());
    }

    /// <summary>
    /// A stored 3 writes 2, 1 and 0 over three seconds. The write after the loop stores 0 even when
    /// the starting value was zero or below.
    /// </summary>
    private IEnumerator BlockCoroutine()
    {
        while (ForbidLoginBlockSecs > 0)
        {
            yield return new WaitForSeconds(1);
            ForbidLoginBlockSecs--;
            PlayerPrefs.SetInt("LoginForbidTime", ForbidLoginBlockSecs);
        }

        PlayerPrefs.SetInt("LoginForbidTime", 0);
    }
}
