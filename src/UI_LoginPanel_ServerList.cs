using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Server choice of the login screen: lists every zone of the status list (GameData.barInfoList),
/// shows the zone picked (ShowLogin, from LoginPanel's default or a click on a row), and the enter
/// button hands that zone to FirstTimeLogin.OnSelectServerOK.
/// </summary>
public class UI_LoginPanel_ServerList : MonoBehaviour
{
    public static UI_LoginPanel_ServerList instance;

    /// <summary>
    /// Platform the player signed in with, set by LoginPanel.ShowServerList.
    /// </summary>
    [HideInInspector]
    public int logintype;

    [SerializeField]
    UI_LoginPanel_ServerInfo currentServer;
    [SerializeField]
    UIGrid grid;
    [SerializeField]
    UI_LoginPanel_ServerInfo itemPrefab;

    private ServerList_ServerBarInfo selectedServer;
    private List<GameObject> items = new List<GameObject>();

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnEnable()
    {
        ShowServerList();
    }

    void ShowServerList()
    {
        for (int i = 0; i < items.Count; i++)
        {
            Destroy(items[i]);
        }
        items.Clear();
        foreach (ServerList_ServerBarInfo info in GameData.barInfoList.Values)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefab.gameObject);
            UI_LoginPanel_ServerInfo item = go.GetComponent<UI_LoginPanel_ServerInfo>();
            item.serverinfo = info;
            item.UpdateUI();
            items.Add(go);
        }
        grid.repositionNow = true;
    }

    public void ShowLogin(ServerList_ServerBarInfo info)
    {
        selectedServer = info;
        currentServer.serverinfo = info;
        currentServer.UpdateUI();
    }

    /// <summary>
    /// 进入游戏: connects to the zone shown.
    /// </summary>
    public void Button_EnterGame()
    {
        if (selectedServer != null)
        {
            FirstTimeLogin.instance.OnSelectServerOK(selectedServer);
        }
    }
}
