using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// each answer of the server stand-in carries what the client reads, seen through the client's screens
[Collection("game")]
public class ServerAnswerTests : GameTest
{
    // the server's own lock over its players (it answers on its own thread)
    static readonly object ServerLock = typeof(Handlers).GetField("players", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    static Player Me { get { return Handlers.PlayerOf(AttributeData.GetIns.id); } }
    static int Diamonds { get { return GameData.me.Coins[CoinType.Diamond].Count; } }

    static bool Settle()
    {
        PlayerHost.RunUntil(() => false, 0.3f);
        return PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 10);
    }

    // the server's state of dragon 202 set for a test (locked or owned), then the game's own list request (11201)
    static DragonDataClass Dragon202(bool owned)
    {
        Assert.True(Settle());
        var dragon = typeof(Handlers).GetMethod("Dragon", BindingFlags.NonPublic | BindingFlags.Static);
        lock (ServerLock) ((dynamic)dragon.Invoke(null, new object[] { Me, 202 })).isget = owned;
        GameLogic.Dragon_Init();
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.GetCurrentDragon("202").isActivate == owned, 10));
        return AttributeData.GetIns.GetCurrentDragon("202");
    }

    static void SetDiamonds(int n)
    {
        Me.Coins[2] = n;
        GameLogic.GetAllMoney();
        Assert.True(PlayerHost.RunUntil(() => Diamonds == n, 10));
    }

    // the formation's support tab (11202 type 7) puts a second dragon in the slot and a second click takes it out;
    // the battle (11702) carries it, and the battle's dragon-change button switches to it
    [Fact]
    public void ASupportDragonRidesInTheBattleAndIsSwitchedTo()
    {
        Dragon202(true);
        if (Me.Coins[3] < 10) SetStamina(50);
        CReward panel = BattleTests.OpenLevel();
        panel.upMenu_Map();
        typeof(CReward).GetMethod("upMoveActEnd", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, null); // the exit animation's event
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CFormation_ButtonIte") != null && Settle(), 5));   // its list, 0.3 s in
        Assert.True(MainInterface.Click("CFormation.upKey_1", () => Object.FindObjectsOfType<CFormation_ButtonIte>().All(b => b.iKeyID == 1)));
        PlayerHost.Frame();
        try
        {
            Assert.True(MainInterface.Click("CFormation_ButtonIte.OnClick", () => AttributeData.GetIns.frineds_Dragon_L != null && Settle()));
            Assert.Equal(202, AttributeData.GetIns.frineds_Dragon_L.iDragon_ID);
            Assert.True(MainInterface.Click("CFormation_ButtonIte.OnClick", () => AttributeData.GetIns.frineds_Dragon_L == null && Settle())); // out again
            Assert.True(MainInterface.Click("CFormation_ButtonIte.OnClick", () => AttributeData.GetIns.frineds_Dragon_L != null && Settle()));
            Assert.True(MainInterface.Click("CFormation.upMapGo", () => Application.loadedLevelName == "BattleScene_1" && PlayerHost.Live("UI_Battle_DragonChangeController") != null, 20));
            Assert.Equal("202", BattleDataClass.playerData.actor2.dragonID);
            Assert.Equal("201", BattleDataClass.playerData.actorData.dragonID);
            PlayerHost.RunUntil(() => false, 3);                 // the battle under way
            Assert.True(MainInterface.Click("UI_Battle_DragonChangeController.OnClick", () => BattleDataClass.playerData.actorData.dragonID == "202"));
            BattleModesTests.QuitBattle();
        }
        finally
        {
            lock (ServerLock) foreach (dynamic d in Me.Dragons) d.is_second = false;
            AttributeData.GetIns.frineds_Dragon_L = null;
        }
        Dragon202(false);
    }

    static void SetStamina(int n)
    {
        Me.Coins[3] = n;
        GameLogic.GetAllMoney();
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.useRoleData.iUse_Physical == n, 10));
    }

    // the endless settlement (11703) keeps the run's best, which the ranking's endless tab (12301 type 2) shows
    [Fact]
    public void AnEndlessRunsBestIsRanked()
    {
        BattleModesTests.AtLevel(10, () =>
        {
            BattleModesTests.Ensure(3, int.Parse(BaseConfig.GetIns.endless_consume));
            BattleModesTests.StartEndlessRun();
            Assert.True(PlayerHost.RunUntil(() => BattleDataClass.playerData.fightScore > 0, 60));
            BattleModesTests.QuitBattle();
        });
        Assert.True(Me.BestEndless > 0);
        Assert.True(MainInterface.Click("CPermanentUI.upLocal Panel_AllPhb", () => PlayerHost.Live("CRankingAllDataLayer") != null));
        Assert.True(MainInterface.Click("CRankingAllDataLayer.WjScoreClick", () => AttributeData.GetIns.m_SelectRankTypeId == 2 && Settle()));
        Assert.Contains(Object.FindObjectsOfType<UILabel>(), l => l.gameObject.activeInHierarchy && l.text == Me.BestEndless.ToString());
    }

    // taking an achievement's award (21001) pushes the list (21000): the point total rises at once
    [Fact]
    public void TakingAnAchievementRaisesThePointTotal()
    {
        Assert.True(Settle());
        Me.BattlesWon = System.Math.Max(Me.BattlesWon, 1);
        Me.AchievementsTaken.Remove(1);
        GameLogic.InitAchievementList();
        Assert.True(PlayerHost.RunUntil(() => Settle() && !AttributeData.GetIns.achievementDic[1].BeTaken, 5));
        int points = AttributeData.GetIns.AchievePointSum;
        Assert.True(MainInterface.Click("CPermanentUI.upLocal Panel_Achieve", () => Object.FindObjectsOfType<UI_Achieve_Main>().Any(m => m.achieve_id == 1)));
        Object.FindObjectsOfType<UI_Achieve_Main>().First(m => m.achieve_id == 1).GetAward();
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.AchievePointSum > points, 5));
        Assert.Equal(points + AttributeData.GetIns.achievementDic[1].AchievePoint, AttributeData.GetIns.AchievePointSum);
    }

    // the first wish (12902) gives five pets, which its award screen lists with the dragon food
    [Fact]
    public void TheFirstWishsAwardScreenListsItsPets()
    {
        int price = AttributeData.GetIns.wishDataList[1].WishCost[0].count, had = Diamonds;
        if (had < price) SetDiamonds(price);
        Assert.True(MainInterface.Click("CPermanentUI.upLayerUp 8", () => PlayerHost.Live("UI_Wish_Module") != null));
        Assert.True(MainInterface.Click("UI_Wish_Module.ButtonWish", () => PlayerHost.Live("UI_Wish_AwardShow") != null));
        var shown = (List<CReward_Data>)typeof(UI_Wish_AwardShow).GetField("awardsList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(PlayerHost.Live("UI_Wish_AwardShow"));
        Assert.Equal(5, shown.Count(a => a.iTemType == ItemType.Pet));
        Assert.Equal(6, shown.Count);
        SetDiamonds(had);                                    // the purse as the tests after expect it
    }

    // a dragon's list entry (11201) holds its level-1 soul skill: its fight value is the same locked and unlocked
    [Fact]
    public void ADragonsFightValueHoldsOnUnlock()
    {
        int locked = Dragon202(false).ability_int;
        Assert.Equal(locked, Dragon202(true).ability_int);
        Dragon202(false);                                    // locked again for the nest's own unlock
    }

    // the mail list (12201) counts the stamina gifts taken today (text 100008: none before a take), and a friend's gift
    // has words
    [Fact]
    public void TheMailCountsTheStaminaTakenAndAGiftHasWords()
    {
        Assert.True(Settle());
        Me.StaminaDay = null;                                // a new day: nothing taken yet
        Me.FriendMails.Clear();
        Me.AcceptStamina = true;
        Player pal = SocialTests.Friend();
        pal.StaminaDay = null;
        SocialTests.Serve(pal, 12322, "SendPhysicalRequest", "friend_uid", Me.Gid);   // a friend's gift
        Assert.True(MainInterface.Click("CPermanentUI.upLocal MailPanel", () => PlayerHost.Live("MailPanel") != null && Settle()));
        UILabel count = Object.FindObjectsOfType<UILabel>().First(l => l.name == "powerLabel" && l.gameObject.activeInHierarchy);
        Assert.Equal(string.Format(TextClientInfo.GetIns.GetText("100008"), 0), count.text);
        MailDataClass gift = AttributeData.GetIns.friendMailDic.Values.Single();
        Assert.Contains(gift.title, c => c > 127);          // in the client's language
        Assert.Contains(pal.Nickname, gift.content);
    }

    // with a claimed mission on the open panel (22001 keeps it, claimed), a paid refresh (22002) charges the price
    // the panel shows: the client counts every mission with no time left
    [Fact]
    public void AMissionRefreshAfterAClaimChargesTheShownPrice()
    {
        Assert.True(Settle());
        int level = Me.Level;
        try
        {
            lock (ServerLock)
            {
                Me.Missions = null;                              // new missions, today's free refresh used, no paid one yet
                Me.MissionEnds.Clear();
                Me.MissionFreeOn = System.DateTime.UtcNow.ToString("yyyy-MM-dd");
                Me.MissionRefreshes = 0;
            }
            SocialTests.Mission(int.Parse(GameData.baseConfig["dragon_risk_level"]));   // one started, finished at once, claimed
            PlayerHost.Call("UI_DragonTravelAccountPanel.confirmButton");   // its award screen closed: the claimed mission stays on the panel
            PlayerHost.Frame();
            var shown = (UILabel)typeof(UI_Task_Panel).GetField("m_moneyNum", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(PlayerHost.Live("UI_Task_Panel"));
            Assert.False(string.IsNullOrEmpty(shown.text));
            int price = int.Parse(shown.text);
            Assert.Equal(3 * 10, price);                         // (first 10 + step x 0 paid) x 3 missions with no time left
            int diamonds = Me.Coins[2];
            Assert.True(MainInterface.Click("UI_Task_Panel.RefreshDragonMissionData", () => PlayerHost.Live("CWarning") != null));
            Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => Me.Coins[2] != diamonds && Settle()));
            Assert.Equal(diamonds - price, Me.Coins[2]);
        }
        finally { AttributeData.GetIns.useRoleData.iLevel = Me.Level = level; }
    }

    // the week's first share pays weekly_share_award (12331), whatever its kind: a share of another kind that week
    // pays nothing
    [Fact]
    public void OneShareAWeekPays()
    {
        Assert.True(Settle());
        Me.Shared.Clear();                                    // not shared this week yet
        Assert.True(MainInterface.Click("CPermanentUI.upLocal Panel_AllPhb", () => PlayerHost.Live("CRankingAllDataLayer") != null));
        Assert.True(MainInterface.Click("CRankingAllDataLayer.AtkScoreClick", Settle));
        int diamonds = Diamonds, award = costClass.GetList(GameData.baseConfig["weekly_share_award"])[0].count;
        Assert.True(MainInterface.Click("CRankingAllDataLayer.upShare", () => Diamonds == diamonds + award && Settle()));
        PlayerHost.Call("CMainWorld.upMainAllBack");
        Assert.True(MainInterface.Click("CPermanentUI.upLocal Panel_PetCompose", () => PlayerHost.Live("CPetCompose") != null));
        PlayerHost.Call("CPetCompose.onShareClick");
        PlayerHost.RunUntil(() => false, 1);
        Assert.True(Settle());
        Assert.Equal(diamonds + award, Diamonds);
    }
}
