using GameServer;
using UnityEngine;
using Xunit;

// J09-J13: main-line levels from the chapter map: level panel, formation, the battle, settlement, sweep and resets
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
    static CReward OpenLevel(string level = Level)
    {
        PlayerHost.Call("CMainWorld.upMainAllBack");
        Assert.True(MainInterface.Click("CPDataUp.upMapGo", () => PlayerHost.Live("CLevel_Btn_Item") != null && ((CLevel_Btn_Item)PlayerHost.Live("CLevel_Btn_Item")).m_sLevelId != ""));
        foreach (CLevel_Btn_Item item in Object.FindObjectsOfType(typeof(CLevel_Btn_Item)))
            if (item.m_sLevelId == level && item.gameObject.activeInHierarchy) item.ClickIntoLevel();
        Assert.True(PlayerHost.RunUntil(() => Top() != null && Top().name == "Panel_Reward", 5));
        PlayerHost.Frame();
        return Top().GetComponent<CReward>();
    }

    // Go on the level panel (its exit animation's event, upMoveActEnd, opens the formation), Go on the formation: 11702, the battle
    // scene, the waves; the battle's end goes back to the main interface, which settles with 11703
    static void Play(string level = Level)
    {
        StartBattle(level);
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CReward_AtkEnd") != null, 120));
    }

    static void StartBattle(string level = Level)
    {
        if (Me.Coins[3] < 10)                                     // stamina for the level (other tests spend it too)
        {
            Handlers.Give(Me, 1, 3, 50);
            GameLogic.GetAllMoney();
            Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.useRoleData.iUse_Physical >= 10, 5));
        }
        CReward panel = OpenLevel(level);
        panel.upMenu_Map();
        typeof(CReward).GetMethod("upMoveActEnd", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(panel, null); // the exit animation's event
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CFormation") != null, 5));
        Assert.True(MainInterface.Click("CFormation.upMapGo", () => Application.loadedLevelName == "BattleScene_1", 20));
    }

    // J09: level 1-1 is played from the chapter map: the waves pass, the result comes back from the server
    [Fact]
    public void MainLineLevelIsPlayedAndSettled()
    {
        int times = Times, stamina = Me.Coins[3], gold = Me.Coins[1], level = Me.Level;
        Play();
        Assert.Equal(times - 1, Times);
        Assert.Equal(15, Grade);                           // cleared, no relive, no boss, hp kept
        Assert.Equal(System.Math.Max(stamina - 5, System.Math.Min(100, stamina - 5 + 10 * (Me.Level - level))), Me.Coins[3]); // the level's cost (CombatDataList cost 1|3|5), level-ups' physical_award up to vitality_max
        Assert.True(Me.Coins[1] >= gold + 100);                  // stage_award's gold
        Assert.Contains(AttributeData.GetIns.sInfoGameLevel_List, s => s.copyid == 100102); // the next level opened
        Assert.Equal(EBattleLevelOverStage.BattleLevel_Success, AttributeData.GetIns.iGameOverID);
    }

    // J09: the exp a win pays takes the role past its level's cumulative exp (RoleUpgradeDataList): the server levels it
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
        Assert.True(MainInterface.Click("CReward_AtkEnd.upActEndXing", () => PlayerHost.Live("CRoleMapLevelUp") != null, 5));
        Assert.Equal(level + 1, role.iLevel);
        PlayerHost.Call("CRoleMapLevelUp.upDelet");
    }

    // J11: the waves bring the level's enemies (MonsterRefreshDataList); one killed (the damage a hit ends in, as
    // EnemyBase.SetDamage applies it: the engine stand-in has no 2D trigger contacts for the bullets) counts as a
    // kill with its score, and the score reaches the settlement (the server's 11703 reply)
    [Fact]
    public void AKilledEnemyIsCountedAndScoredIntoTheSettlement()
    {
        StartBattle();
        Assert.True(PlayerHost.RunUntil(() => BattleStatic.monsters.Count > 0, 20));
        EnemyBase enemy = BattleStatic.monsters[0];
        Assert.Equal("101", enemy.enemyData.id);
        enemy.SetEnemyHp(new QtResult { value = -enemy.maxHp / 2, source = EnumDamageSource.Normal });
        Assert.Equal(enemy.maxHp / 2, enemy.hp);
        Assert.Equal(0, LevelAccount.GetIns().killMonsters);
        enemy.SetEnemyHp(new QtResult { value = -enemy.maxHp, source = EnumDamageSource.Normal });
        Assert.Equal(1, LevelAccount.GetIns().killMonsters);
        Assert.Equal(10, LevelAccount.GetIns().killMonstersScore);   // EnemyDataList score of 101
        Assert.Equal(1, BattleDataClass.killedMonstersTable["101"]);
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CReward_AtkEnd") != null, 120));
        var summary = CPermanentUI.getPerInstance.rData_List[CPermanentUI.getPerInstance.rData_List.Count - 1][0];
        // the running score (EnemyBase.OnDead) plus the level's account (kill score + gems) * score rate 1 + combo 0
        Assert.Equal(10 + 10, summary.iNumCount);
    }

    // J12: level 1-3's second wave waits for its enemies to die, then its boss (CombatDataList boss_id 102) comes
    // after its dialog; the boss killed ends the level, counted as such in the result (11703: the boss star)
    [Fact]
    public void TheBossComesAfterTheWaveAndItsDeathWinsTheLevel()
    {
        foreach (string before in new[] { "100101", "100102" })   // each opens the next
            if (CPermanentUI.getPerInstance.getMapSeLevel(before).grade == 0) Play(before);
        StartBattle("100103");
        EnemyBase boss = null;
        Assert.True(PlayerHost.RunUntil(() =>
        {
            foreach (EnemyBase e in BattleStatic.monsters.ToArray())
                if (e is Boss) boss = e;
                else e.SetEnemyHp(new QtResult { value = -e.maxHp, source = EnumDamageSource.Normal });
            return boss != null;
        }, 60));
        Assert.Equal("102", boss.enemyData.id);
        Assert.NotEqual(E_LevelModel.stage_3, BattleStatic.m_LevelModel);
        boss.SetEnemyHp(new QtResult { value = -boss.maxHp, source = EnumDamageSource.Normal });
        Assert.Equal(0, boss.hp);
        Assert.True(PlayerHost.RunUntil(() => BattleDataClass.awardData.killboss == 1, 20));   // its death animation over
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CReward_AtkEnd") != null, 120));
        Assert.Equal(15, CPermanentUI.getPerInstance.getMapSeLevel("100103").grade);
    }

    // J13: after a three-star result one star_full_award card is given (StageInfo.gift); the result's star panel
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

    // J13: a three-star level is swept once: without tickets the wipe_item_price items pay (after a warning)
    [Fact]
    public void SweepTakesAnAttemptAndTheItemsAndShowsTheRewards()
    {
        if (Grade != 15) Play();
        int wipe = int.Parse(GameData.baseConfig["wipe_item_price"].Split('|')[1]);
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

    // J13: with no attempts left the panel offers the reset (11708) for diamonds; VIP 0 allows one reset a day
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
