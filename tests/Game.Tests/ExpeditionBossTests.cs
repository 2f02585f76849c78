using System.Linq;
using UnityEngine;
using Xunit;

// The expedition's later stages: each boss of a stage comes as a boss in its battle
[Collection("game")]
public class ExpeditionBossTests : GameTest
{
    static GameServer.Player Me { get { return GameServer.Handlers.PlayerOf(AttributeData.GetIns.id); } }
    static bool TopIs(string name) { GameObject top = CPermanentUI.getPerInstance.getObj_Layer(); return top != null && top.name == name; }

    // J17: E-2's two bosses come one after the other, each shot down as a boss (killboss); the last one's fall wins
    // the stage and the expedition goes on to E-3
    [Fact]
    public void ExpeditionStageTwoIsWonByShootingDownBothItsBosses()
    {
        int was = Me.ExpStage;
        Me.ExpStage = 800002;                                      // E-1 won
        Me.Coins[3] = 100;
        GameLogic.GetAllMoney();
        GameLogic.Expedition_Init();
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.useRoleData.iUse_Physical == 100 && AttributeData.GetIns.expeditionNetInfo.stage_id == 800002, 10));
        try
        {
            Assert.True(MainInterface.Click("CPermanentUI.upLocal ExpeditionPanel", () => TopIs("ExpeditionPanel")));
            Object.FindObjectsOfType<ExpeditionLevelItem>().First(i => i.levelNum == 1).OnClick();
            Assert.True(PlayerHost.RunUntil(() => TopIs("ExpeditionBossInfo"), 10));
            Assert.Equal(2, AttributeData.GetIns.expeditionNetInfo.boss_list.Count);
            Assert.True(MainInterface.Click("ExpeditionBossInfo.ButtonStartGame", () => ExpeditionDragon.Instanse != null && ExpeditionDragon.Instanse.obj_Dragon[0].transform.childCount > 0));
            int level = Me.Level;
            Me.Level = 1;                                          // the stage's enemies (11702) at a new role's level: they come where the player is
            Assert.True(MainInterface.Click("ExpeditionDragon.upMapGo", () => Application.loadedLevelName == "BattleScene_1", 60));
            Me.Level = level;
            Assert.True(PlayerHost.RunUntil(() => BattleDataClass.awardData.killboss == 2, 180));
            Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && Me.InBattle == 0, 120));
            Assert.Equal(EBattleLevelOverStage.BattleExpedition_Success, AttributeData.GetIns.iGameOverID);
            Assert.Equal(800003, Me.ExpStage);
        }
        finally
        {
            Me.ExpStage = was;
            GameLogic.Expedition_Init();
            PlayerHost.RunUntil(() => AttributeData.GetIns.expeditionNetInfo.stage_id == Me.ExpStage, 10);
        }
    }
}
