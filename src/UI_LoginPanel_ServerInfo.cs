/*
 * Fills in one server entry of the login server list from its ServerList_ServerBarInfo and handles
 * clicks on it. UpdateUI writes the name, an optional level badge and a status text, outline
 * colour and sprite chosen by the status code, then shows the entry. OnClick passes the server to
 * the list's ShowLogin, then sets CTool's share, rolling-message and bug-report flags from the
 * server id.
 */
using UnityEngine;

public class UI_LoginPanel_ServerInfo : MonoBehaviour
{
    public ServerList_ServerBarInfo serverinfo;
    [SerializeField]
    UISprite statetip = null;
    [SerializeField]
    UISprite levelType = null;
    [SerializeField]
    UILabel name = null;
    [SerializeField]
    UILabel state = null;
    [SerializeField]
    UILabel level = null;
    [HideInInspector]
    public int stype;

    /// <summary>
    /// serverinfo must be assigned first, since every field is read from it; the name and level
    /// share the tint (1, 185/255, 0.52).
    /// </summary>
    public void UpdateUI()
    {
        name.text = serverinfo.name;
        name.color = new Color(1, (float)185 / 255, 0.52f);
        // A null or empty level hides the level badge.
        if (serverinfo.level != null && serverinfo.level != string.Empty)
        {
            levelType.gameObject.SetActive(true);
            level.color = new Color(1, (float)185 / 255, 0.52f);
            level.text = "Lv " + serverinfo.level;
        }
        else{
            levelType.gameObject.SetActive(false);
        }
        switch (serverinfo.status)
        {
            case 1:
                if (serverinfo.isNew == 1)
                    state.text = "新服";
                else
                    state.text = "推薦";
                state.effectColor = new Color(0.1254902f, 0.1882353f, 0f);
                statetip.spriteName = "n";
                break;

            case 2:
                state.text = "火爆";
                state.effectColor = new Color(0.54901963f, 0.20784314f, 0f);
                statetip.spriteName = "h";
                break;
            case 3:
                state.text = "擁擠";
                state.effectColor = new Color(0.28235295f, 0.0f, 0.0f);
                statetip.spriteName = "b";
                break;
            // Status 0 runs after the level step, so it still hides the badge and whitens the name
            // even when a level was set.
            case 0:
                state.text = "維護";
                   levelType.spriteName = "level_type1";;
                state.effectColor = new Color(0.21568628f, 0.21568628f, 0f);
                statetip.spriteName = "r";
                name.color = Color.white;
                levelType.gameObject.SetActive(false);
                break;
            // An unknown status hides the state label and tip sprite, and no other case turns them
            // back on.
            default:
                state.gameObject.SetActive(false);
                statetip.gameObject.SetActive(false);
                break;
        }
        this.gameObject.SetActive(true);
    }
    
    void OnClick()
    {
        UI_LoginPanel_ServerList.instance.ShowLogin(serverinfo);
       int serverid=serverinfo.id;
        Debuger.Log(serverinfo.id + "查看点击时服务器id值，如果不是888和889 则正常显示公告，否则不显示");
        // em is the remainder of the id divided by 1000; for example 2888 - 1000*2 = 888, which
        // turns off all three CTool features.
        int em = serverid-1000*(serverid/1000);
        if (em != 888 && em != 889 )
        {
            CTool.EnablePlatformShare = true;
            CTool.EnableRollingMessage = true;
            CTool.EnableBugReport = true;
        }
        else
        {
            CTool.EnablePlatformShare = false;
            CTool.EnableRollingMessage = false;
            CTool.EnableBugReport = false;
        }
    }
}
