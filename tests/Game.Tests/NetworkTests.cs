using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// error replies (400-404) and server pushes (matchID 0)
[Collection("game")]
public class NetworkTests : GameTest
{
    static Player Me { get { return Handlers.PlayerOf(AttributeData.GetIns.id); } }

    // a second role on the server, to send the player stamina gifts
    static Player Pal()
    {
        var all = (Dictionary<string, Player>)typeof(Handlers).GetField("players", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        lock (all)
        {
            Player f;
            if (!all.TryGetValue("network-pal", out f)) all["network-pal"] = f = new Player { Gid = 90101, Nickname = "NetPal" };
            return f;
        }
    }

    // the pal's stamina gift to the player, through the server's own handler (the server has its own copy of the messages)
    static void Gift()
    {
        Me.AcceptStamina = true;
        Pal().StaminaSentTo.Remove(Me.Gid);
        object request = System.Activator.CreateInstance(typeof(Handlers).Assembly.GetType("proto_file.game.dragon.SendPhysicalRequest"));
        request.GetType().GetProperty("friend_uid").SetValue(request, Me.Gid);
        var ms = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(ms, request);
        Handlers.Handle(new Session { Player = Pal() }, 12322, ms.ToArray());
    }

    // nothing waits for a reply or to be sent (a request whose id is still queued is not sent again)
    static bool Settled()
    {
        var queue = (Queue<MessagePacket>)typeof(MessageManager).GetField("sendQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MessageManager.instance);
        return MessageManager.instance.requestDict.Count == 0 && queue.Count == 0;
    }

    static int Warnings() { return UnityEngine.Object.FindObjectsOfType<CWarning>().Length; }

    // new mail is pushed (20001 ChangeStateList, mail) at once to the idle client; it raises the mail prompt
    [Fact]
    public void ANewMailIsPushedAndRaisesTheMailPrompt()
    {
        Assert.True(PlayerHost.RunUntil(Settled, 10));
        CPermanentUI.getPerInstance.deletPromt(Prompt_ID.mail);
        Gift();
        Assert.True(PlayerHost.RunUntil(() => CPermanentUI.getPerInstance.CheckPromt(Prompt_ID.mail) && Settled(), 2));

        // after a screen opened from the menu (its 3D door) and closed by back, a new mail still shows on the menu's mail button
        GameObject menu = CPermanentUI.getPerInstance.getObj_Layer();
        CPrompt dot = menu.GetComponentInChildren<CPrompt>();
        CPermanentUI.getPerInstance.deletPromt(Prompt_ID.mail);
        Assert.True(PlayerHost.RunUntil(() => !dot.prompt.activeSelf && CPermanentUI.getPerInstance.main3DMod_List.Count > 0, 3));
        PlayerHost.Call("CPDataUp.OnEquipmentPress");
        UnityEngine.Object.FindObjectsOfType<CMenuGo>().First(m => m.name == "zc_tjp_men").SendMessage("OnClick");
        Assert.True(PlayerHost.RunUntil(() => !menu.activeSelf && CPermanentUI.getPerInstance.getObj_Layer() != menu && Settled(), 5));
        Assert.True(MainInterface.Click("CMainWorld.upMainBack", () => CPermanentUI.getPerInstance.getObj_Layer() == menu && menu.activeInHierarchy));
        Gift();
        Assert.True(PlayerHost.RunUntil(() => dot.prompt.activeSelf && Settled(), 3));
    }

    // a recovering stamina point counts down on the client (iSevTime); when it is due the client asks for the
    // times (12901) and the stamina (61) again and shows the point
    [Fact]
    public void StaminaComesBackAfterTheRecoverTime()
    {
        Assert.True(PlayerHost.RunUntil(Settled, 10));
        int had = Me.Coins[3], step = int.Parse(GameData.baseConfig["vitality_recover"]);
        try
        {
            Me.Coins[3] = 1;
            Me.EnergyFrom = GameServer.Handlers.Clock().ToUnixTimeSeconds() - step + 2; // the point is due in two seconds
            GameLogic.RefreshAllTime();
            Assert.True(PlayerHost.RunUntil(() => GameData.me.Coins[CoinType.Vitality].Count == 2, 60));
            Assert.True(PlayerHost.RunUntil(() => ((CMainWorld)PlayerHost.Live("CMainWorld")).laber_Physical.text.StartsWith("[ffffff]2/"), 5), ((CMainWorld)PlayerHost.Live("CMainWorld")).laber_Physical.text);
        }
        finally
        {
            Me.Coins[3] = had;
            GameLogic.GetAllMoney();
            PlayerHost.RunUntil(Settled, 10);
        }
    }

    // 404 (empty mailbox, id 2531) clears the client's mail without a word; 403 shows the server's text. Both settle the request.
    [Fact]
    public void AnEmptyMailboxGives404AndTakingAMailThatIsGoneGives403()
    {
        Assert.True(PlayerHost.RunUntil(Settled, 10));
        Gift();
        GameLogic.Mail_Init();
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.friMailIdList.Count > 0 && Settled(), 10));
        string uuid = AttributeData.GetIns.friMailIdList[0];
        Me.SysMails.Clear(); // the mail expires on the server
        Me.FriendMails.Clear();

        int warnings = Warnings();
        GameLogic.Mail_Init();
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.friMailIdList.Count == 0 && Settled(), 10));
        Assert.Equal(warnings, Warnings());

        GameLogic.Mail_Receive_System(3, uuid);
        Assert.True(PlayerHost.RunUntil(() => Warnings() == warnings + 1 && Settled(), 10));
        PlayerHost.Call("CWarning.FunctionEnter");
    }

    static Dictionary<string, Player> Roles { get { return (Dictionary<string, Player>)typeof(Handlers).GetField("players", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); } }

    // the role's account logs in on another device (a 1001 of its openId on a session of its own)
    static void LoginElsewhere()
    {
        string openId = Roles.First(r => r.Value == Me).Key;
        object request = System.Activator.CreateInstance(typeof(Handlers).Assembly.GetType("proto_file.game.dragon.LoginRequest"));
        request.GetType().GetProperty("openId").SetValue(request, openId);
        var ms = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(ms, request);
        Handlers.Handle(new Session(), 1001, ms.ToArray());
    }

    static void SignIn(System.Action beforeEnter)
    {
        Assert.True(MainInterface.Click("LoginUIMaster.WXLogin", () => PlayerHost.State() == "SelectServer", 20));
        beforeEnter();
        PlayerHost.Call("UI_LoginPanel_ServerList.Button_EnterGame");
    }

    // a login elsewhere logs this session out (400: a message box, whose button logs out to the login screen);
    // there another account signs in by the user-name form (its 1003 on the connection still open), then the role again
    [Fact]
    public void ALoginElsewhereLogsOut()
    {
        Assert.True(PlayerHost.RunUntil(Settled, 10));
        Player me = Me;
        me.LoginHeldUntil = System.DateTime.MinValue; // not a login too soon after the last one (that one is held: 500)
        LoginElsewhere();
        GameLogic.RefreshServerTime();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("UI_Warning_Base") != null && Settled(), 10)); // the box is live (blank) from the start: wait for the 400 itself
        Assert.True(MainInterface.Click("UI_Warning_Base.OnEnterClick", () => PlayerHost.State() == "PlatformLgoin", 20));
        AccountTests.Account(true, "n" + System.Guid.NewGuid().ToString("N").Substring(0, 8), "secret3");
        AccountTests.EnterGame();
        Assert.NotSame(me, Me);
        Assert.Equal(Me.Coins[1], GameData.me.Coins[CoinType.Gold].Count);
        AccountTests.LogOut();
        me.LoginHeldUntil = System.DateTime.MinValue;
        SignIn(() => { });
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CMainWorld") != null && Settled(), 60));
        Assert.Same(me, Me);
    }

    // the server lost the role's data: 401 warns and drops the pending requests; its button goes back to login.
    // A login right after another one of the role is held: 500 shows the wait window, and the login retries by itself.
    [Fact]
    public void LostRoleDataGoesBackToLoginAndALoginTooSoonWaits()
    {
        Assert.True(PlayerHost.RunUntil(Settled, 10));
        for (int i = 0; i < 10 && PlayerHost.Live("CWarning") != null; i++) MainInterface.Click("CWarning.FunctionEnter", () => false, 0.1f);
        Player me = Me;
        string openId = Roles.First(r => r.Value == me).Key;
        lock (Roles) Roles.Remove(openId);
        GameLogic.RefreshServerTime();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CWarning") != null && Settled(), 10));
        lock (Roles) Roles[openId] = me; // the data is back for the next login

        Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => PlayerHost.State() == "PlatformLgoin", 20));
        SignIn(LoginElsewhere);
        Assert.True(PlayerHost.RunUntil(() => LoginUIMaster.instance.waitPanel.gameObject.activeSelf, 10));
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CMainWorld") != null && Settled(), 60));
        Assert.Same(me, Me);
    }
}
