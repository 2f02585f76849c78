using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The game as the start command runs it: the host boots the logo scene and plays the start (sign-in, server,
// naming) against the game-server stand-in until the main interface shows. Job tests then click from there.
[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<MainInterface> { }

// each job test starts in the main city, whatever the test before it left open
[Collection("game")]
public abstract class GameTest
{
    protected GameTest() { MainInterface.Home(); }
}

public class MainInterface
{
    public MainInterface() : this(null) { }

    MainInterface(string _, [CallerFilePath] string here = "")
    {
        // the host finds src/ above the working folder, wherever the tests were built
        Directory.SetCurrentDirectory(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", "..")));
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DIR", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
        PlayerHost.Boot();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CMainWorld") != null, 120), "the start did not reach the main interface");
    }

    // back to the main city as its own buttons go: open warnings confirmed, then the main menu rebuilt over every layer
    public static void Home()
    {
        PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 10);
        for (int i = 0; i < 10 && PlayerHost.Live("CWarning") != null; i++)
        {
            PlayerHost.Call("CWarning.FunctionEnter");
            PlayerHost.RunUntil(() => false, 0.1f);
        }
        Assert.Equal("Maininterface", UnityEngine.Application.loadedLevelName);
        Click("CMainWorld.upMainAllBack", () => CPermanentUI.getPerInstance.getObj_Layer() != null && CPermanentUI.getPerInstance.getObj_Layer().name == "MainMenuPanelUI");
        PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 10);
    }

    // a click, then frames until the condition holds
    public static bool Click(string line, Func<bool> done, float seconds = 10)
    {
        PlayerHost.Call(line);
        return PlayerHost.RunUntil(done, seconds);
    }
}
