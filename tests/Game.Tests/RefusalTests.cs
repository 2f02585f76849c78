using System.IO;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// The server's refusals reach the client as its error replies (403 with an ErrorInfoList id, 400), shown in the
// client's own words; the login's bag; from the main interface against the server stand-in
[Collection("game")]
public class RefusalTests : GameTest
{
    static AttributeData A { get { return AttributeData.GetIns; } }
    static Player Me { get { return Handlers.PlayerOf(A.id); } }
    static CWarning[] Warnings() { return Object.FindObjectsOfType<CWarning>(); }

    // the click is answered with the error row's text in a warning, and no purchase-success text; the warning confirmed
    static void Refused(string click, int errId)
    {
        string words = ErrorInfo.GetIns.GetErrorText(errId.ToString());
        Assert.False(string.IsNullOrEmpty(words));
        CWarning[] before = Warnings();
        CWarning_TimeTxt[] texts = Object.FindObjectsOfType<CWarning_TimeTxt>();
        CWarning w = null;
        PlayerHost.Call(click);
        Assert.True(PlayerHost.RunUntil(() => (w = Warnings().Except(before).FirstOrDefault()) != null && MessageManager.instance.requestDict.Count == 0, 10));
        Assert.Equal(words, w.transform.Find("Label_sm").GetComponent<UILabel>().text);
        Assert.DoesNotContain(Object.FindObjectsOfType<CWarning_TimeTxt>().Except(texts), t => t.sName == TextClientInfo.GetIns.GetText("100034"));
        Click(w, "FunctionEnter");
        PlayerHost.Call("CMainWorld.upMainAllBack");
    }

    static void Click(Component c, string handler)
    {
        c.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(c, null);
    }
    static void Sell(Component c, string handler)
    {
        Click(c, handler);
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("MallsSellPanel") != null, 5));
    }

    // a mystic gold pack past the day's buys (12013) and a resident good sold out meanwhile (12009) are refused
    [Fact]
    public void ShopBuysPastTheirLimitsAreRefused()
    {
        Assert.True(MainInterface.Click("CMainWorld.upShopMoney", () => PlayerHost.Live("BuyGoldPanel") != null));
        BuyGoldItem pack = Object.FindObjectsOfType<BuyGoldItem>().First(i => i.unid > 0);
        int id = A.magicNet[pack.unid].goods_id;
        Me.MagicBought.TryGetValue(id, out int used);
        Me.MagicBought[id] = A.magicNet[pack.unid].maxtimes;   // the day's buys used up on the server
        try
        {
            Sell(pack, "ButtonBuy");
            Refused("MallsSellPanel.ButtonBuy", 2101);
        }
        finally { Me.MagicBought[id] = used; }

        Assert.True(MainInterface.Click("CPermanentUI.upLocal ShopResidentPanel", () => PlayerHost.Live("ShopResidentPanel") != null));
        ShopResidentItem row = Object.FindObjectsOfType<ShopResidentItem>().First(r => r.unid > 0 && A.RandGetNetGoods(r.unid).lastCount > 0);
        var good = Me.Resident.Find(g => g.unid == row.unid);
        good.last_count = 0;                                   // sold out on the server (bought on another device)
        try
        {
            Sell(row, "ButtonChange");
            Refused("MallsSellPanel.ButtonBuy", 2102);
        }
        finally { good.last_count = 1; }
    }

    // the role's logout and WeChat sign-in again, back to the main city
    static void LogOut()
    {
        Assert.True(PlayerHost.RunUntil(() => CTool.bMainRess, 5)); // the main menu is up
        if (PlayerHost.Live("CMain_RoleIcon") == null)
            Assert.True(MainInterface.Click("CMainWorld.upRess", () => PlayerHost.Live("CMain_RoleIcon") != null));
        Assert.True(MainInterface.Click("CMain_RoleIcon.upKey_R", () => PlayerHost.Live("CWarning") != null));
        Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => PlayerHost.State() == "PlatformLgoin", 20));
    }
    static void EnterGame(string signIn)
    {
        if (signIn != null) PlayerHost.Call(signIn);
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.State() == "SelectServer", 20));
        Assert.True(MainInterface.Click("UI_LoginPanel_ServerList.Button_EnterGame", () => PlayerHost.Live("CMainWorld") != null || PlayerHost.Live("CRoleCreate") != null, 60));
        if (PlayerHost.Live("CRoleCreate") != null && !PlayerHost.RunUntil(() => false, 0.3f)) PlayerHost.Call("CRoleCreate.upNewGameRole");
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CMainWorld") != null && MessageManager.instance.requestDict.Count == 0, 60));
    }

    // chapter 2's first level (open on the server, as 1-3's win leaves it) is refused below its chapter level: the
    // formation's Go (11702) warns, and no battle scene loads
    [Fact]
    public void ChapterTwosFirstLevelIsRefusedBelowItsLevel()
    {
        Assert.True(Me.Level < A.getChapterLevel("100201"));
        foreach (int id in new[] { 100101, 100102, 100103, 100201 })   // chapter 1 cleared, 2-1 open
        {
            if (!Me.Stages.ContainsKey(id))
            {
                var st = ProtoBuf.Serializer.DeepClone(Me.Stages[100101]);
                st.copyid = id;
                st.grade = st.gift = 0;
                st.times = 10;
                Me.Stages[id] = st;
            }
            if (id != 100201 && Me.Stages[id].grade == 0) Me.Stages[id].grade = 1;
        }
        LogOut();
        EnterGame("LoginUIMaster.WXLogin");
        MainInterface.Home();
        Assert.True(MainInterface.Click("CPDataUp.upMapGo", () => PlayerHost.Live("CLevel_Btn_Item") != null && CPermanentUI.getPerInstance.iGameChapterID != 0));
        CLevel_Btn_Item level = Object.FindObjectsOfType<CLevel_Btn_Item>().First(b => b.m_sLevelId == "100201" && b.gameObject.activeInHierarchy);
        level.ClickIntoLevel();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CReward") != null, 5));
        CReward panel = (CReward)PlayerHost.Live("CReward");
        panel.upMenu_Map();
        typeof(CReward).GetMethod("upMoveActEnd", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, null); // the exit animation's event
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CFormation") != null, 5));
        Refused("CFormation.upMapGo", 2103);
        Assert.Equal("Maininterface", Application.loadedLevelName);
    }

    // the login screen's user-name form (Regist or Login) filled and sent, on to the main city
    static void Account(string form, string user)
    {
        PlayerHost.Call("LoginPanel.Show" + form);
        Component panel = PlayerHost.Live("UI_LoginPanel_" + form);
        foreach (string input in new[] { "input_nickname", "input_key", "input_key2" })
        {
            FieldInfo f = panel.GetType().GetField(input, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null) ((UIInput)f.GetValue(panel)).value = input == "input_nickname" ? user : "secret";
        }
        EnterGame("UI_LoginPanel_" + form + ".Button_" + form);
    }

    // a user-name role's login fills the bag (1001's items); a login of the same account elsewhere logs this one out
    // (400) with the client's own words, and its button goes back to the login screen
    [Fact]
    public void AUserNameRolesLoginFillsTheBagAndALoginElsewhereLogsItOut()
    {
        string user = "r" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
        LogOut();
        Account("Regist", user);
        Handlers.Give(Me, 3, 60001, 2);
        Player me = Me;
        LogOut();
        me.LoginHeldUntil = System.DateTime.MinValue;
        Account("Login", user);
        Assert.Same(me, Me);
        Assert.Equal(2, GameData.me.Bag[60001].Count);

        me.LoginHeldUntil = System.DateTime.MinValue;          // not too soon after the last login (that one waits: 500)
        object request = System.Activator.CreateInstance(typeof(Handlers).Assembly.GetType("proto_file.game.dragon.LoginRequest"));
        request.GetType().GetProperty("token").SetValue(request, GameLogic.token);
        var ms = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(ms, request);
        Handlers.Handle(new Session(), 1001, ms.ToArray());   // the same account's login on another device
        GameLogic.RefreshServerTime();
        string words = ErrorInfo.GetIns.GetErrorText("2107");
        Assert.False(string.IsNullOrEmpty(words));
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("UI_Warning_Base") != null && ((UI_Warning_Base)PlayerHost.Live("UI_Warning_Base")).label_Msg.text == words, 10));
        Assert.True(MainInterface.Click("UI_Warning_Base.OnEnterClick", () => PlayerHost.State() == "PlatformLgoin", 20));
        EnterGame("LoginUIMaster.WXLogin");
    }
}
