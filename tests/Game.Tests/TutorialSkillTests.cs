using UnityEngine;
using Xunit;

// The tutorial battle (level 500001): its guide's skill prompt after the fourth wave, the skill button's tap, its boss
[Collection("game")]
public class TutorialSkillTests : GameTest
{
    // J02: the fourth wave's end shows the skill prompt with the skill button before any boss; a tap on the button fires
    // the skill and ends the prompt (the guide's story after the skill's use), and the tutorial goes on to its boss
    [Fact]
    public void TheTutorialsSkillPromptShowsAfterFourWavesAndItsUseGoesOnToTheBoss()
    {
        int waves = 0, afterSkill = 0;
        BattleEvent waveEnd = (g, e) => waves = (int)e.Arg["count"];
        BattleEvent story = (g, e) => afterSkill += (int)e.Arg["state"] == -102 ? 1 : 0;
        Application.LoadLevel("LoadingScene_Telvano");                  // the logo's newbie button (LogoSceneJumper.JumpScene)
        Assert.True(PlayerHost.RunUntil(() => BattleNewbieController.instance != null && BattleNewbieController.instance.gameObject.activeInHierarchy, 30));
        BattleMsgCenter.MobWaveEndHandler += waveEnd;
        BattleMsgCenter.ShowDialogHandler += story;
        try
        {
            Assert.True(PlayerHost.RunUntil(() => GameObject.Find("heroDrag") != null, 10));
            PlayerHost.Call("TouchInput.Drag 0,-72");
            Assert.True(PlayerHost.RunUntil(() => GameObject.Find("ShowSkill") != null, 30));
            Assert.Equal(4, waves);
            Assert.NotNull(PlayerHost.Live("UI_Battle_SkillController"));
            Assert.Empty(Object.FindObjectsOfType<Boss>());
            PlayerHost.RunUntil(() => false, 0.1f);
            PlayerHost.Live("UI_Battle_SkillController").SendMessage("OnClick");   // a tap: each script on the button takes it
            Assert.Equal(1, BattleDataClass.playerData.useSkillTimes);
            Assert.Null(GameObject.Find("ShowSkill"));
            Assert.True(PlayerHost.RunUntil(() => Object.FindObjectsOfType<Boss>().Length > 0, 30));
            Assert.Equal(1, afterSkill);
        }
        finally
        {
            BattleMsgCenter.MobWaveEndHandler -= waveEnd;
            BattleMsgCenter.ShowDialogHandler -= story;
        }
        AnimationEventTests.EndsInLogin();
    }
}
