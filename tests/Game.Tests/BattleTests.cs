using GameServer;
using UnityEngine;
using Xunit;

// main-line levels from the chapter map: level panel, formation, the battle, settlement, sweep and resets
[Collection("game")]
public class BattleTests : GameTest
{
    const string Level = "100101";

    static Player Me { get { return Handlers.PlayerOf(AttributeData.GetIns.id); } }
    // the client's record of the level (the message type is in both the game and the server stand-in)
    static int Times { get { return CPermanentUI.getPerInstance.getMapSeLevel(Level).times; } set { CPermanentUI.getPerInstance.getMapSeLevel(Level).times = value; } }
    static int Grade { get { return CPermanentUI.getPerInstance.getMapSeLevel(Level).grade; } }
    static int Fresh { get { return CPermanentUI.getPerInstance.getMapSeLevel(Level).freshtimes; } }
    static GameObject Top() { return CPermanentUI.getPerInstance.getObj_Layer(); }
    static int Diamonds { get { return GameData.me.Coins[CoinType.Diamond].Count; } }

    // the chapter map (CPDataUp.upMapGo), then the level's button (CLevel_Btn_Item.ClickIntoLevel): its panel.
    // The panel is taken from the layer stack: with the views' flat blanks, CReward.upChlid hides laber_ListAll[4]'s
    // parent, which is the panel itself (in the prefab it is a sub-panel)
    internal static CReward OpenLevel(string level = Level, string levelType = "CommonClick")
    {
        PlayerHost.Call("CMainWorld.upMainAllBack");
        Assert.True(MainInterface.Click("CPDataUp.upMapGo", () => PlayerHost.Live("CLevel_Btn_Item") != null && ((CLevel_Btn_Item)PlayerHost.Live("CLevel_Btn_Item")).m_sLevelId != "" && CPermanentUI.getPerInstance.iGameChapterID != 0));
        PlayerHost.Call("CLevel_menu_C." + levelType);                   // the map's level type (ELEVELTYPE)
        if (!System.Array.Exists(Object.FindObjectsOfType(typeof(CLevel_Btn_Item)), o => ((CLevel_Btn_Item)o).m_sLevelId == level))
            PlayerHost.Call("CLevel_menu_C.PreviousMapClick");             // the map opens at the newest chapter reached (2, locked)
        foreach (CLevel_Btn_Item item in Object.FindObjectsOfType(typeof(CLevel_Btn_Item)))
            if (item.m_sLevelId == level && item.gameObject.activeInHierarchy) item.ClickIntoLevel();
        Assert.True(PlayerHost.RunUntil(() => Top() != null && Top().name == "Panel_Reward", 5));
        PlayerHost.Frame();
        return Top().GetComponent<CReward>();
    }

    // Go on the level panel (its exit animation's event, upMoveActEnd, opens the formation), Go on the formation: 11702, the battle
    // scene, the waves; the battle's end goes back to the main interface, which settles with 11703
    internal static void Play(string level = Level, string levelType = "CommonClick")
    {
        StartBattle(level, levelType);
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CReward_AtkEnd") != null, 120));
    }

    internal static void StartBattle(string level = Level, string levelType = "CommonClick")
    {
        if (Me.Coins[3] < 10)                                     // stamina for the level (other tests spend it too)
        {
            Handlers.Give(Me, 1, 3, 50);
            GameLogic.GetAllMoney();
            Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.useRoleData.iUse_Physical >= 10, 5));
        }
        CReward panel = OpenLevel(level, levelType);
        panel.upMenu_Map();
        typeof(CReward).GetMethod("upMoveActEnd", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(panel, null); // the exit animation's event
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CFormation") != null, 5));
        Assert.True(MainInterface.Click("CFormation.upMapGo", () => Application.loadedLevelName == "BattleScene_1", 20));
    }

    // level 1-1 is played from the chapter map: the waves pass, the result comes back from the server, and the
    // achievement screen's list is pushed with the win
    [Fact]
    public void MainLineLevelIsPlayedAndSettled()
    {
        Me.BattlesWon = 0;                                     // the first achievement (one battle won) not done yet
        Me.AchievementsTaken.Remove(1);
        GameLogic.InitAchievementList();
        Assert.True(PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0 && !AttributeData.GetIns.achievementDic[1].BeDone, 5));
        int times = Times, stamina = Me.Coins[3], gold = Me.Coins[1], level = Me.Level;
        Play();
        Assert.Equal(times - 1, Times);
        Assert.Equal(15, Grade);                           // cleared, no relive, no boss, hp kept
        Assert.Equal(System.Math.Max(stamina - 5, System.Math.Min(int.Parse(BaseConfig.GetIns.vitality_max), stamina - 5 + 10 * (Me.Level - level))), Me.Coins[3]); // the level's cost (CombatDataList cost 1|3|5), level-ups' physical_award up to vitality_max
        Assert.True(Me.Coins[1] >= gold + 100);                  // stage_award's gold
        Assert.Contains(AttributeData.GetIns.sInfoGameLevel_List, s => s.copyid == 100102); // the next level opened
        Assert.Equal(EBattleLevelOverStage.BattleLevel_Success, AttributeData.GetIns.iGameOverID);
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.achievementDic[1].BeDone, 5)); // pushed (21000) with the win
    }

    // the exp a win pays takes the role past its level's cumulative exp (RoleUpgradeDataList): the server levels it
    // up with the new level's stamina award, and the result's star animation opens the level-up layer, which sets the
    // client's level from the role's exp
    [Fact]
    public void TheWinsExpLevelsTheRoleUp()
    {
        RoleData role = AttributeData.GetIns.useRoleData;
        int level = role.iLevel;
        Me.Exp = role.exp_List[level - 1] - 1;                    // one exp short of the next level
        Me.Coins[3] = 20;
        GameLogic.GetAllMoney();
        Assert.True(PlayerHost.RunUntil(() => role.iRole_Exp == Me.Exp && role.iUse_Physical == 20, 5));
        int stamina = Me.Coins[3];
        Play();
        Assert.Equal(level + 1, Me.Level);
        Assert.Equal(stamina - 5 + 10, Me.Coins[3]);               // the level's cost, then physical_award
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CRoleMapLevelUp") != null, 30)); // after the result's stars' events
        Assert.Equal(level + 1, role.iLevel);
        PlayerHost.Call("CRoleMapLevelUp.upDelet");
    }

    // the result's "back to map" opens the chapter map of the level played over the result, in the same main
    // scene: it is not loaded again, so the battle is settled once
    [Fact]
    public void BackToMapShowsTheChapterMapOnce()
    {
        Play();
        Component world = PlayerHost.Live("CMainWorld");
        int panels = Object.FindObjectsOfType<CTextureThisUp>().Length;
        Assert.True(MainInterface.Click("CReward_AtkEnd.upMenu_0", () => Top() != null && Top().name == "Panel_LevelBack"));
        PlayerHost.RunUntil(() => false, 3);
        Assert.Same(world, PlayerHost.Live("CMainWorld"));
        Assert.Null(PlayerHost.Live("CReward_AtkEnd"));
        Assert.Equal(panels - 1, Object.FindObjectsOfType<CTextureThisUp>().Length);   // the result's screen panel is gone: no later reply reopens it
        Assert.Equal("Panel_LevelBack", Top().name);
        Assert.Equal(new GameLevel(Level).chapter_id, CPermanentUI.getPerInstance.iGameChapterID.ToString());
        Assert.True(MainInterface.Click("CMainWorld.upMainBack", () => Top() != null && Top().name == "MainMenuPanelUI")); // the main menu stayed under the map
    }

    // the waves bring the level's enemies (MonsterRefreshDataList); the gun's bullets (gun_201, bullet_201) meet
    // them (2D contacts) and kill them: each kill counts with its score (EnemyDataList score of 101) and the hits make a
    // combo (HitTimesDataList) on the combo label; the battle is then settled (the server's 11703 reply)
    [Fact]
    public void EnemiesShotByTheGunAreCountedAndScoredIntoTheSettlement()
    {
        StartBattle();
        Assert.True(PlayerHost.RunUntil(() => LevelAccount.GetIns().killMonsters > 0, 30));
        int kills = LevelAccount.GetIns().killMonsters;
        Assert.Equal(10 * kills, LevelAccount.GetIns().killMonstersScore);
        Assert.Equal(kills, BattleDataClass.killedMonstersTable["101"]);
        UILabel combo = GameObject.Find("UI Root").transform.Find("ComboCount").GetComponent<UILabel>();
        Assert.True(PlayerHost.RunUntil(() => combo.text != "" && int.Parse(combo.text) > 0, 10));
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CReward_AtkEnd") != null, 120));
        Assert.True(CPermanentUI.getPerInstance.rData_List[CPermanentUI.getPerInstance.rData_List.Count - 1][0].iNumCount >= 10 * kills);
    }

    // the enemies that reach the player hurt it (contact damage: atk * kick_hurt); a drag on the battle screen
    // moves the player by the finger's way (PlayerControl, once the entry has given the control)
    [Fact]
    public void EnemiesTouchingThePlayerHurtItAndADragMovesIt()
    {
        StartBattle();
        Assert.True(PlayerHost.RunUntil(() => BattleDataClass.playerData.maxHP > 0 && BattleDataClass.playerData.hp < BattleDataClass.playerData.maxHP, 30));
        Transform player = BattleSceneStaticRef.instance.Me.transform;
        Assert.True(PlayerHost.RunUntil(() => player.GetComponent<PlayerControl>().AllowMove, 10));
        Vector3 at = player.position;
        Assert.True(MainInterface.Click("TouchInput.Drag 144,72", () => player.position != at, 5));
        PlayerHost.RunUntil(() => false, 1);
        Assert.Equal(at.x + 2f, player.position.x, 1);           // 144 px at 10 / 720 units a pixel
        Assert.Equal(at.y + 1f, player.position.y, 1);
        QuitBattle();
    }

    // the skill button fires the dragon's skill (Skill_SP, counted in the result); a click during its cooldown is refused
    [Fact]
    public void TheSkillButtonFiresTheSkillOnceACooldown()
    {
        StartBattle();
        Assert.True(PlayerHost.RunUntil(() => DragonSkillManager.instance.m_Skill_SP != null, 10));   // the player's skills are made
        PlayerHost.Frame();
        Assert.True(MainInterface.Click("UI_Battle_SkillController.OnClick", () => BattleDataClass.playerData.useSkillTimes == 1, 5));
        PlayerHost.Call("UI_Battle_SkillController.OnClick");
        PlayerHost.RunUntil(() => false, 1);
        Assert.Equal(1, BattleDataClass.playerData.useSkillTimes);
        QuitBattle();
    }

    // pause, then continue (the countdown resumes the battle and the player can be dragged again), then pause and
    // quit on the pause menu: the battle ends as a defeat, settled with the defeat result
    [Fact]
    public void PauseThenQuitEndsTheBattleWithTheDefeatResult()
    {
        StartBattle();
        Assert.True(PlayerHost.RunUntil(() => BattleStatic.monsters.Count > 0, 20));
        Transform player = BattleSceneStaticRef.instance.Me.transform;
        Assert.True(PlayerHost.RunUntil(() => player.GetComponent<PlayerControl>().AllowMove, 10));
        Assert.True(MainInterface.Click("UI_Battle_OtherController.ButtonPause", () => PlayerHost.Live("UI_Battle_Quit") != null));
        Assert.True(MainInterface.Click("UI_Battle_Quit.ButtonContinue", () => Time.timeScale == 1f, 5));
        Vector3 at = player.position;
        Assert.True(MainInterface.Click("TouchInput.Drag 144,72", () => player.position != at, 5));
        Assert.True(MainInterface.Click("UI_Battle_OtherController.ButtonPause", () => PlayerHost.Live("UI_Battle_Quit") != null));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(MainInterface.Click("UI_Battle_Quit.ButtonQuit", () => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CReward_AtkEndSb") != null, 60));
        Assert.Null(PlayerHost.Live("CReward_AtkEnd"));
    }

    // the pause menu's quit, then frames until the defeat result shows
    internal static void QuitBattle()
    {
        Assert.True(MainInterface.Click("UI_Battle_OtherController.ButtonPause", () => PlayerHost.Live("UI_Battle_Quit") != null));
        Assert.True(MainInterface.Click("UI_Battle_Quit.ButtonQuit", () => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CMainWorld") != null, 60));
        Assert.True(PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0 && PlayerHost.Live("CReward_AtkEndSb") != null, 20));
    }

    // level 1-3's second wave waits for its enemies to die, then its boss (CombatDataList boss_id 102) comes
    // after its dialog with its HP bar, above the player (its view's position); the boss shot down ends the level, counted as such
    // in the result (11703: the boss star), the player never moved
    [Fact]
    public void TheBossComesAfterTheWaveAndItsDeathWinsTheLevel()
    {
        foreach (string before in new[] { "100101", "100102" })   // each opens the next
            if (CPermanentUI.getPerInstance.getMapSeLevel(before).grade == 0) Play(before);
        StartBattle("100103");
        EnemyBase boss = null;
        Assert.True(PlayerHost.RunUntil(() => (boss = BattleStatic.monsters.Find(e => e is Boss)) != null, 60));  // the gun clears the wave
        Assert.Equal("102", boss.enemyData.id);
        Assert.NotEqual(E_LevelModel.stage_3, BattleStatic.m_LevelModel);
        UILabel bar = UI_ViewBossHP.getIns.transform.Find("bossLab").GetComponent<UILabel>();
        float seen = 0;                                                  // its HP bar, seen above 0 and falling as the gun hits
        Assert.True(PlayerHost.RunUntil(() => boss.hp < boss.maxHp && boss.hp > 0 && bar.text == (int)(seen = boss.hp) + "/" + (int)boss.maxHp, 30));
        Assert.True(PlayerHost.RunUntil(() => boss.hp < seen && boss.hp > 0 && bar.text == (int)boss.hp + "/" + (int)boss.maxHp, 10));
        Assert.True(PlayerHost.RunUntil(() => BattleDataClass.awardData.killboss == 1, 120));   // shot down, its death animation over
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CReward_AtkEnd") != null, 120));
        Assert.Equal(15, CPermanentUI.getPerInstance.getMapSeLevel("100103").grade);
    }

    // a challenge level (the map's challenge type) has no award before it is cleared perfectly; cleared with every
    // star it is marked perfect (11703) and its challenge_award is taken (11711), once
    [Fact]
    public void AChallengeLevelClearedPerfectlyGivesItsAwardOnce()
    {
        const string challenge = "300101";
        var server = Me.Stages[int.Parse(challenge)];
        Assert.False(server.perfect);
        CReward panel = OpenLevel(challenge, "ChallengeClick");
        Assert.Equal((int)ELEVELTYPE.CHALLENGE_LEVEL, AttributeData.GetIns.iLevel_UseKey);
        int diamonds = Diamonds;
        panel.GetChallengeReward();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CWarning_TimeTxt") != null, 5));
        Assert.False(server.have_received);

        Play(challenge, "ChallengeClick");
        Assert.True(server.perfect);
        Assert.True(CPermanentUI.getPerInstance.getMapSeLevel(challenge).perfect);
        Assert.True(MainInterface.Click("CReward_AtkEnd.upMenu_0", () => Top() != null && Top().name == "Panel_LevelBack" && PlayerHost.Live("CLevel_Btn_Item") != null && ((CLevel_Btn_Item)PlayerHost.Live("CLevel_Btn_Item")).m_sLevelId == challenge));
        ((CLevel_Btn_Item)PlayerHost.Live("CLevel_Btn_Item")).ClickIntoLevel();
        Assert.True(PlayerHost.RunUntil(() => Top().name == "Panel_Reward", 5));
        Assert.True(MainInterface.Click("CReward.GetChallengeReward", () => Diamonds == diamonds + 50 && PlayerHost.Live("CWarning") != null));
        Assert.True(server.have_received);
        Assert.True(CPermanentUI.getPerInstance.getMapSeLevel(challenge).have_received);
        PlayerHost.Call("CWarning.FunctionEnter");
        Assert.True(MainInterface.Click("CReward.GetChallengeReward", () => MessageManager.instance.requestDict.Count == 0));
        PlayerHost.RunUntil(() => false, 1);
        Assert.Equal(diamonds + 50, Diamonds);                                  // challenge_award 1|2|50, taken once
    }

    // after a three-star result one star_full_award card is given (StageInfo.gift); the result's star panel
    // (Panel_SSS) buys the other cards for the sum of their prices in diamonds (11706), once
    [Fact]
    public void TheOtherStarCardsAreBoughtOnceFromTheResult()
    {
        Play();
        int gift = CPermanentUI.getPerInstance.getMapSeLevel(Level).gift, diamonds = Diamonds, price = 0;
        Assert.NotEqual(0, gift);
        string[] cards = new GameLevel(Level).star_full_award.ConvertAll(c => c.iNumCount.ToString()).ToArray();
        for (int i = 0; i < cards.Length; i++) if ((gift >> i & 1) == 0) price += int.Parse(cards[i]);
        if (diamonds < price)
        {
            Me.Coins[2] = diamonds = price; // the server's purse, shown after the next bag refresh
            GameLogic.Bagpack_Init();
            Assert.True(PlayerHost.RunUntil(() => Diamonds == price, 5));
        }
        Assert.True(MainInterface.Click("CReward_AtkEnd.new3S", () => PlayerHost.Live("CWarning_SSS") != null));
        Assert.True(MainInterface.Click("CWarning_SSS.upMenu_1", () => Diamonds == diamonds - price && PlayerHost.Live("CWarning_TimeTxt") != null));
        Assert.Equal((1 << cards.Length) - 1, CPermanentUI.getPerInstance.getMapSeLevel(Level).gift);
        Assert.True(MainInterface.Click("CReward_AtkEnd.new3S", () => PlayerHost.Live("CWarning_SSS") != null));
        Assert.True(MainInterface.Click("CWarning_SSS.upMenu_1", () => PlayerHost.Live("CWarning_SSS") == null));
        PlayerHost.RunUntil(() => false, 1);
        Assert.Equal(diamonds - price, Diamonds);                       // nothing left to buy
    }

    // a three-star level is swept once: without tickets the wipe_item_price items pay (after a warning)
    [Fact]
    public void SweepTakesAnAttemptAndTheItemsAndShowsTheRewards()
    {
        if (Grade != 15) Play();
        int wipe = int.Parse(GameData.baseConfig["wipe_item_price"].Split('|')[1]);
        Me.Items.Remove(110001);                                 // no sweep ticket (level 1-2 drops one): the sweep takes the wipe item
        Handlers.Give(Me, 3, wipe, 5);
        GameLogic.Bagpack_Init();
        Assert.True(PlayerHost.RunUntil(() => GameData.me.Bag[wipe] != null && GameData.me.Bag[wipe].Count >= 5, 5));
        int times = Times, items = Me.Items[wipe];

        CReward panel = OpenLevel();
        panel.upMenu_1Atk();
        Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => PlayerHost.Live("CSweep") != null));
        Assert.Equal(times - 1, Times);
        Assert.Equal(items - 5, Me.Items.TryGetValue(wipe, out int left) ? left : 0);
    }

    // with no attempts left the panel offers the reset (11708) for diamonds; VIP 0 allows one reset a day
    [Fact]
    public void ResetGivesBackTheAttemptsOnceAtVipZero()
    {
        int vipExp = Me.VipExp;
        Me.VipExp = 0;                                           // VIP 0 for the test (others raise it)
        Handlers.Give(Me, 1, 2, 20);                             // the first reset's diamonds
        GameLogic.Vip_Init();
        GameLogic.Bagpack_Init();
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.VipLevel == 0 && Diamonds == Me.Coins[2] && MessageManager.instance.requestDict.Count == 0, 10));
        try
        {
            Me.Stages[100101].times = Me.Stages[100101].freshtimes = 0; // the day's attempts are used up, no reset taken
            CPermanentUI.getPerInstance.getMapSeLevel(Level).freshtimes = 0;
            Times = 0;
            CReward panel = OpenLevel();
            Assert.False(panel.buton_Go.gameObject.activeSelf);
            int diamonds = Diamonds;
            panel.BtnRefreshAtkTime();
            Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => Times == 10));
            Assert.True(PlayerHost.RunUntil(() => Diamonds == diamonds - 20, 5));  // stage_refresh_cost's first tier
            Assert.True(panel.buton_Go.gameObject.activeSelf);
            Me.Stages[100101].times = 0;
            Times = 0;
            diamonds = Diamonds;
            // the allowance is used: the VIP offer shows, nothing is charged
            panel.BtnRefreshAtkTime();
            Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CWarning") != null, 5));
            Assert.Equal(0, Times);
            Assert.Equal(diamonds, Diamonds);
            Assert.Equal(Fresh, Me.Stages[100101].freshtimes);
            while (PlayerHost.Live("CWarning") != null) { PlayerHost.Call("CWarning.deletThis"); PlayerHost.Frame(); }
        }
        finally { Me.VipExp = vipExp; GameLogic.Vip_Init(); Me.Stages[100101].times = 10; Times = 10; }
    }
}
