using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// friends, rankings, mail, tasks, achievements, sign-in, corps, dragon missions, share, spokesperson guide
[Collection("game")]
public class SocialTests : GameTest, IDisposable
{
    // each test ends back on the main menu (its back-to-city button closes the layers opened over it)
    public void Dispose()
    {
        PlayerHost.Call("CMainWorld.upMainAllBack");
        PlayerHost.RunUntil(() => false, 0.3f);
    }

    static Player Me { get { return Handlers.PlayerOf(AttributeData.GetIns.id); } }

    // a second role on the server (the friend list and the rankings hold every named role)
    internal static Player Friend()
    {
        var all = (Dictionary<string, Player>)typeof(Handlers).GetField("players", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        lock (all)
        {
            Player f;
            if (!all.TryGetValue("social-friend", out f))
            {
                all["social-friend"] = f = new Player { Gid = 90001, Nickname = "Pal", Level = 5 };
                typeof(Player).GetField("Dragons").SetValue(f, typeof(Handlers).GetMethod("StarterDragons", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            }
            return f;
        }
    }

    // a request of that role, through the server's own handler (the server has its own copy of the messages)
    internal static void Serve(Player p, int id, string message, params object[] fields)
    {
        object request = Activator.CreateInstance(typeof(Handlers).Assembly.GetType("proto_file.game.dragon." + message));
        for (int i = 0; i < fields.Length; i += 2) request.GetType().GetProperty((string)fields[i]).SetValue(request, fields[i + 1]);
        var ms = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(ms, request);
        Handlers.Handle(new Session { Player = p }, id, ms.ToArray());
    }

    // a menu button (CMenuGo) opening the layer by name, clicked
    static bool Open(string layer, Func<bool> done)
    {
        var button = new GameObject("Button_" + layer).AddComponent<CMenuGo>();
        button.sUILayerGo_Name = layer;
        typeof(CMenuGo).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, null);
        UnityEngine.Object.Destroy(button.gameObject);
        return PlayerHost.RunUntil(done, 10);
    }

    static int Coin(CoinType c) { return GameData.me.Coins[c].Count; }

    static int Warnings() { return UnityEngine.Object.FindObjectsOfType<CWarning>().Length; }

    // a friend's stamina gift arrives as friend mail (12201); taking all friend mail (12202) pays it and empties the list
    [Fact]
    public void MailTakesAllFriendMailAndPaysTheStamina()
    {
        Me.AcceptStamina = true;
        Friend().StaminaSentTo.Clear();
        Serve(Friend(), 12322, "SendPhysicalRequest", "friend_uid", Me.Gid);
        Assert.True(Open("MailPanel", () => PlayerHost.Live("MailPanel") != null) && Settle());
        Assert.NotEmpty(AttributeData.GetIns.friMailIdList);
        int had = Coin(CoinType.Vitality), gifts = AttributeData.GetIns.friendMailDic.Values.Sum(m => m.coinList.Sum(c => c.count));
        PlayerHost.Call("MailPanel.ToggleClick1"); // the friend tab
        Assert.True(MainInterface.Click("MailPanel.ButtonAllReceive", () => AttributeData.GetIns.friMailIdList.Count == 0 && Coin(CoinType.Vitality) > had));
        Assert.Equal(had + gifts, Coin(CoinType.Vitality));
        // nothing left: the code's own warning, no request
        int warnings = Warnings();
        PlayerHost.Call("MailPanel.ButtonAllReceive");
        Assert.Equal(warnings + 1, Warnings());
        Assert.Empty(MessageManager.instance.requestDict);
    }

    // a mail opened from the list (its row) shows its title and items; its take (12202 kind 3, its uuid) pays them
    [Fact]
    public void AMailOpenedFromTheListShowsItsItemsAndItsTakePaysThem()
    {
        Me.AcceptStamina = true;
        Friend().StaminaSentTo.Clear();
        Serve(Friend(), 12322, "SendPhysicalRequest", "friend_uid", Me.Gid);
        Assert.True(Open("MailPanel", () => PlayerHost.Live("MailPanel") != null) && Settle());
        MailListItem row = UnityEngine.Object.FindObjectsOfType<MailListItem>().First(r => !string.IsNullOrEmpty(r.mailId));
        MailDataClass mail = AttributeData.GetIns.friendMailDic[row.mailId];
        Click(row, "ButtonReadReceive");
        var info = (MailItemInfo)PlayerHost.Live("MailItemInfo");
        Assert.Equal(row.mailId, info.mailId);
        string title = ((UILabel)typeof(MailItemInfo).GetField("title", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(info)).text;
        Assert.False(string.IsNullOrEmpty(title));
        Assert.Equal(mail.title, title);
        Assert.True(info.items[0].gameObject.activeSelf && info.receiveBtn.activeSelf);
        int had = Coin(CoinType.Vitality), left = Me.FriendMails.Count;
        Assert.True(MainInterface.Click("MailItemInfo.ButtonReceive", () => Coin(CoinType.Vitality) == had + mail.coinList[0].count && Settle()));
        Assert.Equal(left - 1, Me.FriendMails.Count);
    }

    // a tab toggle of a screen, wired to its handler as the prefab does, clicked on
    static void Tab(Component screen, string toggle, string handler)
    {
        var t = (UIToggle)screen.GetType().GetField(toggle, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(screen);
        t.onChange.Clear();
        t.onChange.Add(new EventDelegate((EventDelegate.Callback)Delegate.CreateDelegate(typeof(EventDelegate.Callback), screen, handler)));
        t.Set(false);
        t.Set(true);
    }

    // no request queued or awaiting its reply
    static bool Quiet()
    {
        var queue = (System.Collections.ICollection)typeof(MessageManager).GetField("sendQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MessageManager.instance);
        return MessageManager.instance.requestDict.Count == 0 && queue.Count == 0;
    }

    // frames until the requests sent have been answered
    static bool Settle() { PlayerHost.RunUntil(() => false, 0.3f); return PlayerHost.RunUntil(Quiet, 5); }

    // the sign-in panel asks the month's state (11101); signing (11102) marks today and pays the day's award;
    // a second click sends nothing
    [Fact]
    public void SignInMarksTodayAndPaysTheDaysAward()
    {
        Assert.True(Settle());
        Me.SignedOn = null; // a new day on the server
        Assert.True(Open("SignPanel", () => Quiet() && !AttributeData.GetIns.todayhadSigned));
        int days = AttributeData.GetIns.signRewardCount, gold = Coin(CoinType.Gold);
        int award = GameData.me.signRewardDataList[days].rewards[0].count;
        Assert.True(MainInterface.Click("UI_SignPanel.SignButton", () => AttributeData.GetIns.todayhadSigned && Quiet()));
        Assert.Equal(days + 1, AttributeData.GetIns.signRewardCount);
        Assert.Equal(gold + award, Coin(CoinType.Gold));
        PlayerHost.Call("UI_SignPanel.SignButton");
        Assert.True(Quiet());
        Assert.Equal(days + 1, Me.SignDays);
    }

    // the main menu's login-reward entry (SignState) opens its template (a list) on the server's activities
    // (12501 at login); a reached day's reward (12502) is paid and marked taken; a day not reached pays nothing
    [Fact]
    public void ALoginRewardIsTakenFromTheActivityEntry()
    {
        Assert.True(Settle());
        Assert.True(MainInterface.Click("SignState.OnClick", () => PlayerHost.Live("UI_Activity_TempletList") != null));
        var rows = UnityEngine.Object.FindObjectsOfType<UI_Activity_TempletList_Node>().Where(x => x.gameObject.activeInHierarchy).ToList();
        UI_Activity_TempletList_Node reached = rows.First(x => x._data.getState() == 1), later = rows.First(x => x._data.getState() == 0);
        Assert.False(string.IsNullOrEmpty(reached.labtitle.text));
        int gold = Coin(CoinType.Gold), award = reached._data.rewards[0].iNumCount;
        later.OnBtnAward();
        Assert.True(Settle());
        Assert.Equal(0, later._data.getState());
        Assert.Equal(gold, Coin(CoinType.Gold));
        reached.OnBtnAward();
        Assert.True(PlayerHost.RunUntil(() => reached._data.getState() == 2 && Coin(CoinType.Gold) == gold + award, 20));
    }

    // three battles won make the daily battle task done (the 12103 push re-lists tasks); the daily tab shows it,
    // taking it (12102) pays its award and removes it; a task not done yet pays nothing
    [Fact]
    public void ADoneDailyTaskPaysItsAwardOnce()
    {
        Assert.True(Settle());
        Me.BattlesWon = 0;
        Me.TasksTaken.Remove(4001);                     // not taken yet today
        GameLogic.Task_Init();
        Assert.True(Settle());
        Assert.True(Open("Panel_TaskNew", () => PlayerHost.Live("UI_Task_TaskPanelNew") != null));
        var panel = PlayerHost.Live("UI_Task_TaskPanelNew");
        Tab(panel, "dailyTogg", "OnDailyToggChange");
        Assert.False(AttributeData.GetIns.taskDailyDic[4001].BeDone);
        int gold = Coin(CoinType.Gold);
        GameLogic.Task_GetAward(4001); // the server refuses a task not done
        Assert.True(Settle());
        Assert.Equal(gold, Coin(CoinType.Gold));
        Assert.True(AttributeData.GetIns.taskDailyDic.ContainsKey(4001));

        Me.BattlesWon = 3;
        GameLogic.Task_Init();
        Assert.True(PlayerHost.RunUntil(() => Quiet() && AttributeData.GetIns.taskDailyDic.ContainsKey(4001) && AttributeData.GetIns.taskDailyDic[4001].BeDone, 5));
        Tab(panel, "dailyTogg", "OnDailyToggChange");
        var row = UnityEngine.Object.FindObjectsOfType<UI_Task_TaskItemNew>().First(r => r.gameObject.name == "4001");
        int award = AttributeData.GetIns.taskDailyDic[4001].AwardList[0].count;
        typeof(UI_Task_TaskItemNew).GetMethod("GetAwardWithTask").Invoke(row, null);
        Assert.True(PlayerHost.RunUntil(() => Quiet() && !AttributeData.GetIns.taskDailyDic.ContainsKey(4001), 5));
        Assert.Equal(gold + award, Coin(CoinType.Gold));
    }

    // taking a chain's task (1001, 1-1 won) shows the next one (1002, whose front task it is, listed since login)
    // once the award's window closes, done as 1-2 is won
    [Fact]
    public void TakingAChainsTaskShowsTheNext()
    {
        Assert.True(Settle());
        Handlers.StageList(Me);
        var open = typeof(Handlers).GetMethod("OpenStage", BindingFlags.NonPublic | BindingFlags.Static);
        var row = typeof(Handlers).GetMethod("StageRow", BindingFlags.NonPublic | BindingFlags.Static);
        foreach (int stage in new[] { 100101, 100102 })            // 1-1 and 1-2 won on the server
            lock (GrowthTests.ServerLock)
            {
                if (!Me.Stages.ContainsKey(stage)) open.Invoke(null, new[] { Me, row.Invoke(null, new object[] { stage }) });
                Me.Stages[stage].grade |= 1;
            }
        lock (GrowthTests.ServerLock) { Me.TasksTaken.Remove(1001); Me.TasksTaken.Remove(1002); }
        GameLogic.Task_Init();
        Assert.True(Settle());
        Assert.True(Open("Panel_TaskNew", () => PlayerHost.Live("UI_Task_TaskPanelNew") != null));
        Tab(PlayerHost.Live("UI_Task_TaskPanelNew"), "mainTogg", "OnMainToggChange");
        var task = typeof(UI_Task_TaskItemNew).GetField("taskdata", BindingFlags.NonPublic | BindingFlags.Instance);
        Func<int, UI_Task_TaskItemNew> shown = id => UnityEngine.Object.FindObjectsOfType<UI_Task_TaskItemNew>()
            .FirstOrDefault(r => r.transform.parent.name == "target" && ((TaskDataClassBase)task.GetValue(r)).Id == id);
        Assert.Null(shown(1002));
        int gold = Coin(CoinType.Gold);
        typeof(UI_Task_TaskItemNew).GetMethod("GetAwardWithTask").Invoke(shown(1001), null);
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("Panel_SystemReward_Script") != null && Quiet(), 5));
        Assert.True(MainInterface.Click("Panel_SystemReward_Script.OnGetAwardFinish", () => shown(1002) != null && shown(1001) == null));
        Assert.True(AttributeData.GetIns.taskMainDic[1002].BeDone);
        Assert.Equal(gold + 200, Coin(CoinType.Gold));
    }

    // a battle won makes the first achievement done (the 21000 push); its award (21001) is paid once and it
    // counts as taken
    [Fact]
    public void ADoneAchievementPaysItsAwardOnce()
    {
        Assert.True(Settle());
        Me.BattlesWon = Math.Max(Me.BattlesWon, 1);
        Me.AchievementsTaken.Remove(1);                 // not taken yet
        GameLogic.InitAchievementList();
        Assert.True(PlayerHost.RunUntil(() => Quiet() && AttributeData.GetIns.achievementDic[1].BeDone && !AttributeData.GetIns.achievementDic[1].BeTaken, 5));
        if (CWarning_Socket.getins == null) CPermanentUI.getPerInstance.newWaringLayerObj("Panel_Socket"); // the UI root's network overlay
        Assert.True(Open("Panel_Achieve", () => UnityEngine.Object.FindObjectsOfType<UI_Achieve_Main>().Any(m => m.achieve_id == 1)));
        int gold = Coin(CoinType.Gold);
        var main = UnityEngine.Object.FindObjectsOfType<UI_Achieve_Main>().First(m => m.achieve_id == 1);
        main.GetAward();
        Assert.True(PlayerHost.RunUntil(() => Quiet() && AttributeData.GetIns.achievementDic[1].BeTaken, 5));
        Assert.Equal(gold + 100, Coin(CoinType.Gold));
        main.GetAward(); // taken: the server pays nothing more
        Assert.True(Settle());
        Assert.Equal(gold + 100, Coin(CoinType.Gold));
    }

    // a tab's handler: the host runs it as its toggle's onChange does, with that toggle just checked
    static void Toggled(string line)
    {
        PlayerHost.Call(line);
    }

    static void Click(Component c, string method)
    {
        c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(c, null);
    }

    // the power board (12301) ranks every role, the higher level first; the own row shows the own rank, and a row
    // opens that role's details (12323)
    [Fact]
    public void RankingListsTheRolesAndARowOpensItsDetails()
    {
        Player pal = Friend();
        pal.Level = Me.Level + 5;
        Assert.True(Settle());
        Assert.True(Open("Panel_AllPhb", () => PlayerHost.Live("CRankingAllDataLayer") != null));
        Toggled("CRankingAllDataLayer.AtkScoreClick");
        Assert.True(Settle());
        var board = CPermanentUI.getPerInstance.rankingAllData_List;
        Assert.True(board.FindIndex(r => r.uid == pal.Gid) < board.FindIndex(r => r.uid == Me.Gid));
        var layer = (CRankingAllDataLayer)PlayerHost.Live("CRankingAllDataLayer");
        Assert.Equal(CPermanentUI.getPerInstance.ranking_Use.rank.ToString(), layer.laber_List[2].text);
        Assert.Equal(board.FindIndex(r => r.uid == Me.Gid) + 1, CPermanentUI.getPerInstance.ranking_Use.rank);
        var row = UnityEngine.Object.FindObjectsOfType<CRankingAll_Ite>().First(r => r.lID == pal.Gid);
        Click(row, "OnClick");
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CFriends_Layer") != null, 5));
        Assert.Equal(pal.Gid, CPermanentUI.getPerInstance.fr_DataTemp.uid);
        Assert.Equal(pal.Nickname, ((CFriends_Layer)PlayerHost.Live("CFriends_Layer")).m_UserName.text);
    }

    // a friend's details (12323) open on its role tab with the role's equipment and its attributes from them
    [Fact]
    public void AFriendsRoleTabShowsItsEquipmentAndAttributes()
    {
        Player pal = Friend();
        Assert.True(Settle());
        GameLogic.GetFriendInfo(); // the list as the game refreshes it after the first dragon
        Assert.True(Settle());
        Assert.True(Open("Panel_Friends", () => UnityEngine.Object.FindObjectsOfType<CFriends_Ite>().Any(r => r.friends_Ite.uid == pal.Gid)));
        Click(UnityEngine.Object.FindObjectsOfType<CFriends_Ite>().First(r => r.friends_Ite.uid == pal.Gid), "OnClick");
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CFriends_Layer") != null, 5));
        Toggled("CFriends_Layer.upMenu_3");
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CFriends_Role") != null, 5));
        PlayerHost.RunUntil(() => false, 0.2f);
        var role = (CFriends_Role)PlayerHost.Live("CFriends_Role");
        string equipment = GameData.roleProffessionDataList[pal.Job.ToString()].Split(',')[GameData.roleProffessionDataTitle.IndexOf("equipment")];
        Assert.Equal(equipment.Split(';').Length, CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Equ_List.Count);
        var attack = CPermanentUI.getPerInstance.fr_DataTemp.friend_Data_Role_List.First(a => a.attr_id == 1);
        Assert.True(attack.attr_val > 0);
        Assert.Equal(attack.attr_val.ToString(), role.laber_List[0].text);
    }

    // the friend list (12324) shows every role; giving a friend stamina (12322) reaches the friend's mail once a
    // day (a second tap sends nothing); the own row switches taking gifts off (12321)
    [Fact]
    public void FriendsGetStaminaOnceADayAndTheOwnRowSwitchesGiftsOff()
    {
        Player pal = Friend();
        pal.AcceptStamina = true;
        Me.StaminaSentTo.Remove(pal.Gid);
        Assert.True(Settle());
        GameLogic.GetFriendInfo(); // the list as the game refreshes it after the first dragon
        Assert.True(Settle());
        Assert.True(Open("Panel_Friends", () => UnityEngine.Object.FindObjectsOfType<CFriends_Ite>().Any(r => r.friends_Ite.uid == pal.Gid)));
        var rows = UnityEngine.Object.FindObjectsOfType<CFriends_Ite>();
        CFriends_Ite palRow = rows.First(r => r.friends_Ite.uid == pal.Gid), myRow = rows.First(r => r.friends_Ite.uid == Me.Gid);
        Assert.False(palRow.bGetOn);
        int mails = pal.FriendMails.Count;
        palRow.upKeyOn();
        Assert.True(Settle());
        Assert.Equal(mails + 1, pal.FriendMails.Count);
        Assert.Equal(1, CPermanentUI.getPerInstance.rankingWorld_List.First(f => f.uid == pal.Gid).is_send);
        palRow.upKeyOn(); // already given today
        Assert.True(Quiet());
        Assert.Equal(mails + 1, pal.FriendMails.Count);

        bool accepting = Me.AcceptStamina;
        myRow.upKeyOn();
        Assert.True(Settle());
        Assert.Equal(!accepting, Me.AcceptStamina);
        Assert.Equal(Me.AcceptStamina ? 1 : 0, CPermanentUI.getPerInstance.rankingWorld_List.First(f => f.uid == Me.Gid).is_accept);
        Assert.Equal(Me.AcceptStamina, myRow.bSetOn);
        Me.AcceptStamina = true;
    }

    static bool Noticed(string textId) { string text = TextClientInfo.GetIns.GetText(textId); return text != "" && UnityEngine.Object.FindObjectsOfType<CWarning_TimeTxt>().Any(w => w.sName == text); }

    static CPDataUp MainMenu()
    {
        if (PlayerHost.Live("CPDataUp") == null) PlayerHost.Call("CMainWorld.upMainAllBack");
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CPDataUp") != null, 5));
        return (CPDataUp)PlayerHost.Live("CPDataUp");
    }

    // below dragon_risk_level the missions stay shut (the code's notice); at that level the list (22000) opens,
    // a chosen dragon starts a one-dragon mission (22003), diamonds finish it at once (22004), its award is paid (22001)
    [Fact]
    public void ADragonMissionStartsFinishesAtOnceAndPays()
    {
        Assert.True(Settle());
        int level = Me.Level;
        try
        {
            Mission(int.Parse(GameData.baseConfig["dragon_risk_level"]));
            // a mission left to run out while the main menu shows frees its dragon
            lock (GrowthTests.ServerLock) { Me.Missions = null; Me.MissionEnds.Clear(); }   // new missions, none running
            PlayerHost.Call("CMainWorld.upMainAllBack");
            MainMenu();
            Assert.True(MainInterface.Click("CPDataUp.upGoDragonMission", () => PlayerHost.Live("UI_Task_Panel") != null));
            Assert.True(Settle());
            var item = StartMission();
            string dragon = item.m_selectTaskData.m_dragonId.Single().ToString();
            Assert.True(AttributeData.GetIns.myDragons[dragon].adventure_status);
            PlayerHost.Call("CMainWorld.upMainAllBack");
            Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CPDataUp") != null && PlayerHost.Live("UI_Task_Panel") == null, 5));
            Assert.True(PlayerHost.RunUntil(() => !AttributeData.GetIns.myDragons[dragon].adventure_status, item.m_selectTaskData.m_ClientTableTimes + 5)); // its time runs out on the menu's clock
        }
        finally { AttributeData.GetIns.useRoleData.iLevel = Me.Level = level; }
    }

    internal static void Mission(int need)
    {
        AttributeData.GetIns.useRoleData.iLevel = need - 1;
        MainMenu();
        PlayerHost.Call("CPDataUp.upGoDragonMission");
        Assert.True(Noticed("600013"));
        Assert.True(Quiet());

        AttributeData.GetIns.useRoleData.iLevel = Me.Level = need; // the role at that level, as its level-up leaves it
        Me.Coins[2] = Math.Max(Me.Coins[2], 100);
        GameLogic.GetAllMoney();
        Assert.True(Settle());
        MainMenu();
        Assert.True(MainInterface.Click("CPDataUp.upGoDragonMission", () => PlayerHost.Live("UI_Task_Panel") != null));
        Assert.True(Settle());
        var item = StartMission();

        int diamonds = Coin(CoinType.Diamond), gold = Coin(CoinType.Gold);
        Assert.False(string.IsNullOrEmpty(item.m_TaskOverMoney.text));
        int shown = int.Parse(item.m_TaskOverMoney.text);  // the price on the mission's finish-now button
        item.ClickCompleteTask(null);
        PlayerHost.Call("CWarning.FunctionEnter");  // the confirm button of its dialog
        Assert.True(Settle());
        Assert.True(PlayerHost.RunUntil(() => item.m_BtnGetReward.gameObject.activeSelf, 2)); // the success animation's event shows the reward button
        Assert.Equal(diamonds - shown, Me.Coins[2]);
        Assert.Equal(Me.Coins[2], Coin(CoinType.Diamond)); // the purse as the game shows it
        item.ClickGetReward(null);
        Assert.True(Settle());
        Assert.True(Me.Coins[1] > gold);
        Assert.Equal(Me.Coins[1], Coin(CoinType.Gold));
        Assert.Equal(2, Me.Missions.Single(m => m.id == item.m_TaskId).status); // listed as claimed until a refresh
    }

    // on the open mission panel, a one-dragon mission not started, its dragon chosen and the mission started
    static UI_Task_Panel_Item StartMission()
    {
        var item = UnityEngine.Object.FindObjectsOfType<UI_Task_Panel_Item>().First(i => i.m_selectTaskData.m_needDragonNum == 1 && !Me.MissionEnds.ContainsKey(i.m_TaskId));
        item.ShowSelectDragonPanel();
        Assert.True(PlayerHost.RunUntil(() => UnityEngine.Object.FindObjectsOfType<UI_DragonListItem>().Any(d => d.DragonData != null), 5));
        UnityEngine.Object.FindObjectsOfType<UI_DragonListItem>().First(d => d.DragonData != null).OnToggClick();
        ((UI_Select_dragon)PlayerHost.Live("UI_Select_dragon")).OnOkClick();
        item.ClickStartTask(null);
        Assert.True(Settle());
        Assert.True(Me.MissionEnds.ContainsKey(item.m_TaskId));
        Assert.True(AttributeData.GetIns.DragonMissionInfoList[item.m_TaskId].m_times > 0); // running in the client's list
        return item;
    }

    static void Type(Component screen, string input, string text)
    {
        ((UIInput)screen.GetType().GetField(input, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(screen)).value = text;
    }

    // the corps list (11901) shows a friend's corps and applying (11902) marks it; founding one (11903) lists it
    // and its id finds it (11904); a role already in a corps cannot found another
    [Fact]
    public void CorpsAreAppliedToFoundedAndFound()
    {
        Assert.True(Settle());
        Player pal = Friend();
        if (pal.CorpsId == null) Serve(pal, 11903, "CreateCorpsRequest", "corps_name", "Wings of " + pal.Nickname, "corps_icon", "1");
        Assert.True(Open("CorpsNoPanel", () => PlayerHost.Live("CorpsNoPanel") != null));
        var panel = PlayerHost.Live("CorpsNoPanel");
        PlayerHost.Call("CorpsNoPanel.ButtonRefresh");
        Assert.True(Settle());
        Assert.Contains(pal.CorpsId, AttributeData.GetIns.corpsListIdList);
        UnityEngine.Object.FindObjectsOfType<CorpsShowItem>().First(r => r.id == pal.CorpsId).ButtonJoinCorps();
        Assert.True(Settle());
        Assert.True(AttributeData.GetIns.corpsListNetInfo[pal.CorpsId].is_apply);

        string name = "Wings " + Me.Gid;
        Type(panel, "inputCorpsName", name);
        PlayerHost.Call("CorpsNoPanel.ButtonCreat");
        Assert.True(Settle());
        Type(panel, "inputCorpsName", name + " II"); // already in a corps
        PlayerHost.Call("CorpsNoPanel.ButtonCreat");
        Assert.True(Settle());
        PlayerHost.Call("CorpsNoPanel.ButtonRefresh");
        Assert.True(Settle());
        var mine = AttributeData.GetIns.corpsListNetInfo.Values.Where(c => c.corps_name.StartsWith(name)).ToList();
        Assert.Single(mine);
        Type(panel, "inputCorpsId", mine[0].corps_id);
        PlayerHost.Call("CorpsNoPanel.ButtonFind");
        Assert.True(Settle());
        Assert.Equal(new List<string> { mine[0].corps_id }, AttributeData.GetIns.findCorpsIdList);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<CorpsShowItem>(), r => r.isFindCorps && r.id == mine[0].corps_id); // its apply names it

        // the founder's corps entry opens the own-corps screen; its member tab lists every member
        Assert.True(Open("CorpsNoPanel", () => PlayerHost.Live("CorpsYesPanel") != null));
        Toggled("CorpsYesPanel.ButtonMember");
        Assert.Equal(new[] { Me.Nickname }, UnityEngine.Object.FindObjectsOfType<CorpsMemberInfo>().Where(m => m.data != null).Select(m => m.data.nickname));
    }

    // sharing the ranking takes a shot, opens the share layer on it, finds QQ/WeChat on the device and shares;
    // the completed share (12331) pays weekly_share_award once a week: a second share that week pays nothing
    [Fact]
    public void AShareFromTheRankingPaysTheWeeklyRewardOnce()
    {
        Assert.True(Settle());
        if (PlayerHost.Live("CRankingAllDataLayer") == null)
            Assert.True(Open("Panel_AllPhb", () => PlayerHost.Live("CRankingAllDataLayer") != null));
        Toggled("CRankingAllDataLayer.AtkScoreClick");
        Assert.True(Settle());
        Me.Shared.Clear();                                  // not shared this week yet
        var award = costClass.GetList(GameData.baseConfig["weekly_share_award"])[0];
        int diamonds = Coin(CoinType.Diamond);
        PlayerHost.Call("CRankingAllDataLayer.upShare");
        Assert.Equal((int)ShareID.phb, ((CShareLayer)PlayerHost.Live("CShareLayer")).iTypeID);
        Assert.True(PlayerHost.RunUntil(() => Me.Shared.Count == 1 && Quiet(), 5));
        Assert.Equal(diamonds + award.count, Coin(CoinType.Diamond));
        PlayerHost.Call("CMainWorld.upMainAllBack");
        Assert.True(Open("Panel_AllPhb", () => PlayerHost.Live("CRankingAllDataLayer") != null));
        Toggled("CRankingAllDataLayer.AtkScoreClick");
        Assert.True(Settle());
        PlayerHost.Call("CRankingAllDataLayer.upShare");
        PlayerHost.RunUntil(() => false, 0.5f);
        Assert.True(Settle());
        Assert.Equal(diamonds + award.count, Coin(CoinType.Diamond));
    }

    // unread mail lights the mail module; the spokesperson's check lists it and the guide opened from the main
    // menu shows its line
    [Fact]
    public void TheSpokespersonGuidesToUnreadMail()
    {
        Assert.True(Settle());
        Me.AcceptStamina = true;
        Friend().StaminaSentTo.Clear();
        Serve(Friend(), 12322, "SendPhysicalRequest", "friend_uid", Me.Gid);
        GameLogic.Mail_Init();
        Assert.True(Settle());
        Assert.Equal(0, AttributeData.GetIns.GetSpokesState(SpokesModule.Email));
        AttributeData.GetIns.spokesPersonData.LinkList.Clear();
        GameLogic.Client.SpokesCheckOther(); // the main menu's periodic check
        Assert.Contains(SpokesModule.Email, AttributeData.GetIns.spokesPersonData.LinkList);
        MainMenu();
        Assert.True(MainInterface.Click("CPDataUp.OnSpokesGuideClick", () => PlayerHost.Live("UI_SpokePerson_Guide") != null));
        var guide = (UI_SpokePerson_Guide)PlayerHost.Live("UI_SpokePerson_Guide");
        string line = AttributeData.GetIns.spokesList[SpokesModule.Email].info;
        Assert.NotEmpty(line);
        var labels = (UILabel[])typeof(UI_SpokePerson_Guide).GetField("itemInfos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(guide);
        Assert.Contains(labels, l => l.text == line);
    }
}
