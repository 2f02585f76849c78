using System.Linq;
using System.Reflection;
using Xunit;

[Collection("game")]
public class StartTests
{
    // a first run's tutorial battle (it marks the first login done) handing over to Login,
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

    // a city building's press animates its door (a Main3DMod model of the city) over the hidden menu; the door's
    // click opens the building's screen
    [Fact]
    public void ACityBuildingPressOpensItsScreen()
    {
        MainInterface.Home();
        Assert.True(PlayerHost.RunUntil(() => CPermanentUI.getPerInstance.main3DMod_List.Count > 0, 5)); // the menu has started
        PlayerHost.Call("CPDataUp.OnEquipmentPress");
        CMenuGo door = UnityEngine.Object.FindObjectsOfType<CMenuGo>().First(m => m.name == "zc_tjp_men");
        Assert.Same(door.GetComponent<UnityEngine.Animator>(), CPermanentUI.getPerInstance.main3DMod_List["zc_tjp_men"]);
        Assert.False(string.IsNullOrEmpty(door.sUILayerGo_Name));
        typeof(CMenuGo).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(door, null);
        Assert.True(PlayerHost.RunUntil(() => CPermanentUI.getPerInstance.getObj_Layer().name == door.sUILayerGo_Name, 5));
        MainInterface.Home();
    }
}
