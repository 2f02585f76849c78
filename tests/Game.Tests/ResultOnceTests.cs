using UnityEngine;
using Xunit;

// a battle is settled once: a won level's result (11703) is not sent or shown again after a logout and a login
[Collection("game")]
public class ResultOnceTests : GameTest
{
    [Fact]
    public void AWonLevelIsNotSettledAgainAfterALogin()
    {
        BattleTests.Play();
        Assert.True(MainInterface.Click("CReward_AtkEnd.upMenu_0", () => PlayerHost.Live("CReward_AtkEnd") == null));
        AccountTests.LogOut();
        int replies = 0;
        GameLogic.GameLogicDelegateNoPam counter = () => replies++;
        GameLogic.Delegate.OnGameLevelResponseOver += counter;
        try
        {
            AccountTests.SignInAgain();
            PlayerHost.RunUntil(() => false, 3);
        }
        finally { GameLogic.Delegate.OnGameLevelResponseOver -= counter; }
        Assert.Equal(0, replies);                               // no 11703 answered
        Assert.Null(PlayerHost.Live("CReward_AtkEnd"));         // no result opened
    }
}
