using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// "next level" from a won level's result, with one dragon and no friend, starts the next battle at once: the
// earlier result's screen panel (CTextureThisUp, kept across scenes, which opens a result on each settlement) goes, so
// the next battle opens one result
[Collection("game")]
public class ResultHolderTests : GameTest
{
    [Fact]
    public void NextLevelFromAResultOpensOneResult()
    {
        if (AttributeData.GetIns.mapDragon_UI_List.Count > 1)
            GrowthTests.SetDragon(202, d => d.isget = false, d => !d.isActivate);   // one dragon
        var all = (Dictionary<string, Player>)GrowthTests.ServerLock;
        Dictionary<Player, string> names;
        lock (all) names = all.Values.Where(p => p != GrowthTests.Me && p.Nickname != "").ToDictionary(p => p, p => p.Nickname);
        try
        {
            lock (all) foreach (Player p in names.Keys) p.Nickname = "";   // no friend: no other named role on the server
            GameLogic.GetFriendInfo();   // the list as the game refreshes it after the first dragon
            Assert.True(PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0 && CPermanentUI.getPerInstance.rankingWorld_List.Count == 1, 10));
        }
        finally { lock (all) foreach (var n in names) n.Key.Nickname = n.Value; }

        BattleTests.Play();
        int holders = Object.FindObjectsOfType<CTextureThisUp>().Length;
        Assert.True(MainInterface.Click("CReward_AtkEnd.upMenu_2", () => Application.loadedLevelName == "BattleScene_1", 20));   // the next level's battle at once
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("CReward_AtkEnd") != null, 120));
        PlayerHost.RunUntil(() => false, 2);
        Assert.Single(Object.FindObjectsOfType<CReward_AtkEnd>());   // one result
        Assert.Equal(holders, Object.FindObjectsOfType<CTextureThisUp>().Length);
        Assert.Equal("100102", AttributeData.GetIns.sLevel_UseKey);
    }
}
