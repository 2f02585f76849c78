using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// the dragon skill panel's level-ups (11203) up to the dragons' top level, and a level-up the server refuses
public class SkillLevelTests : GameTest
{
    static int Gold { get { return GameData.me.Coins[CoinType.Gold].Count; } }
    static DragonSkillInfo Skill { get { return GrowthTests.Dragon("201").curSkillId[0]; } }
    static T Field<T>(Component c, string name) { return (T)c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c); }
    static CWarning_TimeTxt[] Timed() { return Object.FindObjectsOfType<CWarning_TimeTxt>(); }

    // dragon 201 at the dragons' top level and quality on the server (as feeding and advancing would leave it), its
    // skill's panel opened from the nest with gold for it; the dragon and its skill put back after
    static void AtTop(System.Action<DragonSkillPanel> test)
    {
        int top = GrowthTests.Dragon("201").maxLevel, level = 0, quality = 0, skill = Skill.skillLv;
        GrowthTests.SetDragon(201, d => { level = d.level; quality = d.quality; d.level = top; d.quality = 5; }, d => d.nowLevel == top);
        try
        {
            GrowthTests.Give(1, 1, 10000);
            GrowthTests.OpenNest("201");
            GrowthTests.Nest<DragonSkillItem>(3, x => x.id == 0).ButtonSkill();
            Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("DragonSkillPanel") != null, 10));
            test((DragonSkillPanel)PlayerHost.Live("DragonSkillPanel"));
        }
        finally
        {
            GrowthTests.SetDragon(201, d => { d.level = level; d.quality = quality; foreach (dynamic k in d.skills) k.level = skill; }, d => d.nowLevel == level);
        }
    }

    // each level-up the panel offers raises the skill one level for its row's learn cost, with the success words, until
    // the panel shows the top (dragon_max_level)
    [Fact]
    public void EachOfferedSkillLevelUpSucceedsToTheTop()
    {
        AtTop(panel =>
        {
            string words = TextClientInfo.GetIns.GetText("200007");
            Assert.False(string.IsNullOrEmpty(words));
            while (Field<UISprite>(panel, "lvUpButton").gameObject.activeSelf)
            {
                int lv = Skill.skillLv, gold = Gold;
                int cost = costClass.GetList(new DragonSkillStrcutInfo(Skill.skillID + lv.ToString("D2")).m_sLearnCost)[0].count;
                CWarning_TimeTxt[] before = Timed();
                PlayerHost.Call("DragonSkillPanel.ButtonSkillLvUp");
                Assert.True(PlayerHost.RunUntil(() => Timed().Except(before).Any(t => t.sName == words), 10));
                Assert.True(PlayerHost.RunUntil(() => Skill.skillLv == lv + 1 && Gold == gold - cost, 20));
            }
            Assert.Equal(GrowthTests.Dragon("201").maxLevel, Skill.skillLv);
            Assert.True(Field<UISprite>(panel, "lvMaxButton").gameObject.activeSelf);
        });
    }

    // the server's gold short of the learn cost while the client's still shows enough: the refusal (403) shows
    // ErrorInfoList's words in a warning, no success words, and no gold is taken
    [Fact]
    public void ARefusedSkillLevelUpShowsTheRefusalAndTakesNoGold()
    {
        AtTop(panel =>
        {
            string words = ErrorInfo.GetIns.GetErrorText("2109");
            Assert.False(string.IsNullOrEmpty(words));
            int lv = Skill.skillLv, gold = Gold, had;
            int cost = costClass.GetList(new DragonSkillStrcutInfo(Skill.skillID + lv.ToString("D2")).m_sLearnCost)[0].count;
            lock (GrowthTests.ServerLock) { had = GrowthTests.Me.Coins[1]; GrowthTests.Me.Coins[1] = cost - 1; }
            try
            {
                CWarning_TimeTxt[] before = Timed();
                CWarning w = null;
                PlayerHost.Call("DragonSkillPanel.ButtonSkillLvUp");
                Assert.True(PlayerHost.RunUntil(() => (w = Object.FindObjectsOfType<CWarning>().FirstOrDefault()) != null && MessageManager.instance.requestDict.Count == 0, 10));
                Assert.Equal(words, w.transform.Find("Label_sm").GetComponent<UILabel>().text);
                Assert.DoesNotContain(Timed().Except(before), t => t.sName == TextClientInfo.GetIns.GetText("200007"));
                Assert.Equal(cost - 1, GrowthTests.Me.Coins[1]);
                Assert.Equal(lv, Skill.skillLv);
                Assert.Equal(gold, Gold);
                PlayerHost.Call("CWarning.FunctionEnter");
            }
            finally { lock (GrowthTests.ServerLock) GrowthTests.Me.Coins[1] = had; }
        });
    }
}
