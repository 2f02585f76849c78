using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// the battle modes' screens and requests, from the main interface.
[Collection("game")]
public class BattleModesTests : GameTest
{
    static GameObject Top() { return CPermanentUI.getPerInstance.getObj_Layer(); }
    static bool TopIs(string name) { return Top() != null && Top().name == name; }

    // the server's record of the signed-in role
    static GameServer.Player ServerPlayer() { return GameServer.Handlers.PlayerOf(AttributeData.GetIns.id); }

    // the main menu alone on top, nothing pending (the layers closed go at the frame's end)
    static void Home()
    {
        PlayerHost.Call("CMainWorld.upMainAllBack");
        Assert.True(PlayerHost.RunUntil(() => UnityEngine.Object.FindObjectsOfType(typeof(CPDataUp)).Length == 1 && MessageManager.instance.requestDict.Count == 0, 10));
    }

    // a test from the main menu, at a level the role needs for a module
    internal static void AtLevel(int level, Action test)
    {
        int was = AttributeData.GetIns.useRoleData.iLevel;
        Home();
        AttributeData.GetIns.useRoleData.iLevel = level;
        try { test(); }
        finally
        {
            AttributeData.GetIns.useRoleData.iLevel = was;
            Home();
        }
    }

    // at least n of a currency (1 gold, 2 diamonds, 3 stamina) on the server, and the client told (61)
    internal static void Ensure(int coin, int n)
    {
        GameServer.Player p = ServerPlayer();
        if (p.Coins[coin] >= n) return;
        p.Coins[coin] = n;
        GameLogic.GetAllMoney();
        Assert.True(PlayerHost.RunUntil(() => GameData.me.Coins[(CoinType)coin].Count == n, 10));
    }

    // the battle's pause menu, Quit, then frames until the main interface is back
    internal static void QuitBattle()
    {
        Assert.True(MainInterface.Click("UI_Battle_OtherController.ButtonPause", () => PlayerHost.Live("UI_Battle_Quit") != null));
        PlayerHost.Call("UI_Battle_Quit.ButtonQuit");
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CMainWorld") != null, 120));
        Assert.True(PlayerHost.RunUntil(() => ServerPlayer().InBattle == 0 && MessageManager.instance.requestDict.Count == 0 && CPermanentUI.getPerInstance.getObj_Layer() != null, 20)); // settled
    }

    static int Count(int item) { BagItemBase b = GameData.me.Bag[item]; return b != null ? b.Count : 0; }

    // endless screen -> run shop (buy a battle item with 12004, wish with 12014)
    [Fact]
    public void EndlessModeOpensBuysAndWishes()
    {
        AtLevel(int.Parse(GameData.baseConfig["open_condition_endless_level"]), () =>
        {
            Ensure(3, int.Parse(BaseConfig.GetIns.endless_consume));
            Ensure(2, AttributeData.GetIns.runShop_List[0].price[1]);
            Assert.True(MainInterface.Click("CMainWorld.upGoWj", () => TopIs("Panel_WjNum") && Top().GetComponent<CFWjNum>().m_phLable.text != ""));
            Assert.Equal(BaseConfig.GetIns.endless_consume, Top().GetComponent<CFWjNum>().m_phLable.text);
            Assert.True(MainInterface.Click("CFWjNum.upMenuGo", () => TopIs("Panel_WjShop") && Top().GetComponent<CFwjShopLayer>().grid.transform.childCount > 0));

            CFwjShopLayer shop = Top().GetComponent<CFwjShopLayer>();
            runShop goods = AttributeData.GetIns.runShop_List[0];
            GameServer.Player p = ServerPlayer();
            int had = Count(goods.item_id), diamonds = p.Coins[2];
            GameObject row = shop.grid.transform.Find("Sprite_WjShopIte_" + goods.item_id).gameObject;
            UIEventListener.Get(row).onClick(row);
            Assert.True(PlayerHost.RunUntil(() => Count(goods.item_id) == had + goods.item_num && p.Coins[2] == diamonds - goods.price[1] && GameData.me.Coins[CoinType.Diamond].Count == p.Coins[2], 10));
            Assert.Equal((had + goods.item_num).ToString(), row.GetComponentInChildren<UILabel>().text);

            Assert.True(MainInterface.Click("CFwjShopLayer.upWish", () => shop.wishLabel.text != ""));
            Assert.Equal(new BuffDataClass(AttributeData.GetIns.m_BattleWish_Response_buffId.ToString()).describe, shop.wishLabel.text);
        });
    }

    // the endless entry, its count and shop screens, the formation and the friend's: the battle scene loads
    internal static void StartEndlessRun()
    {
        Assert.True(MainInterface.Click("CMainWorld.upGoWj", () => TopIs("Panel_WjNum") && Top().GetComponent<CFWjNum>().m_phLable.text != ""));
        Assert.True(MainInterface.Click("CFWjNum.upMenuGo", () => TopIs("Panel_WjShop")));
        Assert.True(MainInterface.Click("CFwjShopLayer.upMenuGo", () => TopIs("Panel_Formation")));
        Assert.True(MainInterface.Click("CFormation.upMapGo", () => TopIs("Panel_Formation_Fro")));
        Assert.True(MainInterface.Click("CFormation_friends.upMapGo", () => Application.loadedLevelName == "BattleScene_1", 60));
    }

    // an endless run from the formation (11702 with key 999): the waves come; the player quits; back on the main
    // interface the run is settled (11703 takes the run's stamina)
    [Fact]
    public void EndlessRunIsPlayedAndSettled()
    {
        GameServer.Player p = ServerPlayer();
        AtLevel(10, () =>
        {
            Ensure(3, int.Parse(BaseConfig.GetIns.endless_consume));
            int stamina = p.Coins[3];
            StartEndlessRun();
            Assert.Equal(EBattleLevelStageType.Endless, AttributeData.GetIns.currentBattleType);
            Assert.True(PlayerHost.RunUntil(() => UnityEngine.Object.FindObjectsOfType(typeof(EnemyBase)).Length > 0, 60));
            QuitBattle();
            Assert.Equal(EBattleLevelOverStage.BattleLevel_Endless, AttributeData.GetIns.iGameOverID);
            Assert.True(PlayerHost.RunUntil(() => p.Coins[3] == stamina - int.Parse(BaseConfig.GetIns.endless_consume) && AttributeData.GetIns.useRoleData.iUse_Physical == p.Coins[3], 10));
        });
    }

    // enemies that touch the player hurt it; dragged onto them again and again, the player dies and the relive
    // panel offers a relive; declined, the run is lost and settled (11703)
    [Fact]
    public void AnEndlessRunIsLostWhenTheReliveIsDeclined()
    {
        GameServer.Player p = ServerPlayer();
        AtLevel(10, () =>
        {
            Ensure(3, int.Parse(BaseConfig.GetIns.endless_consume));
            int stamina = p.Coins[3];
            p.EnergyFrom = GameServer.Handlers.Clock().ToUnixTimeSeconds();   // no stamina point falls due during the run
            StartEndlessRun();
            bool away = false;
            Assert.True(PlayerHost.RunUntil(() =>
            {
                if (PlayerHost.Live("UI_Battle_Relive") != null) return true;
                if (PlayerHost.Live("TouchInput") != null && BattleStatic.monsters.Count > 0) PlayerHost.Call((away = !away) ? "TouchInput.Drag 144,0" : "TouchInput.Drag -144,0");
                PlayerHost.RunUntil(() => false, 0.7f);
                return false;
            }, 10));                                                                            // up to 200 drags
            Assert.Equal(0, (int)BattleDataClass.playerData.hp);
            Assert.True(MainInterface.Click("UI_Battle_Relive.ButtonCanel", () => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CMainWorld") != null, 60));
            Assert.True(PlayerHost.RunUntil(() => p.InBattle == 0 && MessageManager.instance.requestDict.Count == 0, 20));
            Assert.Equal(EBattleLevelOverStage.BattleLevel_Endless, AttributeData.GetIns.iGameOverID);
            Assert.Equal(stamina - int.Parse(BaseConfig.GetIns.endless_consume), p.Coins[3]);
        });
    }

    // the endless run's gates: below the opening level a warning shows instead; without the stamina a run costs, stamina buying opens
    [Fact]
    public void EndlessModeNeedsTheLevelAndTheStamina()
    {
        AtLevel(1, () =>
        {
            Assert.True(MainInterface.Click("CMainWorld.upGoWj", () => PlayerHost.Live("CWarning") != null));
            Assert.Null(CPermanentUI.getPerInstance.getObj_NameLayer("Panel_WjNum"));
            Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => PlayerHost.Live("CWarning") == null));
        });
        GameServer.Player p = ServerPlayer();
        int stamina = p.Coins[3];
        AtLevel(10, () =>
        {
            try
            {
                p.Coins[3] = int.Parse(BaseConfig.GetIns.endless_consume) - 1;
                GameLogic.GetAllMoney();
                Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.useRoleData.iUse_Physical == p.Coins[3], 10));
                Assert.True(MainInterface.Click("CMainWorld.upGoWj", () => TopIs("Panel_WjNum")));
                Assert.True(MainInterface.Click("CFWjNum.upMenuGo", () => TopIs("BuyPhysicalPanel")));
                Assert.Null(CPermanentUI.getPerInstance.getObj_NameLayer("Panel_WjShop"));
            }
            finally { p.Coins[3] = stamina; GameLogic.GetAllMoney(); }
        });
    }

    // the activity stage list (11709 at login) and the activity screen behind its level gate
    [Fact]
    public void ActivityStagesLoadAtLoginAndTheirScreenOpens()
    {
        var group = AttributeData.GetIns.sActivity_List.Single();
        Assert.Equal(new[] { 900001, 900002 }, group.stages.ToArray());
        Assert.Equal(new[] { "900001", "900002" }, AttributeData.GetIns.allGameActivity_Dic[0].Select(a => a.id).ToArray());
        AtLevel(int.Parse(GameData.baseConfig["open_condition_combatactive_level"]) - 1, () =>
        {
            Assert.True(MainInterface.Click("CMainWorld.upSLMap", () => PlayerHost.Live("CWarning") != null));
            Assert.Null(CPermanentUI.getPerInstance.getObj_NameLayer("Panel_Activities"));
            Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => PlayerHost.Live("CWarning") == null));
        });
        AtLevel(int.Parse(GameData.baseConfig["open_condition_combatactive_level"]), () =>
            Assert.True(MainInterface.Click("CMainWorld.upSLMap", () => TopIs("Panel_Activities") && CPermanentUI.getPerInstance.bActRunTime)));
    }

    // at the activities' level a stage is picked from Panel_Activities (its group and key), played (11702) and
    // settled with 11710: its group's attempts count down on the client and the server; with none left the pick is refused
    [Fact]
    public void ActivityStageIsPickedPlayedAndSettled()
    {
        GameServer.Player p = ServerPlayer();
        int level = p.Level, need = int.Parse(GameData.baseConfig["open_condition_combatactive_level"]);
        p.Level = need;                                          // the server's record of a role at the activities' level
        try
        {
            AtLevel(need, () =>
            {
                Ensure(3, 10);
                var group = AttributeData.GetIns.sActivity_List[0];
                int left = group.last_count, played = p.ActivityPlayed.TryGetValue(group.activity_id, out int n) ? n : 0;
                Assert.True(left > 0);
                Assert.True(MainInterface.Click("CMainWorld.upSLMap", () => TopIs("Panel_Activities") && Top().GetComponentsInChildren<CActivities_Ite>().Length > 0));
                CActivities_Ite row = Top().GetComponentsInChildren<CActivities_Ite>()[0];
                Assert.Equal(left + "/" + group.max_count, row.m_Count.text);
                row.OnClick();
                Assert.True(PlayerHost.RunUntil(() => TopIs("Panel_Formation"), 5));
                Assert.Equal(group.stages[0].ToString(), AttributeData.GetIns.sLevel_UseKey);
                Assert.True(MainInterface.Click("CFormation.upMapGo", () => Application.loadedLevelName == "BattleScene_1", 20));
                // its enemies and boss killed as a hit ends them (as BattleTests do: the engine stand-in has no bullet contacts)
                Assert.True(PlayerHost.RunUntil(() =>
                {
                    foreach (EnemyBase e in BattleStatic.monsters.ToArray())
                        if (e.hp > 0) e.SetEnemyHp(new QtResult { value = -e.maxHp, source = EnumDamageSource.Normal });
                    return Application.loadedLevelName == "Maininterface" && TopIs("Panel_Activities_End");
                }, 200));
                Assert.Equal(left - 1, group.last_count);
                Assert.Equal(played + 1, p.ActivityPlayed[group.activity_id]);
                Assert.Equal(0, p.InBattle);

                // the day's attempts (VIP 0's one, as at login) are used: the pick is refused with a warning
                Assert.Equal(0, group.last_count);
                Home();
                Assert.True(MainInterface.Click("CMainWorld.upSLMap", () => TopIs("Panel_Activities") && Top().GetComponentsInChildren<CActivities_Ite>().Length > 0));
                row = Top().GetComponentsInChildren<CActivities_Ite>()[0];
                Assert.Equal("0/" + group.max_count, row.m_Count.text);
                row.OnClick();
                Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CWarning") != null, 5));
                string used = ((CWarning)PlayerHost.Live("CWarning")).transform.Find("Label_sm").GetComponent<UILabel>().text;
                Assert.NotEmpty(used);
                Assert.Equal(TextClientInfo.GetIns.GetText("300130"), used);        // the day's attempts are used up
                Assert.True(TopIs("Panel_Activities"));
                Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => PlayerHost.Live("CWarning") == null));
            });
        }
        finally { p.Level = level; }
    }

    // the expedition (23000 at login) on its panel; the current stage's boss panel; a reset (23002) within the VIP allowance
    [Fact]
    public void ExpeditionShowsTheStageItsBossesAndResets()
    {
        List<GameLevel> stages = AttributeData.GetIns.allGameLevel_Dic[7];
        ExpeditionNetInfo info = AttributeData.GetIns.expeditionNetInfo;
        Assert.True(PlayerHost.RunUntil(() => info.stationed_dic.Count > 0, 10)); // 23000, sent at login
        AtLevel(AttributeData.GetIns.useRoleData.iLevel, () =>
        {
            GameServer.Player p = ServerPlayer();
            int vipExp = p.VipExp;
            p.VipExp = 0;                                                         // VIP 0 for the test (others raise it)
            GameLogic.Vip_Init();
            PlayerHost.RunUntil(() => false, 0.2f);                               // the request sent (it is asked once at a time)
            Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.VipLevel == 0 && MessageManager.instance.requestDict.Count == 0, 10));
            Assert.True(MainInterface.Click("CPermanentUI.upLocal ExpeditionPanel", () => TopIs("ExpeditionPanel")));
            Assert.Equal(stages[0].id, info.stage_id.ToString());
            Assert.Equal(stages[0].boss_id_array, info.boss_list.Select(b => b.id.ToString()).ToArray());
            Assert.True(MainInterface.Click("ExpeditionLevelItem.OnClick", () => TopIs("ExpeditionBossInfo")));
            Assert.Equal(stages[0].id, AttributeData.GetIns.sLevel_UseKey);
            PlayerHost.Call("CPermanentUI.backDeletLayer");

            // VIP 0 has no resets: the warning names the VIP level that has one, nothing is sent
            int resets = info.reset_count;
            Assert.True(MainInterface.Click("ExpeditionPanel.ButtonRefresh", () => PlayerHost.Live("CWarning") != null));
            Assert.True(MainInterface.Click("CWarning.FunctionCanel", () => PlayerHost.Live("CWarning") == null));
            Assert.Equal(resets, p.ExpResets);

            // with VIP 1 (the panel opened again) the reset costs the first tier's diamonds and counts one reset
            PlayerHost.Call("CPermanentUI.backDeletLayer");
            p.VipExp = 60;
            try
            {
                GameLogic.Vip_Init();
                Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.VipLevel >= 1, 10));
                Assert.True(MainInterface.Click("CPermanentUI.upLocal ExpeditionPanel", () => TopIs("ExpeditionPanel")));
                Ensure(2, GameLogic.GetLvCostList(BaseConfig.GetIns.expedition_refresh_cost)[info.reset_count + 1][0].count);
                int diamonds = p.Coins[2];
                Assert.True(MainInterface.Click("ExpeditionPanel.ButtonRefresh", () => PlayerHost.Live("CWarning") != null));
                Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => info.reset_count == resets + 1 && p.Coins[2] < diamonds));
                Assert.Equal(stages[0].id, info.stage_id.ToString());
            }
            finally { p.VipExp = vipExp; GameLogic.Vip_Init(); } // the VIP level of the role as it was
        });
    }

    // the stations' list (23000, sent at login) and a second dragon (the formation's own cannot garrison): dragon 202's
    // soul stones from the server, unlocked (11202)
    static void SecondDragon()
    {
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.expeditionNetInfo.stationed_dic.Count > 0, 10));
        DragonDataClass second = AttributeData.GetIns.GetCurrentDragon("202");
        if (!second.isActivate)
        {
            Home();
            GameServer.Handlers.Give(ServerPlayer(), 4, 202, second.propUnlockList[0].count);
            GameLogic.Bagpack_Init();
            Assert.True(PlayerHost.RunUntil(() => Count(202) >= second.propUnlockList[0].count, 10));
            GameLogic.Dragon_Unlock(202);
            Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.myDragonActivateList.Contains("202"), 10));
        }
    }

    // a station takes a dragon that is not in the formation (23001): the station shows the dragon and its buff;
    // withdrawing empties it
    [Fact]
    public void ExpeditionStationIsGarrisonedAndLeft()
    {
        ExpeditionNetInfo info = AttributeData.GetIns.expeditionNetInfo;
        GameServer.Player p = ServerPlayer();
        SecondDragon();
        AtLevel(AttributeData.GetIns.useRoleData.iLevel, () =>
        {
            Assert.True(MainInterface.Click("CPermanentUI.upLocal ExpeditionPanel", () => TopIs("ExpeditionPanel")));
            Assert.True(MainInterface.Click("ExpeditionStationItem.ButtonOpen", () => TopIs("ExpeditionGarrison")));
            ExpeditionGarrisonItem item = Top().GetComponentsInChildren<ExpeditionGarrisonItem>().First(i => i.dragonId == 202);
            item.ButtonGarrison();
            Assert.True(PlayerHost.RunUntil(() => info.stationed_dic[ExpeditionGarrison.stationId].dragon_id == 202, 10));
            Assert.Equal(202, p.Garrison[ExpeditionGarrison.stationId]);
            Assert.Contains("+", GameLogic.GetBuffTxt(ExpeditionGarrison.stationId));
            item.ButtonWithdraw();
            Assert.True(PlayerHost.RunUntil(() => info.stationed_dic[ExpeditionGarrison.stationId].dragon_id == -1, 10));
            Assert.False(p.Garrison.ContainsKey(ExpeditionGarrison.stationId));
        });
    }

    // the expedition's current stage is fought (11702 with the expedition's state): its opening dialogue is
    // read line by line and hands the battle back; a battle left unwon (11703) keeps the expedition at that stage
    [Fact]
    public void ExpeditionStageOpensWithItsStoryDialogue()
    {
        Home();
        List<GameLevel> stages = AttributeData.GetIns.allGameLevel_Dic[7];
        ExpeditionNetInfo info = AttributeData.GetIns.expeditionNetInfo;
        GameServer.Player p = ServerPlayer();
        Assert.True(PlayerHost.RunUntil(() => info.stationed_dic.Count > 0, 10)); // 23000, sent at login
        string stage = info.stage_id.ToString();
        Ensure(3, stages.First(l => l.id == stage).cost[1]);
        int stamina = p.Coins[3];
        Assert.True(MainInterface.Click("CPermanentUI.upLocal ExpeditionPanel", () => TopIs("ExpeditionPanel")));
        Assert.True(MainInterface.Click("ExpeditionLevelItem.OnClick", () => TopIs("ExpeditionBossInfo")));
        Assert.True(MainInterface.Click("ExpeditionBossInfo.ButtonStartGame", () => ExpeditionDragon.Instanse != null && ExpeditionDragon.Instanse.obj_Dragon[0].transform.childCount > 0));
        Assert.True(MainInterface.Click("ExpeditionDragon.upMapGo", () => Application.loadedLevelName == "BattleScene_1" && UI_Story_Controller.instance != null, 60));
        Assert.Equal(EBattleLevelStageType.Expedition, AttributeData.GetIns.currentBattleType);
        try
        {
            Assert.Equal(AttributeData.GetIns.mapToAtk_List.expedition_info.boss_list[0].max_hp, (int)BattleDataClass.enemyData.spawnBossList[0].hp);   // the server's boss at the role's level
            // the opening dialogue (stage -1) shows, its first speaker's box sliding in
            List<StoryInfo> lines = AttributeData.GetIns.getGameLevel().Story[-1];
            UI_Story_Talkbox_Controller[] boxes = UI_Story_Controller.instance.GetComponentsInChildren<UI_Story_Talkbox_Controller>(true);
            Assert.True(PlayerHost.RunUntil(() => UI_Story_Controller.instance.gameObject.activeSelf && boxes.Any(b => b.beReset), 60));
            PlayerHost.Call("UI_Story_Controller.StoryStart");
            Assert.Contains(boxes, b => b.Info == lines[0].Info && b.Activity);
            PlayerHost.Call("UI_Story_Controller.ReadNext");   // the other box slides in
            PlayerHost.Call("UI_Story_Controller.StoryStart");
            Assert.Contains(boxes, b => b.Info == lines[1].Info && b.Activity);
            float read = Time.realtimeSinceStartup;
            PlayerHost.Call("UI_Story_Controller.ReadNext");
            Assert.False(UI_Story_Controller.instance.gameObject.activeSelf);
            Assert.True(PlayerHost.RunUntil(() => Time.timeScale == 1, 10));   // the battle goes on after the countdown's 3, 2, 1
            Assert.True(Time.realtimeSinceStartup - read >= 1.2f);
            Assert.True(PlayerHost.RunUntil(() => UnityEngine.Object.FindObjectsOfType(typeof(EnemyBase)).Length > 0, 60)); // the first wave
        }
        finally { QuitBattle(); }
        Assert.Equal(EBattleLevelOverStage.BattleLevel_6, AttributeData.GetIns.iGameOverID);
        Assert.Equal(stage, info.stage_id.ToString());
        Assert.True(PlayerHost.RunUntil(() => p.InBattle == 0, 10));
        Assert.Equal(int.Parse(stage), p.ExpStage);
        Assert.Equal(stamina, p.Coins[3]);
    }

    // the world boss screen lays out its three bosses; a boss opens its description layer
    [Fact]
    public void WorldBossScreenOpensABossDescription()
    {
        AtLevel(AttributeData.GetIns.useRoleData.iLevel, () =>
        {
            Assert.True(MainInterface.Click("CPermanentUI.upLocal Panel_WorldBoss", () => TopIs("Panel_WorldBoss") && Top().GetComponentsInChildren<CWorldBossIte>().Length == 3));
            Assert.True(MainInterface.Click("CWorldBossIte.OnClick", () => TopIs("Panel_BossSm") && Top().GetComponentInChildren<CBossIcon>() != null));
        });
    }

    // the PVP dragon list shows its eight entries for dragon 201
    [Fact]
    public void PvpDragonListShowsItsEntries()
    {
        SecondDragon();
        AtLevel(AttributeData.GetIns.useRoleData.iLevel, () =>
        {
            Assert.True(MainInterface.Click("CPermanentUI.upLocal PvpDragonList", () => TopIs("PvpDragonList")));
            PvpDragonItem[] items = Top().GetComponentsInChildren<PvpDragonItem>().Where(i => i.dragonId == "201").ToArray();
            Assert.Equal(8, items.Length);

            // closed by its back button, the list no longer closes a layer when a later garrison (23001) is answered
            Assert.True(MainInterface.Click("PvpDragonList.Close", () => TopIs("MainMenuPanelUI") && PlayerHost.Live("PvpDragonList") == null));
            Assert.True(MainInterface.Click("CPermanentUI.upLocal ExpeditionPanel", () => TopIs("ExpeditionPanel")));
            Assert.True(MainInterface.Click("ExpeditionStationItem.ButtonOpen", () => TopIs("ExpeditionGarrison")));
            Top().GetComponentsInChildren<ExpeditionGarrisonItem>().First(i => i.dragonId == 202).ButtonGarrison();
            Assert.True(PlayerHost.RunUntil(() => !TopIs("ExpeditionGarrison") && MessageManager.instance.requestDict.Count == 0, 10));
            Assert.Equal("ExpeditionPanel", Top().name);
            Assert.True(MainInterface.Click("ExpeditionStationItem.ButtonOpen", () => TopIs("ExpeditionGarrison")));
            Top().GetComponentsInChildren<ExpeditionGarrisonItem>().First(i => i.dragonId == 202).ButtonWithdraw();
            Assert.True(PlayerHost.RunUntil(() => !ServerPlayer().Garrison.ContainsValue(202) && TopIs("ExpeditionPanel"), 10));
        });
    }

    // on the main menu the first guide starts; reading its last step saves the module (131)
    [Fact]
    public void NewbieGuideRunsAndSavesItsModule()
    {
        Home();
        UI_NewbieGuide_Controller guide = UI_NewbieGuide_Controller.getins;
        Assert.True(MainInterface.Click("CPDataUp.CheckMainMenuOnly", () => guide.gameObject.activeSelf && guide.guideModule == ENewbieModule.Wish));
        // each step: the typewriter's end reads its text over (its onFinished), then a click reads on
        PlayerHost.RunUntil(() => false, 2);
        PlayerHost.Call("UI_NewbieGuide_Message.OnMessageReadClick");
        Assert.True(guide.gameObject.activeSelf);
        PlayerHost.RunUntil(() => false, 2);
        Assert.True(MainInterface.Click("UI_NewbieGuide_Message.OnMessageReadClick", () => AttributeData.GetIns.newbieGuideList.Contains(ENewbieModule.Wish)));
        Assert.Contains((int)ENewbieModule.Wish, ServerPlayer().NewbieDone);
    }
}
