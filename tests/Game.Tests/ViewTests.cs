using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// what the views and the start give the scripts that look it up (friend rows, the achievement banner, the
// server box's level; an equipment slot: GrowthTests' equipment test clicks one), and the login screen's warnings
// before the client tables load
[Collection("game")]
public class ViewTests : GameTest
{
    static Player Me { get { return Handlers.PlayerOf(AttributeData.GetIns.id); } }

    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    // a menu button (CMenuGo) opening the layer by name, clicked
    static bool Open(string layer, System.Func<bool> done)
    {
        var button = new GameObject("Button_" + layer).AddComponent<CMenuGo>();
        button.sUILayerGo_Name = layer;
        button.SendMessage("OnClick");
        Object.Destroy(button.gameObject);
        return PlayerHost.RunUntil(done, 10);
    }

    // each friend row shows its role's level and name, and its power
    [Fact]
    public void FriendRowsShowLevelNameAndPower()
    {
        Assert.True(Open("Panel_Friends", () => PlayerHost.Live("CFriends_Ite") != null));
        foreach (CFriends_Ite row in Object.FindObjectsOfType<CFriends_Ite>().Where(r => r.gameObject.activeInHierarchy))
        {
            Assert.Equal("Lv:" + row.friends_Ite.level + " " + row.friends_Ite.nickname_game, row.transform.Find("Label_LevelName").GetComponent<UILabel>().text);
            Assert.Equal(row.friends_Ite.fighting_capacity.ToString(), row.transform.Find("Sprite/Label").GetComponent<UILabel>().text);
        }
    }

    // an achievement the achievement list (21000) reports newly done shows its banner with its name, until its show ends
    [Fact]
    public void AFinishedAchievementShowsItsBanner()
    {
        Me.AchievementsTaken.Remove(1);
        foreach (int won in new[] { 0, 1 })                  // the first achievement (one battle won) not done, then done
        {
            Me.BattlesWon = won;
            GameLogic.InitAchievementList();
            Assert.True(PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0 && AttributeData.GetIns.achievementDic[1].BeDone == (won == 1), 5));
        }
        string name = AttributeData.GetIns.achievementDic[1].TaskName;
        Assert.False(string.IsNullOrEmpty(name));
        Assert.True(PlayerHost.RunUntil(() => Object.FindObjectsOfType<UI_Achieve_ForShowItem>().Any(b => b.gameObject.activeInHierarchy && Field<UILabel>(b, "labName").text == name), 5));
        Assert.True(PlayerHost.RunUntil(() => !Object.FindObjectsOfType<UI_Achieve_ForShowItem>().Any(b => b.gameObject.activeInHierarchy), 6));   // its show's end removes it
    }

    // the server list's current-server box shows the picked zone's level (the status list's level_info), none for a
    // zone with no level
    [Fact]
    public void TheServerBoxShowsThePickedZonesLevelOrNone()
    {
        AccountTests.LogOut();
        Assert.True(MainInterface.Click("LoginUIMaster.WXLogin", () => PlayerHost.State() == "SelectServer", 20));
        Transform list = UI_LoginPanel_ServerList.instance.transform;
        var all = Object.FindObjectsOfType<UI_LoginPanel_ServerInfo>().Where(r => r.gameObject.activeInHierarchy).ToList();
        UILabel level = Field<UILabel>(all.First(r => r.transform.parent == list), "level");
        all.First(r => r.transform.parent != list && r.serverinfo.status == 0).SendMessage("OnClick");
        Assert.False(level.gameObject.activeInHierarchy);
        all.First(r => r.transform.parent != list && r.serverinfo.status != 0).SendMessage("OnClick");
        Assert.True(level.gameObject.activeInHierarchy);
        Assert.Equal("Lv " + Me.Level, level.text);
        Assert.True(MainInterface.Click("UI_LoginPanel_ServerList.Button_EnterGame", () => PlayerHost.Live("CMainWorld") != null, 60));
        PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 10);
    }

    // on a later run's login screen, before the data bundles load, the account server's refusal warns in words,
    // the connection stays, and once signed in the client's texts are there
    [Fact]
    public void ARefusalBeforeTheTablesLoadWarnsAndLaterTextsStay()
    {
        AccountTests.LogOut();
        GameData.textClientInfoList = new System.Collections.Generic.Dictionary<string, string>();   // as a later run starts
        typeof(TextClientInfo).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerHost.Call("LoginPanel.ShowLogin");
        Component form = PlayerHost.Live("UI_LoginPanel_Login");
        Field<UIInput>(form, "input_nickname").value = "nobody" + System.Guid.NewGuid().ToString("N").Substring(0, 6);
        Field<UIInput>(form, "input_key").value = "secret1";
        Assert.True(MainInterface.Click("UI_LoginPanel_Login.Button_Login", () => PlayerHost.Live("CWarning") != null, 10));
        Assert.Equal("用户不存在", PlayerHost.Live("CWarning").transform.Find("Label_sm").GetComponent<UILabel>().text);
        PlayerHost.Call("CWarning.FunctionEnter");
        AccountTests.SignInAgain();
        Assert.True(GameLogic.loginState);
        Assert.False(string.IsNullOrEmpty(TextClientInfo.GetIns.GetText("300094")));
    }
}
