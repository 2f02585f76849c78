using GameServer;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// dragons, playable roles, equipment and pets, against the server stand-in. Each test goes through the
// buttons a player clicks from the main interface; each screen opens as a main-menu button (CMenuGo) opens its layer.
public class GrowthTests : GameTest
{
    // the server's own lock over its players (it answers on its own thread)
    internal static readonly object ServerLock = typeof(Handlers).GetField("players", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
    internal static Player Me { get { return Handlers.PlayerOf(AttributeData.GetIns.id); } }
    internal static int Held(int id) { BagItemBase b = GameData.me.Bag[id]; return b == null ? 0 : b.Count; }
    static int Gold { get { return GameData.me.Coins[CoinType.Gold].Count; } }

    // the server gives items (type 3/4) or gold (type 1); the bag refresh each reply makes shows them
    internal static void Give(int type, int id, int n)
    {
        Settle();   // a bag request still out would swallow this one
        if (n == 0) return;
        int had = type == 1 ? Gold : Held(id);
        lock (ServerLock) Handlers.Give(Me, type, id, n);
        GameLogic.Bagpack_Init();
        Assert.True(PlayerHost.RunUntil(() => (type == 1 ? Gold : Held(id)) == had + n, 20));
    }

    // frames until the requests sent are answered (and the bag refresh after them)
    internal static void Settle()
    {
        PlayerHost.RunUntil(() => false, 0.2f);
        Assert.True(PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 20));
    }

    internal static DragonDataClass Dragon(string id) { return AttributeData.GetIns.GetCurrentDragon(id); }

    // the server's state of a dragon set for a test, then the game's own list request (11201) until it shows
    internal static void SetDragon(int id, System.Action<dynamic> set, System.Func<DragonDataClass, bool> shown)
    {
        Settle();
        lock (ServerLock) set(Me.Dragons.Find(d => d.id == id));   // (the server has its own copy of the message types)
        GameLogic.Dragon_Init();
        Assert.True(PlayerHost.RunUntil(() => shown(Dragon(id.ToString())), 20));
    }

    // the role's level on both sides: the server's state, and the client's as a battle's level-up popup sets it
    // (CRoleMapLevelUp.upChild); a dragon's level is capped by it
    static void RoleLevel(int level)
    {
        lock (ServerLock) Me.Level = level;
        AttributeData.GetIns.useRoleData.upRoleData(level);
    }

    // the nest's own script `depth` objects under the layer (the view filler gives the feel page's toy slots blank
    // pages of their own, deeper down: they aren't the ones a player sees)
    internal static T Nest<T>(int depth, System.Predicate<T> match = null) where T : Component
    {
        DragonMainAll nest = (DragonMainAll)PlayerHost.Live("DragonMainAll");
        return System.Array.Find(nest.GetComponentsInChildren<T>(), x => x.gameObject.activeInHierarchy && Depth(x.transform, nest.transform) == depth && (match == null || match(x)));
    }
    static int Depth(Transform t, Transform top) { return t == top ? 0 : 1 + Depth(t.parent, top); }

    // the main menu's dragon button (CMenuGo "DragonMain": upGoToLayer finds no nest open, so the layer opens by
    // name), then the page's arrows to the dragon
    internal static void OpenNest(string id)
    {
        Open("DragonMain", "DragonMainPage");
        for (int i = 0; i < 10 && AttributeData.GetIns.currentDragon != id; i++)
        {
            Nest<DragonMainPage>(1).ButtonChangeDragonNext();
            PlayerHost.RunUntil(() => false, 0.8f);   // the page takes no other switch for 0.6 s
        }
        Assert.Equal(id, AttributeData.GetIns.currentDragon);
        Settle();
        PlayerHost.RunUntil(() => false, 0.5f);   // the page fills its skills 0.4 s after it opens
    }

    // the list (11201), paging to a locked dragon, and its soul stones unlocking it (11202 type 1)
    [Fact]
    public void DragonListPagesToALockedDragonAndUnlocksIt()
    {
        if (Me.Dragons.Exists(d => d.id == 202)) SetDragon(202, d => d.isget = false, d => !d.isActivate); // locked again
        OpenNest("201");
        Assert.True(Dragon("201").isActivate);
        Assert.False(Dragon("202").isActivate);
        Assert.Equal("202", GameLogic.GetDragonForwardIndex("201", true));
        Unlock202();
        Assert.Contains("202", AttributeData.GetIns.myDragonActivateList);
    }

    internal static void Unlock202()
    {
        OpenNest("202");
        if (Dragon("202").isActivate) return;
        Give(4, 202, Dragon("202").propUnlockList[0].count - Held(202));
        Nest<DragonMainPage>(1).ButtonActivate();
        Assert.True(PlayerHost.RunUntil(() => Dragon("202").isActivate && Held(202) == 0, 20));
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("DragonActivate") != null, 10));
    }

    // feeds the dragon up to `level` on the level page; the role is raised meanwhile, as the dragon can't pass it
    internal static void FeedTo(string id, int level)
    {
        int role = AttributeData.GetIns.useRoleData.iLevel;
        RoleLevel(System.Math.Max(role, level + 1));
        while (Dragon(id).nowLevel < level)
        {
            int exp = Dragon(id).exp;
            Feed(id, 60202);
            Assert.True(Dragon(id).exp > exp);
        }
        RoleLevel(role);
    }

    // the level page's slot of that food held down for one food, then the page closed: the food eaten is sent
    // (11202 type 4)
    static void Feed(string id, int food)
    {
        Give(3, food, 1);   // before the nest opens: the slots count the bag as they're made
        OpenNest(id);
        Assert.True(MainInterface.Click("DragonMainAll.ButtonOpenLevel", () => PlayerHost.Live("DragonLevelPage") != null));
        DragonLevelFoodItem slot = Nest<DragonLevelFoodItem>(3, x => x.foodId == food);
        int held = Held(food);
        slot.ButtonPress();
        PlayerHost.RunUntil(() => false, 0.1f);
        slot.ButtonRelease();
        Assert.True(MainInterface.Click("DragonMainAll.ButtonCloseLevel", () => Held(food) == held - 1, 20));
        Settle();
    }

    // food eaten goes to the dragon's exp (11202 type 4), the food leaves the bag
    [Fact]
    public void FeedingFoodRaisesTheDragonsExp()
    {
        int role = AttributeData.GetIns.useRoleData.iLevel;
        RoleLevel(System.Math.Max(role, Dragon("201").nowLevel + 2));
        int exp = Dragon("201").exp;
        Feed("201", 60001);
        Assert.True(Dragon("201").exp > exp);
        RoleLevel(role);
    }

    // the star table's soul stones buy the next star (11202 type 2); without them the page's warning
    [Fact]
    public void SoulStonesRaiseTheDragonsStarAndTooFewChangeNothing()
    {
        int max = Dragon("201").maxStarLv;
        SetDragon(201, d => d.stars = System.Math.Min(d.stars, max - 1), d => d.nowStarLv < max); // a star to go
        lock (ServerLock) Me.Items.Remove(201);                                                    // no soul stones held
        GameLogic.Bagpack_Init();
        Assert.True(PlayerHost.RunUntil(() => Held(201) == 0, 20));
        OpenNest("201");
        int star = Dragon("201").nowStarLv;
        Assert.True(MainInterface.Click("DragonMainAll.ButtonOpenStar", () => PlayerHost.Live("DragonStarPage") != null));
        Nest<DragonStarPage>(1).ButtonStarUp();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CWarning") != null, 10));
        Assert.Equal(star, Dragon("201").nowStarLv);
        PlayerHost.Call("CWarning.FunctionCanel");
        Give(4, 201, Dragon("201").propStarList[0].count - Held(201));
        Give(3, 60201, System.Math.Max(0, Dragon("201").propFoodList[0].count - Held(60201)));
        OpenNest("201");   // the bag's refresh closes the star page
        Assert.True(MainInterface.Click("DragonMainAll.ButtonOpenStar", () => PlayerHost.Live("DragonStarPage") != null));
        Nest<DragonStarPage>(1).ButtonStarUp();
        Assert.True(PlayerHost.RunUntil(() => Dragon("201").nowStarLv == star + 1 && Held(201) == 0, 20));
    }

    // a dragon at its quality's level takes the quality table's gold to advance (11202 type 3); below it, no
    [Fact]
    public void QualityAdvancesOnlyAtTheQualitysLevel()
    {
        SetDragon(201, x => { x.quality = 1; x.level = 1; x.exp = 0; }, x => x.nowLevel == 1 && x.nowQtUpNeedLv > 1); // below its quality's level
        DragonDataClass d = Dragon("201");
        int qt = d.nowQtLv, gold = Gold;
        Advance();
        Settle();
        Assert.Equal(qt, Dragon("201").nowQtLv);
        Assert.Equal(gold, Gold);
        FeedTo("201", d.nowQtUpNeedLv);
        Give(1, 1, Dragon("201").propQtList[0].count);
        int cost = Dragon("201").propQtList[0].count, had = Gold;
        Advance();
        Assert.True(PlayerHost.RunUntil(() => Dragon("201").nowQtLv == qt + 1, 20));
        Assert.True(PlayerHost.RunUntil(() => Gold == had - cost, 20));
    }

    // at a quality whose row names a trial task (up_quality_task, a type-6 task), the quality page offers the
    // trial's level instead of the advance; its battle (11702 opens the 6xxxxx level) and settlement go back to the nest,
    // the task done
    [Fact]
    public void TheDragonTrialIsFoughtAndLeadsBackToTheNest()
    {
        SetDragon(201, x => x.quality = 2, x => x.nowQtLv == 2 && x.qualityTask == "6001");
        if (Me.Coins[3] < 10)                                                                     // stamina for the level
        {
            lock (ServerLock) Handlers.Give(Me, 1, 3, 50);
            GameLogic.GetAllMoney();
            Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.useRoleData.iUse_Physical >= 10, 5));
        }
        OpenNest("201");
        Assert.True(MainInterface.Click("DragonMainAll.ButtonOpenQuality", () => PlayerHost.Live("DragonQualityPage") != null));
        Assert.False(AttributeData.GetIns.taskDragonAdvDic[6001].BeDone);
        Assert.True(MainInterface.Click("DragonQualityPage.ButtonChallenge", () => Application.loadedLevelName == "BattleScene_1", 20));
        Assert.Equal(EBattleLevelStageType.DragonTrial, AttributeData.GetIns.currentBattleType);
        Assert.True(PlayerHost.RunUntil(() => Application.loadedLevelName == "Maininterface" && PlayerHost.Live("DragonMainAll") != null, 120));
        Assert.True(PlayerHost.RunUntil(() => AttributeData.GetIns.taskDragonAdvDic[6001].BeDone, 20));
        Assert.DoesNotContain(Object.FindObjectsOfType<DragonMainPage>(), p => p.transform.parent.GetComponent<DragonFeelFoodItem>() != null);   // no page of its own in a feel item
    }

    // the quality page shows the advance's cost; its button opens the advance panel, whose button sends
    internal static void Advance()
    {
        OpenNest("201");
        Assert.True(MainInterface.Click("DragonMainAll.ButtonOpenQuality", () => PlayerHost.Live("DragonQualityPage") != null));
        Assert.Equal(Dragon("201").propQtList[0].count.ToString(), AccountTests.Field<UILabel>(Nest<DragonQualityPage>(1), "costVal").text);
        Nest<DragonQualityPage>(1).ButtonQuality();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("DragonQuality") != null, 10));
        PlayerHost.Call("DragonQuality.ButtonQuality");
    }

    // a toy raises affection (11202 type 8); a fondle takes one of the day's fondles and gives exp (type 9)
    [Fact]
    public void ToysRaiseAffectionAndFondlingGivesExp()
    {
        SetDragon(201, d => { d.favorability = 0; d.fondle_times = System.Math.Max(d.fondle_times, 1); }, d => d.fondle_times > 0 && d.feelHeart < 10);
        Give(3, 60003, 1);   // before the nest opens: the slots count the bag as they're made
        OpenNest("201");
        int times = Dragon("201").fondle_times;
        // the fondle button sends once the dragon's model (under the prefab's objDragon_List entry "view_20") has its Animator
        Assert.True(MainInterface.Click("DragonMainPage.ButtonAnimation", () => Dragon("201").fondle_times == times - 1, 20));
        string feel = Dragon("201").nowFeelId;
        int toys = Held(60003);
        Assert.True(MainInterface.Click("DragonMainAll.ButtonOpenFeel", () => PlayerHost.Live("DragonFeelPage") != null));
        Nest<DragonFeelFoodItem>(3, x => x.foodId == 60003).ButtonFeel();
        Assert.True(PlayerHost.RunUntil(() => Dragon("201").nowFeelId != feel && Held(60003) == toys - 1, 20));
    }

    // the element panel shows whom the dragon's element beats and loses to (BaseConfig element_*_restraint)
    [Fact]
    public void ElementPanelListsTheRestraints()
    {
        OpenNest("201");
        Nest<DragonMainPage>(1).ButtonElement();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("DragonElementPanel") != null, 10));
        var panel = (DragonElementPanel)PlayerHost.Live("DragonElementPanel");
        var up = (List<int>)typeof(DragonElementPanel).GetField("restraintUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(panel);
        Assert.Equal(new List<int> { 3 }, up); // DB2: dragon 201 is element 1, element_1_restraint is "2;3"
        PlayerHost.Call("DragonElementPanel.Close");
    }

    static RoleData Role(int job) { return AttributeData.GetIns.roleDataDic[job]; }

    // the main menu's role button (CMenuGo "UI_Equipment_CharacterPanel"), the role browser on it
    static void OpenRoles()
    {
        Open("UI_Equipment_CharacterPanel", "UI_Role_UnlockPanel");
    }

    // the browser's right arrow to the role
    static void Browse(int job)
    {
        var field = typeof(UI_Role_UnlockPanel).GetField("roleData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        for (int i = 0; i < 10 && ((RoleData)field.GetValue(PlayerHost.Live("UI_Role_UnlockPanel"))).job_id != job; i++)
            PlayerHost.Call("UI_Role_UnlockPanel.ChangeRight");
        Assert.Equal(job, ((RoleData)field.GetValue(PlayerHost.Live("UI_Role_UnlockPanel"))).job_id);
    }

    // the role list (11405), renting a locked role for its price (11406, after the price's confirm) and
    // riding it (11407), then back
    [Fact]
    public void ALockedRoleIsRentedUsedAndLeft()
    {
        OpenRoles();
        Assert.True(PlayerHost.RunUntil(() => Role(103).unlockState == 0 && (Role(102).unlockState == 2 || Role(102).duration > 0), 20));
        Browse(102);
        if (Role(102).unlockState != 0)
        {
            int diamonds = GameData.me.Coins[CoinType.Diamond].Count, price = Role(102).unlock_cost[0].Cost[0].count;
            Assert.True(MainInterface.Click("UI_Role_UnlockPanel.BuyRoleModelFirst", () => PlayerHost.Live("CWarning") != null));
            PlayerHost.Call("CWarning.FunctionEnter");
            Assert.True(PlayerHost.RunUntil(() => Role(102).unlockState == 0 && GameData.me.Coins[CoinType.Diamond].Count == diamonds - price, 20));
            Assert.True(Role(102).duration > 0);
            OpenRoles();
            Browse(102);
        }
        Assert.True(MainInterface.Click("UI_Role_UnlockPanel.UseRoleModel", () => AttributeData.GetIns.useRoleData.job_id == 102, 20));
        OpenRoles();
        Browse(103);
        Assert.True(MainInterface.Click("UI_Role_UnlockPanel.UseRoleModel", () => AttributeData.GetIns.useRoleData.job_id == 103, 20));
    }

    // an equipment piece levels to its quality's cap, then advances (stage) and stars, each for its table's gold;
    // the piece opens from its slot
    [Fact]
    public void EquipmentLevelsAdvancesAndStars()
    {
        Give(1, 1, 5000);
        lock (ServerLock) Me.Roles = null;   // the roles' equipment as it starts (the server makes it anew)
        OpenRoles();   // the role list it asks for makes the role's equipment anew
        EquipmentDataClass e = AttributeData.GetIns.useRoleData.equipList[0];
        System.Array.Find(Object.FindObjectsOfType<UI_Equipment_Slot>(), s => s.part == EquipmentPartName.Cloth).SendMessage("OnClick");
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("UI_Equipment_Detail") != null, 5));
        int level = e.Level, quality = e.Quality, star = e.Star;
        Assert.True(level < e.LevelMax && quality < e.QualityMax && star < e.StarMax);
        Assert.True(MainInterface.Click("UI_Equipment_Detail.LevelUp", () => PlayerHost.Live("UI_Equipment_LvUp") != null));
        // the slider unmoved: its start value reaches OnSliderChange through the prefab's link (one step to the cap here)
        Assert.True(MainInterface.Click("UI_Equipment_LvUp.LevelUp", () => e.Level == e.LevelMax, 20));
        Settle();
        Assert.True(MainInterface.Click("UI_Equipment_Detail.LevelUp", () => PlayerHost.Live("UI_Equipment_QualityUp") != null));
        Assert.True(MainInterface.Click("UI_Equipment_QualityUp.QualityUp", () => e.Quality == quality + 1, 20));
        Settle();
        int gold = Gold, cost = e.StarCost[0].count;
        Assert.True(MainInterface.Click("UI_Equipment_Detail.StarUp", () => PlayerHost.Live("UI_Equipment_Star") != null));
        Assert.True(MainInterface.Click("UI_Equipment_Star.StarUp", () => e.Star == star + 1 && Gold == gold - cost, 20));
    }

    // a timed warning of the game's text `id` shows
    static bool Warned(string id)
    {
        string text = TextClientInfo.GetIns.GetText(id);
        return text != "" && PlayerHost.RunUntil(() => System.Array.Exists(Object.FindObjectsOfType<CWarning_TimeTxt>(), x => x.sName == text), 5);
    }

    // the skill item opens the skill panel, whose button raises the soul skill one level for its table's learn
    // cost (11203); at the dragon's level the panel's own warning
    [Fact]
    public void SoulSkillRisesUpToTheDragonsLevel()
    {
        Unlock202();
        int lv = Dragon("202").curSkillId[0].skillLv;
        SetDragon(202, d => { d.level = lv; d.exp = 0; }, d => d.nowLevel == lv);   // the dragon at its skill's level
        OpenSkill();
        PlayerHost.Call("DragonSkillPanel.ButtonSkillLvUp");
        Assert.True(Warned("200006"));
        Assert.Equal(lv, Dragon("202").curSkillId[0].skillLv);
        FeedTo("202", lv + 1);
        Give(1, 1, 5000);
        OpenSkill();
        PlayerHost.Call("DragonSkillPanel.ButtonSkillLvUp");
        Assert.True(PlayerHost.RunUntil(() => Dragon("202").curSkillId[0].skillLv == lv + 1, 20));
    }

    static void OpenSkill()
    {
        OpenNest("202");
        Nest<DragonSkillItem>(3, x => x.id == 0).ButtonSkill();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("DragonSkillPanel") != null, 10));
    }

    // pets the server gives (as a lottery or a battle would), then the pet screen, which asks for their list (12401)
    static List<long> GivePets(int petid, int n, int level)
    {
        var ids = new List<long>();
        lock (ServerLock)
            for (int i = 0; i < n; i++)
            {
                var pet = Handlers.NewPet(Me, petid);
                pet.level = level;
                ids.Add(pet.unid);
            }
        Open("Panel_Pet", "CPetPanel");   // the pet screen asks for the list as it opens (12401)
        Assert.True(PlayerHost.RunUntil(() => ids.TrueForAll(GameData.me.myPetsDic.ContainsKey), 20));
        return ids;
    }

    // a screen the main menu opens by name (a CMenuGo of that layer name)
    static void Open(string layer, string script)
    {
        MainInterface.Home();
        PlayerHost.RunUntil(() => false, 0.1f);   // the layers closed go at the frame's end
        Assert.True(MainInterface.Click("CPermanentUI.upLocal " + layer, () => PlayerHost.Live(script) != null));
        Settle();
    }

    // the pet list's row showing the pet, clicked
    static void Pick(long id)
    {
        var data = typeof(CPetListItem).GetField("petData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        CPetListItem row = null;
        Assert.True(PlayerHost.RunUntil(() => (row = System.Array.Find(Object.FindObjectsOfType<CPetListItem>(), x => x.gameObject.activeInHierarchy && data.GetValue(x) != null && ((DataObjectCalss_Pet)data.GetValue(x)).uId == id)) != null, 5));
        typeof(CPetListItem).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(row, null);
    }

    static CPetItem PetSlot(int tag) { return System.Array.Find(Object.FindObjectsOfType<CPetItem>(), x => x.gameObject.activeInHierarchy && x.ChooseTag == tag); }

    // slot 1's pet button lists the pets, one picked goes to the slot (12404), its skill rises for gold (12405);
    // at its step's level cap the slot's upgrade button opens the evolve panel, which takes the step's count of idle
    // pets of its kind (12403 type 2); then it leaves the slot
    [Fact]
    public void APetDeploysLearnsAndEvolvesWithPetsOfItsKind()
    {
        var ids = GivePets(301, 2, 1);
        Open("Panel_Pet", "CPetPanel");
        PetSlot(1).petBtnOnClick();
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("CPetList") != null, 10));
        Pick(ids[0]);
        Assert.True(PlayerHost.RunUntil(() => GameData.me.activePet[1] != null && GameData.me.activePet[1].uId == ids[0], 20));
        DataObjectCalss_Pet pet = GameData.me.activePet[1];
        Give(1, 1, 2000);
        GameLogic.PetSkillUpgrade_Socket((int)pet.uId, int.Parse(pet.skillId), pet.skillLevel + 1);   // no button sends it: the skill panel (Panel_PetSkill) has no script
        Assert.True(PlayerHost.RunUntil(() => GameData.me.activePet[1].skillLevel == 2, 20));
        Assert.Equal(pet.maxLevel, pet.level);
        int idle = GameData.me.myPetsList.FindAll(x => x.pId == 301 && x.equipPos == 0).Count, cost = pet.costPet;
        Open("Panel_Pet", "CPetPanel");
        PetSlot(1).upgradeBtnOnClick();
        Assert.True(MainInterface.Click("CPetEvolved.okBtnOnClick", () => GameData.me.activePet[1].quality_lv == 1, 20));
        Assert.True(PlayerHost.RunUntil(() => GameData.me.myPetsList.FindAll(x => x.pId == 301 && x.equipPos == 0).Count == idle - cost, 20));
        GameLogic.SetPos_Pet_Socket(0, ids[0]);   // no button sends position 0: the list's click sends the slot chosen
        Assert.True(PlayerHost.RunUntil(() => GameData.me.activePet[1] == null, 20));
    }

    // three pets of quality level 1 (chances 3 x success_1 = 100%), picked on the compose screen's list, make a
    // pet of the next level (12406)
    [Fact]
    public void ThreePetsComposeIntoABetterOne()
    {
        var ids = GivePets(301, 3, 1);
        Open("Panel_PetCompose", "CPetCompose");
        Assert.True(MainInterface.Click("CPetCompose.OnPetClick", () => PlayerHost.Live("CPetList") != null));
        foreach (long id in ids) Pick(id);
        Assert.True(MainInterface.Click("CPetList.OnOkClick", () => PlayerHost.Live("CPetList") == null));
        Assert.True(PlayerHost.RunUntil(() => ((CPetCompose)PlayerHost.Live("CPetCompose")).resultExplain.text == "寵物合成率：[7eff00]100%[-]", 2)); // the compose, built again, shows its choice
        int better = GameData.me.myPetsList.FindAll(x => x.pId == 302).Count;
        PlayerHost.Call("CPetCompose.OnComposeClick");
        Assert.True(PlayerHost.RunUntil(() => GameData.me.myPetsList.FindAll(x => x.pId == 302).Count == better + 1, 20));
        Assert.Equal(2, GameData.me.composeResult);
        Assert.DoesNotContain(ids[0], GameData.me.myPetsDic.Keys);
    }
}
