using UnityEngine;

/// <summary>
/// The in-game web page for notices: type 2 is the server notice shown during login, type 3 the
/// activity notice. The page stays open until it is closed; closing the login notice lets the
/// login go on to its next step.
/// </summary>
public class WebViewTest : MonoBehaviour
{
    private static WebViewTest singleton;

    public static WebViewTest Singleton
    {
        get
        {
            if (singleton == null)
            {
                GameObject go = new GameObject("WebViewTest");
                DontDestroyOnLoad(go);
                singleton = go.AddComponent<WebViewTest>();
            }
            return singleton;
        }
    }

    private string url;
    private int noticeType;

    public void WebNotice(string url, int type)
    {
        Debuger.Log("WebViewTest -- WebNotice --:" + url + " type:" + type);
        this.url = url;
        noticeType = type;
        if (!string.IsNullOrEmpty(url)) SDKInstance.Instance.CallFuntion_GameBrowser(url);
    }

    public void forceCloseWebview()
    {
        if (url == null)
        {
            return;
        }
        Debuger.Log("WebViewTest -- forceCloseWebview --:" + url);
        url = null;
        if (noticeType == 2 && FirstTimeLogin.instance != null)
        {
            FirstTimeLogin.instance.PushStatus();
        }
    }
}
