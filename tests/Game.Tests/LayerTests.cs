using System.Linq;
using UnityEngine;
using Xunit;

// the layer stack under a share, the spokesperson's lines, the relogin's dragon request and the device's
// report at the start (back to map and the pet compose are checked in BattleTests and GrowthTests)
[Collection("game")]
public class LayerTests : GameTest
{
    static string Top() { GameObject top = CPermanentUI.getPerInstance.getObj_Layer(); return top == null ? "-" : top.name; }

    // the rankings' share opens its view over the layers; when the share completes it goes, the rankings stay on
    // top and one back press returns to the main menu
    [Fact]
    public void AShareOverTheRankingsLeavesOneBackPressToTheMenu()
    {
        Assert.True(MainInterface.Click("CPermanentUI.upLocal Panel_AllPhb", () => Top() == "Panel_AllPhb"));
        var ranking = (CRankingAllDataLayer)PlayerHost.Live("CRankingAllDataLayer");
        Assert.True(MainInterface.Click("CRankingAllDataLayer.AtkScoreClick", () => ranking.rankingTemp != null));
        int shares = NativeDevice.Calls.Count(c => c.Contains("sharePhoto"));
        Assert.True(MainInterface.Click("CRankingAllDataLayer.upShare", () => NativeDevice.Calls.Count(c => c.Contains("sharePhoto")) > shares && PlayerHost.Live("CShareLayer") == null));
        Assert.Equal("Panel_AllPhb", Top());
        Assert.True(MainInterface.Click("CMainWorld.upMainBack", () => Top() == "MainMenuPanelUI"));
    }

    // the spokesperson's mail, task, daily task and activity lines lead to their screens (their guide links)
    [Fact]
    public void SpokespersonLinesOpenTheirScreens()
    {
        var screens = new[] { (SpokesModule.Email, "MailPanel"), (SpokesModule.Task, "Panel_TaskNew"), (SpokesModule.Daily, "Panel_TaskNew"), (SpokesModule.Activity, "UI_Activity_TempletList") };
        foreach (var (module, screen) in screens)
        {
            MainInterface.Home();
            Assert.True(MainInterface.Click("CPermanentUI.upLayerUp " + AttributeData.GetIns.spokesList[module].link, () => Top() == screen), module.ToString());
        }
    }

    // logout, then signing in again: the role's login asks for its dragons (11201) again
    [Fact]
    public void ASignInAfterLogoutAsksForTheRolesDragons()
    {
        Assert.True(MainInterface.Click("CMainWorld.upRess", () => PlayerHost.Live("CMain_RoleIcon") != null));
        Assert.True(MainInterface.Click("CMain_RoleIcon.upKey_R", () => PlayerHost.Live("CWarning") != null));
        Assert.True(MainInterface.Click("CWarning.FunctionEnter", () => PlayerHost.State() == "PlatformLgoin", 20));
        Assert.False(CTool.bSocketOneDragon);   // the gate of the once-a-session request is open again
        Assert.True(MainInterface.Click("LoginUIMaster.WXLogin", () => PlayerHost.State() == "SelectServer", 20));
        Assert.True(MainInterface.Click("UI_LoginPanel_ServerList.Button_EnterGame", () => PlayerHost.Live("CMainWorld") != null && MessageManager.instance.requestDict.Count == 0, 60));
        Assert.True(CTool.bSocketOneDragon);    // sent with the login
    }

    // the device reports its hardware as the app starts, so the login screen's start has read it: the quality is set
    [Fact]
    public void TheLoginScreenReadsTheDevicesReportAtTheStart()
    {
        Assert.True(GameData.CapacityCheckPassed);
        Assert.Equal("1", PlayerPrefs.GetString("IsSetQuality"));
    }
}
