using System.Reflection;
using UnityEngine;
using Xunit;

// boot and data, accounts, logout and relogin, settings, the main city,
// the server clock and stamina, from the main interface against the server stand-in
[Collection("game")]
public class AccountTests : GameTest
{
    internal static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    static CPermanentUI UI { get { return CPermanentUI.getPerInstance; } }

    // the role panel of the main city (CMainWorld.upRess), on top
    static void OpenRolePanel()
    {
        Assert.True(PlayerHost.RunUntil(() => CTool.bMainRess, 5)); // the main menu is up
        if (PlayerHost.Live("CMain_RoleIcon") == null)
            Assert.True(MainInterface.Click("CMainWorld.upRess", () => PlayerHost.Live("CMain_RoleIcon") != null));
    }

    // each open warning confirmed, as its button would
    static void CloseWarnings()
    {
        for (int i = 0; i < 10 && PlayerHost.Live("CWarning") != null; i++)
        {
            PlayerHost.Call("CWarning.FunctionEnter");
            PlayerHost.RunUntil(() => false, 0.1f);
        }
        Assert.Null(PlayerHost.Live("CWarning"));
    }

    // back (CMainWorld.upMainBack) until the given layer is on top again
    static void CloseLayersDownTo(GameObject top)
    {
        for (int i = 0; i < 10 && UI.getObj_Layer() != null && UI.getObj_Layer() != top; i++) PlayerHost.Call("CMainWorld.upMainBack");
        PlayerHost.RunUntil(() => false, 0.2f);
        Assert.Same(top, UI.getObj_Layer());
    }

    // the role panel's logout, confirmed in its warning: back at the login screen's platform sign-in
    internal static void LogOut()
    {
        OpenRolePanel();
        Assert.True(MainInterface.Click("CMain_RoleIcon.upKey_R", () => PlayerHost.Live("CWarning") != null));
        Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => PlayerHost.State() == "PlatformLgoin", 20));
        Assert.Equal("Login", Application.loadedLevelName);
    }

    // WeChat sign-in, the offered server, and the game server's login back to the main city
    internal static void SignInAgain()
    {
        Assert.True(MainInterface.Click("LoginUIMaster.WXLogin", () => PlayerHost.State() == "SelectServer", 20));
        Assert.True(MainInterface.Click("UI_LoginPanel_ServerList.Button_EnterGame", () => PlayerHost.Live("CMainWorld") != null, 60));
        PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 10);
    }

    // the role panel's policy links open the platform browser
    [Fact]
    public void PolicyLinksOpenTheBrowser()
    {
        GameObject top = UI.getObj_Layer();
        OpenRolePanel();
        int calls = NativeDevice.Calls.Count;
        PlayerHost.Call("CMain_RoleIcon.privacyPolicyBtnOnClick");
        Assert.Contains(NativeDevice.Calls.GetRange(calls, NativeDevice.Calls.Count - calls), c => c.Contains("showwebview") && c.Contains("privacypolicy.shtml"));
        CloseLayersDownTo(top);
    }

    // settings from the role panel: music off/on and the quality switch, both saved
    [Fact]
    public void SettingsToggleMusicAndQualityAndSaveThem()
    {
        GameObject top = UI.getObj_Layer();
        OpenRolePanel();
        Assert.True(MainInterface.Click("CMain_RoleIcon.upKey_L", () => PlayerHost.Live("CMain_Stup") != null));
        PlayerHost.RunUntil(() => false, 0.1f); // its Start reads the saved settings
        bool music = BGMPlayer.instance.canBGMPlay;
        string saved = PlayerPrefs.GetString("usestup");
        PlayerHost.Call("CMain_Stup.upKey_0");
        Assert.NotEqual(music, BGMPlayer.instance.canBGMPlay);
        Assert.NotEqual(saved[0], PlayerPrefs.GetString("usestup")[0]);
        bool high = GameData.isHighQuality;
        PlayerHost.Call("CMain_Stup.upKey_6");
        Assert.NotEqual(high, GameData.isHighQuality);
        Assert.Equal(GameData.isHighQuality ? "1" : "0", PlayerPrefs.GetString("useSetPP"));
        PlayerHost.Call("CMain_Stup.upKey_0");
        PlayerHost.Call("CMain_Stup.upKey_6");
        Assert.Equal(saved, PlayerPrefs.GetString("usestup"));
        CloseLayersDownTo(top);
    }

    // logout from the role panel goes back to login; signing in again relogs the same role (action 1)
    [Fact]
    public void LogoutReturnsToLoginAndTheRoleSignsBackIn()
    {
        long id = AttributeData.GetIns.id;
        string name = AttributeData.GetIns.playerName;
        LogOut();
        Assert.Null(PlayerHost.Live("CMainWorld"));
        SignInAgain();
        Assert.Equal("Maininterface", Application.loadedLevelName);
        Assert.Equal(id, AttributeData.GetIns.id);
        Assert.Equal(name, AttributeData.GetIns.playerName);
        Assert.True(GameLogic.loginState);
    }

    // the sign-in shows the status list's notice in the platform's web view and goes on to the server list,
    // a row a zone on its first show; a zone under maintenance refuses: a warning, back at the list; the list's
    // logout button goes back to the sign-in, and the offered zone then enters
    [Fact]
    public void ServerListShowsItsZonesAndAClosedOneWarnsBackToTheList()
    {
        LogOut();
        int calls = NativeDevice.Calls.Count;
        Assert.True(MainInterface.Click("LoginUIMaster.WXLogin", () => PlayerHost.State() == "SelectServer", 20));
        Assert.False(string.IsNullOrEmpty(GameData.server_notice_url));
        Assert.Contains("currentActivity.showwebview(" + GameData.server_notice_url + ")", NativeDevice.Calls.GetRange(calls, NativeDevice.Calls.Count - calls));
        var rows = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(Object.FindObjectsOfType<UI_LoginPanel_ServerInfo>(),
            r => r.gameObject.activeInHierarchy && r.transform.parent != UI_LoginPanel_ServerList.instance.transform));
        Assert.Equal(GameData.barInfoList.Count, rows.Count);
        rows.Find(r => r.serverinfo.status == 0).SendMessage("OnClick");
        Assert.True(MainInterface.Click("UI_LoginPanel_ServerList.Button_EnterGame", () => PlayerHost.Live("UI_Warning_Base") != null, 20));
        Assert.Equal("SelectServer", PlayerHost.State());
        PlayerHost.Call("UI_Warning_Base.OnEnterClick");
        Assert.True(MainInterface.Click("LogoutButton.Logout", () => PlayerHost.State() == "PlatformLgoin", 20));
        SignInAgain();
        Assert.NotEqual(0, GameData.selectedZone.status);
    }

    // the login screen's user-name form: register (type 1) or log in (type 2)
    internal static void Account(bool register, string user, string password)
    {
        PlayerHost.Call(register ? "LoginPanel.ShowRegist" : "LoginPanel.ShowLogin");
        Component form = PlayerHost.Live(register ? "UI_LoginPanel_Regist" : "UI_LoginPanel_Login");
        Field<UIInput>(form, "input_nickname").value = user;
        Field<UIInput>(form, "input_key").value = password;
        if (register) Field<UIInput>(form, "input_key2").value = password;
        PlayerHost.Call(register ? "UI_LoginPanel_Regist.Button_Regist" : "UI_LoginPanel_Login.Button_Login");
    }

    // an account's login goes on to the server list; the offered server, then naming a new role: the main city
    internal static void EnterGame()
    {
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.State() == "SelectServer", 20));
        Assert.True(MainInterface.Click("UI_LoginPanel_ServerList.Button_EnterGame", () => PlayerHost.Live("CMainWorld") != null || PlayerHost.Live("CRoleCreate") != null, 60));
        if (PlayerHost.Live("CRoleCreate") != null && !PlayerHost.RunUntil(() => false, 0.3f)) PlayerHost.Call("CRoleCreate.upNewGameRole"); // its Start names it
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CMainWorld") != null && MessageManager.instance.requestDict.Count == 0, 60));
        MainInterface.Home();
    }

    // two user-name accounts each register and reach a role of their own, with its own values after the
    // switch; a taken name, a wrong password and an unknown name get the server's refusals; a right one logs back in
    [Fact]
    public void UsernameAccountsRegisterAndEachReachTheirOwnRole()
    {
        string a = "a" + System.Guid.NewGuid().ToString("N").Substring(0, 8), b = "b" + a.Substring(1);
        LogOut();
        Account(true, a, "secret1");
        EnterGame();
        Assert.Equal(a, PlayerPrefs.GetString("usernickname"));
        long idA = AttributeData.GetIns.id;
        string nameA = AttributeData.GetIns.playerName;
        GameServer.Handlers.PlayerOf(idA).Coins[1] = 12345;

        LogOut();
        Account(true, b, "secret2");
        EnterGame();
        Assert.NotEqual(idA, AttributeData.GetIns.id);
        Assert.False(string.IsNullOrEmpty(AttributeData.GetIns.playerName));
        Assert.Equal(GameServer.Handlers.PlayerOf(AttributeData.GetIns.id).Coins[1], GameData.me.Coins[CoinType.Gold].Count);

        LogOut();
        int warnings = Object.FindObjectsOfType<CWarning>().Length;
        Account(true, a, "secret1");
        Assert.True(PlayerHost.RunUntil(() => Object.FindObjectsOfType<CWarning>().Length == warnings + 1, 10));
        Account(false, a, "secret2");
        Assert.True(PlayerHost.RunUntil(() => Object.FindObjectsOfType<CWarning>().Length == warnings + 2, 10));
        Account(false, a + "x", "secret1");
        Assert.True(PlayerHost.RunUntil(() => Object.FindObjectsOfType<CWarning>().Length == warnings + 3, 10));
        CloseWarnings();
        Account(false, a, "secret1");
        EnterGame();
        Assert.Equal(idA, AttributeData.GetIns.id);
        Assert.Equal(nameA, AttributeData.GetIns.playerName);
        Assert.Equal(12345, GameData.me.Coins[CoinType.Gold].Count);

        LogOut();
        SignInAgain();
    }

    // the time sync (as the login sends it) sets the server clock, and with stamina below the cap the recovery countdown
    [Fact]
    public void TimeSyncSetsTheClockAndTheStaminaCountdown()
    {
        int step = int.Parse(BaseConfig.GetIns.vitality_recover);
        GameServer.Player me = GameServer.Handlers.PlayerOf(AttributeData.GetIns.id);
        me.Coins[3] = AttributeData.GetIns.useRoleData.iUse_PhysicalMax - 1;   // below the cap: a recovery runs
        me.EnergyFrom = 0;
        AttributeData.GetIns.iSevTime = 0;
        GameLogic.RefreshAllTime();   // the sync the login sends (12901, every timer)
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.iSevTime >= 1 && AttributeData.GetIns.iSevTime <= step, 10));
        System.TimeSpan off = GameLogic.GetServerTime() - GameServer.Handlers.Clock().UtcDateTime.AddHours(8);
        Assert.True(System.Math.Abs(off.TotalSeconds) < 5);
    }

    // a first run (no first_login, no device id) ends the logo on the newbie battle's entry, not on Login
    [Fact]
    public void FirstRunLogoOffersTheNewbieBattleInsteadOfLogin()
    {
        Assert.Equal("0", GameData.deviceID);
        var go = new GameObject("LogoSceneJumper");
        go.SetActive(false);
        var newbie = new GameObject("newbieSprite");
        LogoSceneJumper logo = go.AddComponent<LogoSceneJumper>();
        typeof(LogoSceneJumper).GetField("newbieSprite", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(logo, newbie);
        PlayerPrefs.DeleteKey("first_login");
        try
        {
            go.SetActive(true);
            Assert.True(PlayerHost.RunUntil(() => !newbie.activeSelf, 1)); // Start hides it while the logo plays
            logo.SendMessage("LogoAnmFinished");
            PlayerHost.RunUntil(() => false, 0.2f);
            Assert.True(newbie.activeSelf);
            Assert.Equal("Maininterface", Application.loadedLevelName);
            Assert.Equal(0, PlayerPrefs.GetInt("first_login", 0));
        }
        finally
        {
            PlayerPrefs.SetInt("first_login", 1);
            Object.Destroy(go);
            Object.Destroy(newbie);
        }
    }

    // the status list's datadir and dataversion make the bundle address; the data bundles load from it
    [Fact]
    public void DataBundlesLoadFromTheStatusListsDataDir()
    {
        Assert.Equal(GameData.AssetbundleUrl, PlayerPrefs.GetString("UrlPrefix"));
        Assert.EndsWith("/" + PlayerPrefs.GetString("DataVersionInCatche") + "/android/", GameData.AssetbundleUrl);
        ((System.Collections.IDictionary)typeof(DBReader).GetField("csvDB", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Remove("BaseConfig.csv");
        var down = new GameObject("DownDB").AddComponent<DownDBSceneManager>();
        down.DownloadBegin();
        Assert.True(PlayerHost.RunUntil(() => down.isFinsish, 20));
        Assert.Equal("vitality_recover," + GameData.baseConfig["vitality_recover"], DBReader.ReadAllCols("BaseConfig.csv")["vitality_recover"]);
        Object.Destroy(down.gameObject);
    }

    // failed logins (1001 unanswered while logged out) count; the 3rd to 5th lock login 10 s, the 6th on 60 s
    [Fact]
    public void FailedLoginsLockLoginLongerAndLonger()
    {
        bool state = GameLogic.loginState;
        GameLogic.loginState = false;
        PlayerPrefs.SetInt("LoginTimes", 0);
        try
        {
            MessagePacket login = MessageManager.instance.packProtocol(1001, new byte[0], null);
            Assert.False(GameLogic.CheckLoginRequest(MessageManager.instance.packProtocol(11101, new byte[0], null)));
            Assert.False(GameLogic.CheckLoginRequest(login));
            Assert.False(GameLogic.CheckLoginRequest(login));
            Assert.False(PlayerPrefs.HasKey("LoginForbidTime"));
            Assert.True(GameLogic.CheckLoginRequest(login));
            Assert.Equal(10, PlayerPrefs.GetInt("LoginForbidTime"));
            Assert.True(GameLogic.CheckLoginRequest(login));
            Assert.True(GameLogic.CheckLoginRequest(login));
            Assert.Equal(10, PlayerPrefs.GetInt("LoginForbidTime"));
            Assert.True(GameLogic.CheckLoginRequest(login));
            Assert.Equal(60, PlayerPrefs.GetInt("LoginForbidTime"));
            Assert.Equal(6, PlayerPrefs.GetInt("LoginTimes"));
        }
        finally
        {
            GameLogic.loginState = state;
            PlayerPrefs.SetInt("LoginTimes", 0);
            PlayerPrefs.DeleteKey("LoginForbidTime");
        }
    }
}
