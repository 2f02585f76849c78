using Xunit;

[Collection("game")]
public class StartTests
{
    // J01, J02, J04, J06, J07: a first run's tutorial battle (it marks the first login done) handing over to Login,
    // sign-in, status list, server choice, 1001 login, naming (1002), main interface
    [Fact]
    public void TheStartSignsInNamesTheRoleAndReachesTheMainInterface()
    {
        Assert.Equal("Maininterface", UnityEngine.Application.loadedLevelName);
        Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("first_login", 0));
        Assert.True(GameLogic.loginState);
        Assert.NotEqual(GameData.localKey, GameData.privateKey);
        Assert.False(string.IsNullOrEmpty(AttributeData.GetIns.playerName));
        Assert.Same(AttributeData.GetIns.roleDataDic[103], AttributeData.GetIns.useRoleData);
    }

    // the new role's login (1001) offers the one-yuan pack on the main menu and lists the role itself among friends
    [Fact]
    public void ANewRoleIsOfferedTheOneYuanPackAndListsItself()
    {
        Assert.Equal(1, AttributeData.GetIns.isBuyOneYuan);
        Assert.True(MainInterface.Click("CMainWorld.upMainAllBack", () => PlayerHost.Live("CPDataUp") != null));
        Assert.True(((CPDataUp)PlayerHost.Live("CPDataUp")).OneBuyPanel.activeSelf);
        Assert.Contains(CPermanentUI.getPerInstance.rankingWorld_List, f => f.uid == AttributeData.GetIns.iUIID);
    }
}
