using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// rows of the client tables that the jobs read: a gear piece its task opens, an exchange item, the relive
// at VIP 0 with its shield, and texts that say what their callers do
[Collection("game")]
public class TableItemTests : GameTest
{
    // the server's own lock over its players (it answers on its own thread)
    static readonly object ServerLock = typeof(Handlers).GetField("players", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
    static Player Me { get { return Handlers.PlayerOf(AttributeData.GetIns.id); } }
    static int Held(int id) { BagItemBase b = GameData.me.Bag[id]; return b == null ? 0 : b.Count; }
    static int Gold { get { return GameData.me.Coins[CoinType.Gold].Count; } }
    static void Settle() { PlayerHost.RunUntil(() => false, 0.2f); Assert.True(PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 20)); }

    // the wing (EquipDataList activate_task 9001) stays shut while its task (type 9: two battles won) is open, whose button goes to level 1-1; done, the
    // detail's task button takes its award, then opens the piece (11302 type 4), whose level button reads its words
    [Fact]
    public void AGearPieceIsOpenedByItsTask()
    {
        lock (ServerLock) { Me.Roles = null; Me.TasksTaken.Remove(9001); Me.BattlesWon = 0; }
        GameLogic.Task_Init();                                   // the task list the main interface asks for
        Assert.True(MainInterface.Click("CPermanentUI.upLocal UI_Equipment_CharacterPanel", () => PlayerHost.Live("UI_Equipment_CharacterPanel") != null));
        Settle();
        Assert.False(AttributeData.GetIns.useRoleData.equipList[5].Unlock);
        Assert.True(MainInterface.Click("UI_Equipment_CharacterPanel.ShowEquipInfo 5", () => PlayerHost.Live("UI_Equipment_Detail") != null));
        Assert.True(MainInterface.Click("UI_Equipment_Detail.DoEquipTask", () => PlayerHost.Live("CReward") != null)); // not done: the button goes to the task's place (guide 1|100101, level 1-1's panel)
        PlayerHost.Call("CPermanentUI.backDeletLayer");
        Settle();
        Assert.False(AttributeData.GetIns.useRoleData.equipList[5].Unlock);

        lock (ServerLock) Me.BattlesWon = 2;
        GameLogic.Task_Init();
        Settle();
        UILabel task = PlayerHost.Live("UI_Equipment_Detail").transform.Find("labBtnTask").GetComponent<UILabel>();
        Assert.True(MainInterface.Click("UI_Equipment_CharacterPanel.ShowEquipInfo 5", () => task.text == "領取"), task.text); // done: the button takes the award (110130)
        Assert.True(MainInterface.Click("UI_Equipment_Detail.DoEquipTask", () => Me.TasksTaken.Contains(9001)));
        Settle();
        Assert.True(MainInterface.Click("UI_Equipment_Detail.DoEquipTask", () => AttributeData.GetIns.useRoleData.equipList[5].Unlock));
        UILabel button = PlayerHost.Live("UI_Equipment_Detail").transform.Find("labBtnLv").GetComponent<UILabel>();
        Assert.Equal("升級", button.text);                     // below the level cap the button levels the piece up
    }

    // an exchange item (use_type 8, a drop of level 1-2) used from the bag: its contents arrive in the reward box
    [Fact]
    public void AnExchangeItemIsUsedFromTheBag()
    {
        const int coupon = 140001;
        lock (ServerLock) Handlers.Give(Me, 3, coupon, 1);
        GameLogic.Bagpack_Init();
        Assert.True(PlayerHost.RunUntil(() => Held(coupon) > 0, 5));
        int had = Held(coupon), gold = Gold;
        Assert.True(MainInterface.Click("CPermanentUI.upLocal UI_Bagpack", () => UI_Bagpack_Script.instance != null));
        UI_Bagpack_Item row = null;
        Assert.True(PlayerHost.RunUntil(() => (row = Object.FindObjectsOfType<UI_Bagpack_Item>().FirstOrDefault(i => i.item != null && i.item.Id == coupon)) != null, 5));
        typeof(UI_Bagpack_Item).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Invoke(row, null);
        Assert.True(MainInterface.Click("UI_Item_Tips_Script.UseOne", () => Held(coupon) == had - 1 && Gold == gold + 1000));
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CWarning") != null, 5));   // the reward box (110109)
    }

    // level 1-3's boss kills a player dragged onto it: VIP 0 offers the relive at battle_relive_cost's
    // first price; taken, the relived player gets the shield (item 440003's skill, buff 92001005) and pays it
    [Fact]
    public void ADeathOffersTheReliveAndTheRelivedPlayerIsShielded()
    {
        foreach (string before in new[] { "100101", "100102" })
            if (CPermanentUI.getPerInstance.getMapSeLevel(before).grade == 0) BattleTests.Play(before);
        if (Me.Coins[2] < 20) { lock (ServerLock) Handlers.Give(Me, 1, 2, 20); }
        int diamonds = Me.Coins[2];
        BattleTests.StartBattle("100103");
        Assert.True(PlayerHost.RunUntil(() => BattleStatic.monsters.Exists(e => e is Boss) && PlayerManager.instance.GetComponent<PlayerControl>().AllowMove, 120));
        var stats = BattleDataClass.playerData.attDic.ToDictionary(a => a.Key, a => a.Value.sumData);
        Assert.NotEmpty(stats);
        PlayerHost.Call("TouchInput.Drag 0,216");                  // 3 units up, onto the boss
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("UI_Battle_Relive") != null, 120));
        UILabel cost = PlayerHost.Live("UI_Battle_Relive").transform.Find("labCost").GetComponent<UILabel>();
        Assert.Equal(GameData.battleReliveCost[0], cost.text);
        Assert.True(MainInterface.Click("UI_Battle_Relive.ButtonEnter", () => PlayerManager.instance.GetComponent<Absorb>() != null, 10));
        Assert.Equal(stats, BattleDataClass.playerData.attDic.ToDictionary(a => a.Key, a => a.Value.sumData));   // the relived player keeps its attributes
        BattleTests.QuitBattle();
        Assert.Equal(diamonds - int.Parse(GameData.battleReliveCost[0]), Me.Coins[2]);   // the relive paid at the settlement
    }
}
