using UnityEngine;
using Xunit;

// The tutorial battle (level 500001) with its own scene roots: the guide's prompts, its drag area and its boss driver,
// whose boss show ends in the show clip's event
[Collection("game")]
public class AnimationEventTests : GameTest
{
    // the tutorial holds the player until its first story, then prompts a drag that the player's drag hides; the
    // fourth wave's end shows the skill prompt with the skill button before any boss, and a tap on the button fires the
    // skill and ends the prompt (the guide's story after the skill's use); the boss show's end brings its boss with the
    // skill button; its end goes to Login, where the role signs back in
    [Fact]
    public void TheTutorialPromptsTheDragAndTheSkillAndBringsItsBoss()
    {
        int waves = 0, afterSkill = 0;
        BattleEvent waveEnd = (g, e) => waves = (int)e.Arg["count"];
        BattleEvent story = (g, e) => afterSkill += (int)e.Arg["state"] == -102 ? 1 : 0;
        Application.LoadLevel("LoadingScene_Telvano");                  // the logo's newbie button (LogoSceneJumper.JumpScene)
        Assert.True(PlayerHost.RunUntil(() => BattleNewbieController.instance != null && BattleNewbieController.instance.gameObject.activeInHierarchy, 30));
        Assert.Equal(EBattleLevelStageType.Newbie, AttributeData.GetIns.currentBattleType);
        BattleMsgCenter.MobWaveEndHandler += waveEnd;
        BattleMsgCenter.ShowDialogHandler += story;
        try
        {
            Assert.True(PlayerHost.RunUntil(() => GameObject.Find("heroDrag") != null, 10));      // after the first story
            Assert.True(BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove);
            PlayerHost.Call("TouchInput.Drag 0,-72");
            Assert.True(PlayerHost.RunUntil(() => GameObject.Find("heroDrag") == null, 2));       // the drag hides it (else 5 s)
            Assert.True(PlayerHost.RunUntil(() => GameObject.Find("ShowSkill") != null, 30));
            Assert.Equal(4, waves);
            Assert.NotNull(PlayerHost.Live("UI_Battle_SkillController"));
            Assert.Empty(Object.FindObjectsOfType<Boss>());
            PlayerHost.RunUntil(() => false, 0.1f);
            PlayerHost.Live("UI_Battle_SkillController").SendMessage("OnClick");   // a tap: each script on the button takes it
            Assert.Equal(1, BattleDataClass.playerData.useSkillTimes);
            Assert.Null(GameObject.Find("ShowSkill"));
            Assert.True(PlayerHost.RunUntil(() => Object.FindObjectsOfType<Boss>().Length > 0, 30));
            Assert.True(BattleSceneStaticRef.instance.BossShow.activeSelf);                       // shown before the boss came
            Assert.NotNull(PlayerHost.Live("UI_Battle_SkillController"));                        // the skill button shows with the boss
            Assert.Equal(1, afterSkill);
        }
        finally
        {
            BattleMsgCenter.MobWaveEndHandler -= waveEnd;
            BattleMsgCenter.ShowDialogHandler -= story;
        }
        // the tutorial's boss shot down, its animation's end goes to Login, where the role signs back in
        Assert.True(PlayerHost.RunUntil(() => BattleStatic.m_LevelModel == E_LevelModel.stage_3, 60));
        PlayerHost.Live("telvano_helper").SendMessage("StageEnd");                           // the tutorial animation's end, as the host sends it
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.State() == "PlatformLgoin", 30));
        Assert.True(MainInterface.Click("LoginUIMaster.WXLogin", () => PlayerHost.State() == "SelectServer", 20));
        Assert.True(MainInterface.Click("UI_LoginPanel_ServerList.Button_EnterGame", () => PlayerHost.Live("CMainWorld") != null, 60));
        PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 10);
    }
}
