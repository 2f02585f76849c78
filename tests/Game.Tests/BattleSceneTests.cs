using System.Linq;
using UnityEngine;
using Xunit;

// The battle scene by itself: its object pool's drops, the expedition's story and boss, the friend's help
[Collection("game")]
public class BattleSceneTests : GameTest
{
    static GameServer.Player Me { get { return GameServer.Handlers.PlayerOf(AttributeData.GetIns.id); } }
    static bool TopIs(string name) { GameObject top = CPermanentUI.getPerInstance.getObj_Layer(); return top != null && top.name == name; }

    // a kill drops crystals from the scene's object pool (PlayerManager.crystalList); drawn to the player they are
    // eaten, each counted with its gem score (BaseConfig 100002, 100003)
    [Fact]
    public void KillsDropCrystalsThatThePlayerEatsForTheGemScore()
    {
        Me.Stages[100101].times = CPermanentUI.getPerInstance.getMapSeLevel("100101").times = 10;   // the day's attempts (other tests spend them)
        BattleTests.StartBattle();
        Assert.True(PlayerHost.RunUntil(() => BattleDataClass.crystalNum > 0, 60));
        Assert.Equal(BattleDataClass.crystalTable.Sum(k => k.Value * BattleDataClass.crystalScoreDict[k.Key]), LevelAccount.GetIns().gemStoneScore);
        Assert.True(LevelAccount.GetIns().gemStoneScore > 0);
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CReward_AtkEnd") != null, 120));
    }

    // E-1 is fought: its opening dialogue read, the battle goes on after the countdown; its boss (102) shot
    // down wins the stage (11703), and the expedition goes on to the next stage and its bosses
    [Fact]
    public void ExpeditionStageGoesOnAfterItsDialogueAndIsWonByItsBoss()
    {
        int was = Me.ExpStage;
        Me.ExpStage = -2;                                          // not started: E-1 (800001) comes first
        Me.Coins[3] = 100;
        GameLogic.GetAllMoney();
        GameLogic.Expedition_Init();
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.useRoleData.iUse_Physical == 100 && AttributeData.GetIns.expeditionNetInfo.stage_id == 800001, 10));
        try
        {
            Assert.True(MainInterface.Click("CPermanentUI.upLocal ExpeditionPanel", () => TopIs("ExpeditionPanel")));
            Assert.True(MainInterface.Click("ExpeditionLevelItem.OnClick", () => TopIs("ExpeditionBossInfo")));
            Assert.True(MainInterface.Click("ExpeditionBossInfo.ButtonStartGame", () => ExpeditionDragon.Instanse != null && ExpeditionDragon.Instanse.obj_Dragon[0].transform.childCount > 0));
            int level = Me.Level;
            Me.Level = 1;                                          // the stage's enemies (11702) at a new role's level: they come where the player is
            Assert.True(MainInterface.Click("ExpeditionDragon.upMapGo", () => Application.loadedLevelName == "BattleScene_1" && UI_Story_Controller.instance != null, 60));
            Me.Level = level;
            Assert.True(PlayerHost.RunUntil(() => UI_Story_Controller.instance.gameObject.activeSelf && Time.timeScale == 0, 60));
            foreach (string line in new[] { "StoryStart", "ReadNext", "StoryStart", "ReadNext" }) PlayerHost.Call("UI_Story_Controller." + line);
            Assert.True(PlayerHost.RunUntil(() => Time.timeScale == 1, 5));
            Assert.True(PlayerHost.RunUntil(() => BattleDataClass.awardData.killboss == 1, 120));
            Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && Me.InBattle == 0, 120));
            Assert.Equal(EBattleLevelOverStage.BattleExpedition_Success, AttributeData.GetIns.iGameOverID);
            Assert.Equal(800002, Me.ExpStage);
            Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.expeditionNetInfo.stage_id == 800002 && AttributeData.GetIns.expeditionNetInfo.boss_list.Count > 0, 5));
        }
        finally
        {
            Me.ExpStage = was;
            GameLogic.Expedition_Init();
            PlayerHost.RunUntil(() => AttributeData.GetIns.expeditionNetInfo.stage_id == Me.ExpStage, 10);
        }
    }

    // a friend picked for an endless run (11707, its ridden dragon) helps in the battle: the intervene button
    // sends its team, whose gun fires with the friend's bullet (from the team's clip's events) until the team returns
    [Fact]
    public void AFriendPickedForTheRunHelpsInTheBattle()
    {
        GameServer.Player pal = SocialTests.Friend();
        int was = AttributeData.GetIns.useRoleData.iLevel;
        AttributeData.GetIns.useRoleData.iLevel = int.Parse(GameData.baseConfig["open_condition_endless_level"]);
        try
        {
            Me.Coins[3] = 100;
            GameLogic.GetAllMoney();
            GameLogic.GetFriendInfo();
            Assert.True(PlayerHost.RunUntil(() => GameData.me.Coins[CoinType.Vitality].Count == 100 && CPermanentUI.getPerInstance.rankingWorld_List.Any(f => f.uid == pal.Gid), 10));
            Assert.True(MainInterface.Click("CMainWorld.upGoWj", () => TopIs("Panel_WjNum")));
            Assert.True(MainInterface.Click("CFWjNum.upMenuGo", () => TopIs("Panel_WjShop")));
            Assert.True(MainInterface.Click("CFwjShopLayer.upMenuGo", () => TopIs("Panel_Formation")));
            Assert.True(MainInterface.Click("CFormation.upMapGo", () => TopIs("Panel_Formation_Fro") && PlayerHost.Live("CFormation_friIte") != null));
            Assert.True(MainInterface.Click("CFormation_friIte.OnClick", () => AttributeData.GetIns.frineds_Dragon_R != null));
            Assert.True(MainInterface.Click("CFormation_friends.upMapGo", () => Application.loadedLevelName == "BattleScene_1" && PlayerHost.Live("UI_Battle_PlayerInterveneController") != null, 60));
            AssembleSupportTeam team = (AssembleSupportTeam)PlayerHost.Live("AssembleSupportTeam");
            Assert.False(team.GunPos[0].gameObject.activeSelf);
            Assert.True(MainInterface.Click("UI_Battle_PlayerInterveneController.OnClick", () => team.DragonPos[0].gameObject.activeSelf, 5));
            Assert.True(PlayerHost.RunUntil(() => Object.FindObjectsOfType<SimpleBullet>().Any(b => b.GetComponent<Identity>().mid == "assistdragon2"), 5));
            Assert.True(PlayerHost.RunUntil(() => !team.DragonPos[0].gameObject.activeSelf, 10));
            Assert.True(MainInterface.Click("UI_Battle_OtherController.ButtonPause", () => PlayerHost.Live("UI_Battle_Quit") != null));
            Assert.True(MainInterface.Click("UI_Battle_Quit.ButtonQuit", () => Application.loadedLevelName == "Maininterface" && Me.InBattle == 0, 60));
            // picked again, the friend's help is priced in gold (friend_help_cost): enough gold, fewer diamonds, no warning
            int price = int.Parse(GameData.baseConfig["friend_help_cost"].Split(';')[1].Split('|')[2]);
            Me.Coins[1] = System.Math.Max(Me.Coins[1], price); Me.Coins[2] = price - 1;
            GameLogic.GetAllMoney();
            Assert.True(PlayerHost.RunUntil(() => GameData.me.Coins[CoinType.Gold].Count == Me.Coins[1] && GameData.me.Coins[CoinType.Diamond].Count == price - 1, 10));
            Assert.True(MainInterface.Click("CMainWorld.upGoWj", () => TopIs("Panel_WjNum")));
            Assert.True(MainInterface.Click("CFWjNum.upMenuGo", () => TopIs("Panel_WjShop")));
            Assert.True(MainInterface.Click("CFwjShopLayer.upMenuGo", () => TopIs("Panel_Formation")));
            Assert.True(MainInterface.Click("CFormation.upMapGo", () => TopIs("Panel_Formation_Fro") && PlayerHost.Live("CFormation_friIte") != null && AttributeData.GetIns.frineds_Dragon_R == null));
            Assert.True(MainInterface.Click("CFormation_friIte.OnClick", () => AttributeData.GetIns.frineds_Dragon_R != null));
            Assert.Null(PlayerHost.Live("CWarning"));
        }
        finally { AttributeData.GetIns.useRoleData.iLevel = was; }
    }
}
