using System.Linq;
using UnityEngine;
using Xunit;

// The expedition's later stages: each boss of a stage comes as a boss in its battle
[Collection("game")]
public class ExpeditionBossTests : GameTest
{
    // E-2 (the server's stage once E-1 is won) has two bosses; they come one after the other, each shot down as a
    // boss (killboss), and the last one's fall wins the stage: the expedition goes on to E-3
    [Fact]
    public void ExpeditionStageTwoIsWonByShootingDownBothItsBosses()
    {
        GameServer.Player me = GrowthTests.Me;
        int was = me.ExpStage, level = me.Level;
        me.ExpStage = 800002;
        GameLogic.Expedition_Init();
        BattleModesTests.Ensure(3, 20);
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.expeditionNetInfo.boss_list.Count == 2, 10));
        try
        {
            Assert.True(MainInterface.Click("CPermanentUI.upLocal ExpeditionPanel", () => PlayerHost.Live("ExpeditionLevelItem") != null));
            Object.FindObjectsOfType<ExpeditionLevelItem>().First(i => i.levelNum == 1).OnClick();   // E-2's button
            Assert.True(MainInterface.Click("ExpeditionBossInfo.ButtonStartGame", () => ExpeditionDragon.Instanse != null && ExpeditionDragon.Instanse.obj_Dragon[0].transform.childCount > 0));
            me.Level = 1;                                          // the stage's enemies (11702) at a new role's level: they come where the player is
            Assert.True(MainInterface.Click("ExpeditionDragon.upMapGo", () => Application.loadedLevelName == "BattleScene_1", 60));
            me.Level = level;
            Assert.True(PlayerHost.RunUntil(() => BattleDataClass.awardData.killboss == 2, 180));
            Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && me.InBattle == 0, 120));
            Assert.Equal(EBattleLevelOverStage.BattleExpedition_Success, AttributeData.GetIns.iGameOverID);
            Assert.Equal(800003, me.ExpStage);
        }
        finally
        {
            me.Level = level;
            me.ExpStage = was;
            GameLogic.Expedition_Init();
            PlayerHost.RunUntil(() => AttributeData.GetIns.expeditionNetInfo.stage_id == me.ExpStage, 10);
        }
    }
}
