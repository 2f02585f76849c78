using UnityEngine;
using Xunit;

// The table rows the jobs read: the endless run's enemy levels, the dragons' skills, the star and quality growth,
// the mood's words. Each through the screens a player uses, with the growth and battle tests' steps.
[Collection("game")]
public class TableGrowthTests : GameTest
{
    // the endless run's second loop: its waves come 10 levels up (EnemyLvDataList), beyond the first loop's
    [Fact]
    public void AnEndlessRunPlaysItsSecondLoop()
    {
        BattleModesTests.AtLevel(10, () =>
        {
            BattleModesTests.Ensure(3, int.Parse(BaseConfig.GetIns.endless_consume));
            BattleModesTests.StartEndlessRun();
            Transform player = BattleSceneStaticRef.instance.Me.transform;
            Assert.True(PlayerHost.RunUntil(() => player.GetComponent<PlayerControl>().AllowMove, 10));
            PlayerHost.Call("TouchInput.Drag 0,-144");   // the player below the enemies' way in (their views have no position)
            Assert.True(PlayerHost.RunUntil(() => BattleStatic.loopTimes == 1 && BattleStatic.monsters.Exists(m => m && m.enemyData.lv == 11), 120));
            BattleModesTests.QuitBattle();
        });
    }

    // the ridden dragon's skill button makes its skill's flash (its view), whose helper sends the skill's damage
    // to the enemies; for dragon 201 and for dragon 202
    [Fact]
    public void EachDragonsSkillButtonFiresItsSkill()
    {
        GrowthTests.Unlock202();
        try
        {
            FiresItsSkill(201);
            FiresItsSkill(202);
        }
        finally { Ride(201); }
    }

    static void Ride(int dragon)
    {
        lock (GrowthTests.ServerLock) foreach (var d in GrowthTests.Me.Dragons) d.ison = d.id == dragon;
    }

    static void FiresItsSkill(int dragon)
    {
        Ride(dragon);
        BattleTests.StartBattle();
        Assert.True(PlayerHost.RunUntil(() => BattleStatic.monsters.Count > 0 && DragonSkillManager.instance.m_Skill_SP != null, 20));
        Skill_SP skill = DragonSkillManager.instance.m_Skill_SP;
        Assert.StartsWith(GrowthTests.Dragon(dragon.ToString()).curSkillId[0].skillID, skill.m_DragonSkillStrcutInfo.m_sID);
        float damage = 0;
        BattleEvent hit = (go, e) => damage = (float)e.Arg["damage"];
        BattleMsgCenter.ReleaseSkillHandler += hit;
        try { Assert.True(MainInterface.Click("UI_Battle_SkillController.OnClick", () => damage > 0, 5)); }
        finally { BattleMsgCenter.ReleaseSkillHandler -= hit; }
        Assert.NotNull(skill.m_GObjSkillFlash.GetComponent<DragonSkillHelper>());
        BattleModesTests.QuitBattle();
    }

    // a star-up and a quality advance each raise the dragon's four stats and its ability (the shown gain)
    [Fact]
    public void AStarUpAndAQualityAdvanceRaiseTheDragonsStats()
    {
        GrowthTests.SetDragon(201, d => { d.stars = 1; d.quality = 1; d.level = 1; d.exp = 0; }, d => d.nowStarLv == 1 && d.nowQtLv == 1 && d.nowLevel == 1);
        DragonDataClass was = GrowthTests.Dragon("201");
        GrowthTests.Give(4, 201, System.Math.Max(0, was.propStarList[0].count - GrowthTests.Held(201)));
        GrowthTests.Give(3, 60201, System.Math.Max(0, was.propFoodList[0].count - GrowthTests.Held(60201)));
        GrowthTests.OpenNest("201");
        Assert.True(MainInterface.Click("DragonMainAll.ButtonOpenStar", () => PlayerHost.Live("DragonStarPage") != null));
        GrowthTests.Nest<DragonStarPage>(1).ButtonStarUp();
        Assert.True(PlayerHost.RunUntil(() => GrowthTests.Dragon("201").nowStarLv == 2, 20));
        Raised(was);

        GrowthTests.FeedTo("201", GrowthTests.Dragon("201").nowQtUpNeedLv);
        was = GrowthTests.Dragon("201");
        GrowthTests.Give(1, 1, was.propQtList[0].count);
        GrowthTests.Advance();
        Assert.True(PlayerHost.RunUntil(() => GrowthTests.Dragon("201").nowQtLv == 2, 20));
        Raised(was);
    }

    static void Raised(DragonDataClass was)
    {
        DragonDataClass now = GrowthTests.Dragon("201");
        Assert.True(now.hp > was.hp && now.atk > was.atk && now.defense > was.defense && now.element > was.element);
        int gain = now.ability_int - was.ability_int;
        string power = TextClientInfo.GetIns.GetText("100042");
        Assert.True(gain > 0);
        Assert.True(PlayerHost.RunUntil(() => System.Array.Exists(Object.FindObjectsOfType<CWarning_TimeUp>(), w => w.sName.StartsWith(power) && w.sName.EndsWith(gain.ToString())), 5));
    }

    // the feel page names the dragon's mood with a word (DragonFeelDataList name after the level's own word)
    [Fact]
    public void TheMoodReadsAWord()
    {
        Assert.DoesNotContain("feel", Mood(0f));
        Assert.Equal(TextClientInfo.GetIns.GetText("920101"), Mood(0.5f));
    }

    static string Mood(float favorability)
    {
        GrowthTests.SetDragon(201, d => d.favorability = favorability, d => d.feelLv == (int)(favorability * 2f) + 1);
        GrowthTests.OpenNest("201");
        Assert.True(MainInterface.Click("DragonMainAll.ButtonOpenFeel", () => PlayerHost.Live("DragonFeelPage") != null));
        var label = typeof(DragonFeelPage).GetField("feelingType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        string text = ((UILabel)label.GetValue(GrowthTests.Nest<DragonFeelPage>(1))).text;
        Assert.NotEmpty(text);
        return text;
    }
}
