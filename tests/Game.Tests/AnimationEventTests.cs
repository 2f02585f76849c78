using UnityEngine;
using Xunit;

// The tutorial battle (level 500001) with its own scene roots: the guide's prompts, its drag area and its boss driver,
// whose boss show ends in the show clip's event
[Collection("game")]
public class AnimationEventTests : GameTest
{
    // J02: the tutorial holds the player until its first story, then prompts a drag that the player's drag hides; the
    // boss show's end brings its boss with the skill button; its end goes to Login, where the role signs back in
    [Fact]
    public void TheTutorialPromptsTheDragAndBringsItsBoss()
    {
        Application.LoadLevel("LoadingScene_Telvano");                  // the logo's newbie button (LogoSceneJumper.JumpScene)
        Assert.True(PlayerHost.RunUntil(() => BattleNewbieController.instance != null && BattleNewbieController.instance.gameObject.activeInHierarchy, 30));
        Assert.Equal(EBattleLevelStageType.Newbie, AttributeData.GetIns.currentBattleType);
        Assert.True(PlayerHost.RunUntil(() => GameObject.Find("heroDrag") != null, 10));      // after the first story
        Assert.True(BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove);
        PlayerHost.Call("TouchInput.Drag 0,-72");
        Assert.True(PlayerHost.RunUntil(() => GameObject.Find("heroDrag") == null, 2));       // the drag hides it (else 5 s)
        Assert.True(PlayerHost.RunUntil(() => Object.FindObjectsOfType<Boss>().Length > 0, 30));
        Assert.True(BattleSceneStaticRef.instance.BossShow.activeSelf);                       // shown before the boss came
        Assert.NotNull(PlayerHost.Live("UI_Battle_SkillController"));                        // the skill button shows with the boss
        EndsInLogin();
    }

    // the tutorial's boss shot down, its animation's end goes to Login, where the role signs back in
    public static void EndsInLogin()
    {
        Assert.True(PlayerHost.RunUntil(() => BattleStatic.m_LevelModel == E_LevelModel.stage_3, 60));
        PlayerHost.Live("telvano_helper").SendMessage("StageEnd");                           // the tutorial animation's end, as the host sends it
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.State() == "PlatformLgoin", 30));
        Assert.True(MainInterface.Click("LoginUIMaster.WXLogin", () => PlayerHost.State() == "SelectServer", 20));
        Assert.True(MainInterface.Click("UI_LoginPanel_ServerList.Button_EnterGame", () => PlayerHost.Live("CMainWorld") != null, 60));
        PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 10);
    }
}
