// The start: a host program (not game code) doing the engine host's part and no more. It starts the game-server
// stand-in when none runs, creates the objects that live across scenes, fills each scene the code loads with that
// scene's root scripts, runs the frame loop, and stands in for touch input: each line on standard input,
// `Type.Method [argument]`, calls that handler of a live object as a click on its button would.
// Until the main interface shows, it plays the user's part of the start itself (sign-in, server choice, naming).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class PlayerHost
{
    const float Dt = 0.05f;

    // scene name -> root objects "Name: Script Script ..."; serialized array lengths "Type.field=N"
    static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
    {
        { "Persistent", new[] { "Persistent: MessageManager ServerConnect SDKInstance CPermanentUI GameTimer EnergyRecover NewbieGuideState", "BGMPlayer: AudioSource BGMPlayer", "MessagePanel: UI_Warning_Base", "CWarning_Socket: CWarning_Socket", "UI_Achieve_ForShow: UI_Achieve_ForShow" } },
        { "Logo", new[] { "LogoSceneJumper: LogoSceneJumper" } },
        { "Login", new[] { "FirstTimeLogin: FirstTimeLogin DownloadWebFile", "LoginUIMaster: LoginUIMaster", "LoginPanel: LoginPanel", "ClearUserPassword: ClearUserPassword", "VersionLabel: UILabel" } },
        { "LoadingScene_Telvano", new[] { "LoadingSceneManager_Telvano: LoadingSceneManager_Telvano" } },
        { "LoadToMain", new[] { "CLoadToMain: CLoadToMain", "Main Camera: Camera" } },
        { "CreateRoleScene", new[] { "CRoleCreate: CRoleCreate" } },
        { "Maininterface", new[] { "CMainWorld: CMainWorld", "CPanelFirst: CPanelFirst", "UI_NewbieGuide_Controller: UI_NewbieGuide_Controller", "Main Camera: Camera UIGravityCameraEffect" } },
        // the battle: the loading scene, then the level's map scene (GameLevel.map) with the battle's root scripts
        { "LoadingScene_Battle", new[] { "LoadingSceneManager: LoadingSceneManager" } },
        { "BattleScene_1", new[] { "UI Root: UI_Battle_OtherController UI_Battle_BattlePanelControl UI_Battle_ComboController UI_Battle_HPorMPBar", "Story: UI_Story_Controller", "LevelStageManager: LevelStageManager BattleDataChecker AntiCheatInstance ObjectPoolManager ComboCounter", "Monsters: MonsterTeamRefresh BossCtrl RefreshCtrl", "CTextureThisUp: CTextureThisUp UIPanel", "Me: BattleSceneStaticRef PlayerControl AssembleMe PlayerManager PlayerVictorySprint DragonSkillManager PlayerSkillManager PlayerSwitchDragon PlayerRedBlock Player2DColliderDetector PlayerMessageHandler BoxCollider2D", "Main Camera: Camera",
            "SkillButton: UI_Battle_SkillController BoxCollider", "SafeButton: UI_Battle_SafeorSkillControl", "DragonChangeButton: UI_Battle_DragonChangeController BoxCollider", "InterveneButton: UI_Battle_PlayerInterveneController BoxCollider", "BossHP: UI_ViewBossHP", "CoundDown: UI_Battle_CoundDown", "Touch: TouchInput", "telvano: telvano_helper",
            "SupportTeam: AssembleSupportTeam PlayerAssistance Animation" } },
        // the tutorial battle (level 500001) on the same map: its guide and drag area beside the battle's roots, its own boss driver for BossCtrl
        { "BattleScene_1 Newbie", new[] { "BattleNewbie: BattleNewbieController", "DragArea: UI_Newbie_UserAct BoxCollider", "BossShow: Animation" } },
    };
    // scene references that carry a second component beside their own type: "Type.field" -> component; its references
    // find the scene's roots (the pause panel hides itself while the battle's countdown root counts to the resume)
    static readonly Dictionary<string, string> WithComponent = new Dictionary<string, string> { { "CMainWorld.texture_RoleTopIcon", "UIButton" }, { "CMainWorld.spr_VIP", "UIButton" }, { "BattleSceneStaticRef.Pet", "Animator" },
        { "UI_Battle_OtherController.pause", "UI_Battle_Quit" }, { "UI_Battle_OtherController.relive", "UI_Battle_Relive" }, { "UI_Battle_BattlePanelControl.petGet", "Animator" },
        { "UI_Battle_SkillController.particle", "Renderer" }, { "UI_Battle_PlayerInterveneController.particle", "Renderer" }, { "UI_Battle_PlayerInterveneController.energysprite", "UISprite" }, { "LoginPanel.LogoutBtn", "LogoutButton" }, { "UI_Achieve_ForShow.itemPrefab", "UI_Achieve_ForShowItem" },
        { "UI_Battle_BattlePanelControl.battlepanel", "UIWidget" } };   // the battle panel fades out for the tutorial's boss show
    // the state an animator of the scene starts in (its controller's default state)
    static readonly Dictionary<string, string> AnimatorStates = new Dictionary<string, string> { { "UI_Battle_ComboController.anim", "Idel" } };
    // scene objects with a clip, played each time they show, whose event at its end calls a method of theirs: "seconds,Method"
    static readonly Dictionary<string, string> Clips = new Dictionary<string, string> { { "UI_Achieve_ForShow.itemPrefab", "3,OnShowItemOver" } };   // the banner's show ends in its removal
    // scene objects that start hidden until the code shows them (the pause and relive panels, the stage lottery, the server list and its row template, the achievement banner's template)
    static readonly HashSet<string> Hidden = new HashSet<string> { "UI_Battle_OtherController.pause", "UI_Battle_OtherController.relive", "UI_Battle_BattlePanelControl.laohuji", "LoginPanel.ui_Serverlist", "UI_LoginPanel_ServerList.itemPrefab", "UI_Achieve_ForShow.itemPrefab" };
    // scene objects that sit on another part of their object: "Type.field" -> that part (a server row's level label on
    // its level sprite, which the row hides for a zone with no level)
    static readonly Dictionary<string, string> Under = new Dictionary<string, string> { { "UI_LoginPanel_ServerInfo.level", "levelType" } };
    // scene references to another root's part: "Type.field" -> "RootType.field.field"
    static readonly Dictionary<string, string> Links = new Dictionary<string, string> { { "ClearUserPassword.input_nickname", "LoginPanel.ui_Login.input_nickname" }, { "ClearUserPassword.input_password", "LoginPanel.ui_Login.input_key" },
        { "UI_Newbie_UserAct.Target", "BattleNewbieController" }, { "UI_Newbie_UserAct.col", "UI_Newbie_UserAct" }, { "BattleNewbieController.buttonSkill", "UI_Battle_SkillController" } };
    // scene objects whose collider covers the screen: a finger's drag reaches them (NGUI's OnDrag) while it is on
    public static readonly string[] DragAreas = { "UI_Newbie_UserAct" };
    // scene values of simple fields: "Type.field" -> value
    static readonly Dictionary<string, object> FieldValues = new Dictionary<string, object> { { "CPanelFirst.bLocal", false }, { "CPanelFirst.sOneName", "MainMenuPanelUI" }, { "BattleSceneStaticRef.BossShow", null }, { "NewbieGuideState.showNewbie", true }, { "UI_NewbieGuide_Message.readSpeed", 20 }, { "BattleNewbieController.hideDrag", 0.5f }, { "BattleNewbieController.afterMoveSuccess", 1f }, { "BattleNewbieController.afterUseSkill", 1f }, { "DragonSkillManager.m_Skill_SP", null },
        { "PlayerManager.attachObjectParticles", new GameObject[1] }, { "PlayerManager.attachObjectAudios", new GameObject[6] } };   // a pickup's effect and sound slots: no art
    // scene references to a component on a sibling's object: "Type.field" -> the sibling field (the guide's typewriter types its message label)
    static readonly Dictionary<string, string> OnObjectOf = new Dictionary<string, string> { { "UI_NewbieGuide_Message.writerEff", "labInfo" } };
    // a scene component's event list as the scene sets it: "Type.field" -> "list=Method" of the field's owner (the typed text read)
    static readonly Dictionary<string, string> EventLinks = new Dictionary<string, string> { { "UI_NewbieGuide_Message.writerEff", "onFinished=OnMessageReadOver" } };
    // scene references to prefabs, views of src/Views.txt: "Type.field" -> view, or an array's or list's views (an object pool's: the prefabs it holds)
    static readonly Dictionary<string, string> Prefabs = new Dictionary<string, string> { { "PlayerManager.crystalList", "crystal_0,crystal_1" }, { "BattleSceneStaticRef.Jb", "Jb" }, { "ObjectPoolManager.pools", "crystal_0,crystal_1,Jb" } };
    static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int> { { "BGMPlayer.uiAudios", 2 }, { "BGMPlayer.bossAudios", 1 }, { "UI_Battle_BattlePanelControl.buttons", 1 }, { "PlayerManager.crystalList", 2 }, { "UI_ViewBossHP.hpsprites", 5 },
        { "AssembleSupportTeam.DragonPos", 3 }, { "AssembleSupportTeam.GunPos", 3 } };
    // the naming scene's name list asset: first names; second names; other names
    const string NicknameDB = "Ari,Bren,Cai,Dax;lan,mor,rik,vel;Nova,Orin,Sable,Tarn";

    static readonly ConcurrentQueue<string> input = new ConcurrentQueue<string>();
    static volatile bool inputClosed;
    static readonly List<Step> steps = new List<Step>();
    static string scene;
    static int sceneFrames; // frames since the scene loaded
    static int quiet;       // frames without a pending request
    static int waited;      // frames the next typed line has waited for a live object of its type

    class Step { public string Scene; public Func<bool> When; public Action Do; public string Label; }

    public static void Main(string[] args)
    {
        Boot();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) input.Enqueue(line.Trim());
            inputClosed = true;
        }) { IsBackground = true }.Start();

        float idle = 0;
        while (true)
        {
            Frame();
            idle = RunInput() ? 0 : idle + Dt;
            // once input has ended and the queue is drained, let the last screens run a few seconds, then stop
            if (inputClosed && input.IsEmpty && steps.Count == 0 && idle > 5f) Environment.Exit(0);
            Thread.Sleep((int)(Dt * 1000));
        }
    }

    // the host's part up to the logo scene; the start steps then run frame by frame
    public static void Boot()
    {
        string root = FindRoot();
        EnsureServer(root);
        EngineHost.DataPath = Path.Combine(root, "src");
        EngineHost.SceneLoaded = name =>
        {
            Console.WriteLine("[player] scene loaded: " + name);
            Fill(name);
            if (name == "Maininterface") { steps.Clear(); Console.WriteLine("[player] main interface reached; type `Type.Method [argument]` lines"); }
        };

        // no login lock left over; a fresh persistent dir is a first run (the logo offers the tutorial battle)
        PlayerPrefs.DeleteKey("LoginForbidTime");
        CTool.HadShowFloatView = true;
        foreach (GameObject go in Fill("Persistent")) UnityEngine.Object.DontDestroyOnLoad(go);
        GameObject.Find("MessagePanel").SetActive(false); // the message box shows itself when needed
        Console.WriteLine("[player] scene loaded: Logo");
        Fill("Logo");
        AddStartSteps();
    }

    static double frameSeconds;   // the time the frames have run (real time in the start's loop; faster in RunUntil)

    // one frame of the engine, then the next start step when its time has come
    public static void Frame()
    {
        EngineHost.Step(Dt);
        frameSeconds += Dt;
        RunSteps();
    }

    // frames (network threads get time between them) until the condition holds or the time is up
    public static bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds; t += Dt)
        {
            if (done()) return true;
            Frame();
            // while a request waits for its reply, frames keep real time, so the client's timeouts mean what they say
            Thread.Sleep(MessageManager.instance != null && MessageManager.instance.requestDict.Count > 0 ? (int)(Dt * 1000) : 2);
        }
        return done();
    }

    static string FindRoot()
    {
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "src", "Game.csproj"))) return d.FullName;
        throw new DirectoryNotFoundException("no src/Game.csproj above " + Directory.GetCurrentDirectory());
    }

    // start the game-server stand-in in-process unless something already answers on the status port
    static void EnsureServer(string root)
    {
        string url = File.ReadAllLines(Path.Combine(root, "src", "StreamingAssets", "settings.txt"))
            .First(l => l.StartsWith("status_url=")).Substring("status_url=".Length);
        try
        {
            using (var c = new TcpClient()) c.Connect("127.0.0.1", new Uri(url).Port);
            Console.WriteLine("[player] game server already running");
        }
        catch (SocketException)
        {
            DateTimeOffset started = DateTimeOffset.UtcNow;
            GameServer.Handlers.Clock = () => started.AddSeconds(frameSeconds);   // stamina recovers in the client's time
            GameServer.GameServerHost.Start();
        }
    }

    // what the user (and the platform's sign-in) does on the way to the main interface
    static void AddStartSteps()
    {
        // the logo animation's end event
        AddStep("Logo", () => Live("LogoSceneJumper") != null, () => Live("LogoSceneJumper").SendMessage("LogoAnmFinished"), "logo animation finished");
        // a first run: the newbie sprite leads to the tutorial battle, whose end goes on to Login
        AddStep("Logo", () => GameObject.Find("newbieSprite") != null, () => Call("LogoSceneJumper.OnClickBtnSprite"), "click LogoSceneJumper.OnClickBtnSprite");
        // the tutorial's drag prompt: the player drags the dragon
        AddStep("BattleScene_1", () => GameObject.Find("heroDrag") != null, () => Call("TouchInput.Drag 0,-72"), "drag TouchInput.Drag 0,-72 (the tutorial's drag prompt)");
        // the tutorial's skill prompt (after its fourth wave) shows the skill button; a frame later (the button's script started)
        // the player taps it, and each script on the button takes the click
        AddStep("BattleScene_1", () => GameObject.Find("ShowSkill") != null, () => { }, "the tutorial's skill prompt shows");
        AddStep("BattleScene_1", () => GameObject.Find("ShowSkill") != null, () => Live("UI_Battle_SkillController").SendMessage("OnClick"), "click UI_Battle_SkillController.OnClick (the tutorial's skill prompt)");
        // the tutorial's scripted animation ends in its StageEnd event once the battle is won
        AddStep("BattleScene_1", () => AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Newbie && BattleStatic.m_LevelModel == E_LevelModel.stage_3,
            () => Live("telvano_helper").SendMessage("StageEnd"), "tutorial animation finished");
        // WeChat sign-in reaches the platform stand-in, which answers OnLoginNotify with an identity of its own
        // or, with GAME_ACCOUNT=name:password[:password...], the login screen's user-name form (below)
        string[] account = (Environment.GetEnvironmentVariable("GAME_ACCOUNT") ?? "").Split(':');
        if (account.Length < 2) AddStep("Login", () => State() == "PlatformLgoin", () => Call("LoginUIMaster.WXLogin"), "click LoginUIMaster.WXLogin");
        else AccountForm(account, 1, steps.Count);
        AddStep("Login", () => State() == "SelectServer", () => Call("UI_LoginPanel_ServerList.Button_EnterGame"), "click UI_LoginPanel_ServerList.Button_EnterGame");
        AddStep("CreateRoleScene", () => Live("CRoleCreate") != null, () =>
        {
            Console.WriteLine("[player] name: " + ((CRoleCreate)Live("CRoleCreate")).input_Name.value);
            Call("CRoleCreate.upNewGameRole");
        }, "click CRoleCreate.upNewGameRole");
    }

    // the user-name form: a login with each password in turn, each refusal (a warning) printed and confirmed; after the
    // last, the name registered with it (the password typed twice)
    static void AccountForm(string[] account, int next, int at)
    {
        string form = next < account.Length ? "Login" : "Regist";
        steps.Insert(at, new Step { Scene = "Login", When = () => State() == "PlatformLgoin", Label = "click UI_LoginPanel_" + form + ".Button_" + form, Do = () =>
        {
            Call("LoginPanel.Show" + form);
            Component c = Live("UI_LoginPanel_" + form);
            foreach (string f in new[] { "input_nickname", "input_key", "input_key2" })
                if (c.GetType().GetField(f, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(c) is UIInput input) input.value = f == "input_nickname" ? account[0] : account[Math.Min(next, account.Length - 1)];
            Call("UI_LoginPanel_" + form + ".Button_" + form);
            steps.Insert(0, new Step { Scene = "Login", When = () => State() != "PlatformLgoin" || Live("CWarning") != null, Label = "the account server's answer", Do = () =>
            {
                Component w = Live("CWarning");
                if (w == null) return;
                Console.WriteLine("[player] warning: " + w.transform.Find("Label_sm").GetComponent<UILabel>().text);
                if (next < account.Length) { Call("CWarning.FunctionEnter"); AccountForm(account, next + 1, 0); }
            } });
        } });
    }

    static void AddStep(string scene, Func<bool> when, Action what, string label)
    {
        steps.Add(new Step { Scene = scene, When = when, Do = what, Label = label });
    }

    public static string State()
    {
        if (FirstTimeLogin.instance == null) return null;
        var f = typeof(FirstTimeLogin).GetField("CurrentStatus", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        object v = f != null ? f.GetValue(FirstTimeLogin.instance) : typeof(FirstTimeLogin).GetProperty("CurrentStatus", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(FirstTimeLogin.instance);
        return v.ToString();
    }

    // start steps run in order, each in its scene, a frame after its condition holds
    static void RunSteps()
    {
        if (steps.Count == 0 || ++sceneFrames < 3) return; // the scene's Start calls run first
        // a named role skips the naming scene: drop steps of scenes passed by
        if (steps.Any(x => x.Scene == scene)) while (steps[0].Scene != scene) steps.RemoveAt(0);
        Step s = steps[0];
        if (s.Scene != scene || !s.When()) return;
        steps.RemoveAt(0);
        Console.WriteLine("[player] " + s.Label);
        s.Do();
    }

    // a typed line waits until the start steps are done and an object of its type is live
    static bool RunInput()
    {
        string line;
        if (steps.Count > 0 || !input.TryPeek(out line)) return false;
        if (line.Length == 0 || line.StartsWith("#")) { input.TryDequeue(out line); return true; }
        if (line == "quit") Environment.Exit(0);
        // the network lock screen takes no touches: wait until no request has been pending for half a second
        quiet = MessageManager.instance != null && MessageManager.instance.requestDict.Count > 0 ? 0 : quiet + 1;
        string typeName = line.Split(' ')[0].Split('.')[0];
        if (quiet < 10) return false;
        if (Live(typeName) == null && typeof(Component).IsAssignableFrom(FindType(typeName) ?? typeof(object)) && ++waited < 200) return false; // up to 10 s for its screen
        waited = 0;
        input.TryDequeue(out line);
        Console.WriteLine("[player] > " + line);
        try { Call(line); }
        catch (Exception e) { Console.WriteLine("[player] " + line + ": " + (e is TargetInvocationException ? e.InnerException : e)); }
        return true;
    }

    // `Type.Method [argument]` on the first live object of that type, as its button's click would
    public static void Call(string line)
    {
        int sp = line.IndexOf(' ');
        string target = sp < 0 ? line : line.Substring(0, sp);
        string arg = sp < 0 ? null : line.Substring(sp + 1);
        int dot = target.LastIndexOf('.');
        Type type = FindType(target.Substring(0, dot));
        if (type != null && !typeof(Component).IsAssignableFrom(type)) { Console.WriteLine("[player] " + type.Name + " is no component: no live object of it takes clicks"); return; }
        Component c = Live(target.Substring(0, dot));
        if (c == null) { Console.WriteLine("[player] no live " + target.Substring(0, dot)); return; }
        MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(x => x.Name == target.Substring(dot + 1) && x.GetParameters().Length == (arg == null ? 0 : 1)).FirstOrDefault();
        if (m == null) { Console.WriteLine("[player] no handler " + target); return; }
        Type pt = arg == null ? null : m.GetParameters()[0].ParameterType;
        object[] a = arg == null ? new object[0] : new[] { pt.IsEnum ? Enum.Parse(pt, arg) : Convert.ChangeType(arg, pt) };
        // a tab's handler (it reads UIToggle.current) runs as its checked toggle's onChange does
        UIToggle before = UIToggle.current, tab = ReadsToggle(m) ? new GameObject(target).AddComponent<UIToggle>() : null;
        if (tab != null) { tab.value = true; UIToggle.current = tab; }
        try
        {
            object r = m.Invoke(m.IsStatic ? null : c, a);
            if (r is IEnumerator e) ((MonoBehaviour)c).StartCoroutine(e);
        }
        finally { if (tab != null) { UIToggle.current = before; UnityEngine.Object.Destroy(tab.gameObject); } }
    }

    // whether the method's code loads UIToggle.current (ldsfld 0x7E with that field's token)
    static bool ReadsToggle(MethodInfo m)
    {
        byte[] il = m.GetMethodBody()?.GetILAsByteArray() ?? new byte[0];
        FieldInfo current = typeof(UIToggle).GetField("current");
        for (int i = 0; i + 4 < il.Length; i++)
            if (il[i] == 0x7E)
                try { if (m.Module.ResolveField(BitConverter.ToInt32(il, i + 1)) == current) return true; }
                catch (ArgumentException) { }
        return false;
    }

    public static Component Live(string typeName)
    {
        Type t = FindType(typeName);
        if (t == null || !typeof(Component).IsAssignableFrom(t)) return null;
        foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(t))
            if (o is Component c && c.gameObject.activeInHierarchy) return c;
        return null;
    }

    static Type FindType(string name)
    {
        foreach (Assembly a in new[] { typeof(FirstTimeLogin).Assembly, typeof(GameObject).Assembly, typeof(UILabel).Assembly, typeof(PlayerHost).Assembly })
        {
            Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
            if (t != null) return t;
        }
        return null;
    }

    // builds a scene's roots: scripts added to inactive objects, serialized fields set, then activated
    static List<GameObject> Fill(string name)
    {
        scene = name;
        sceneFrames = 0;
        var made = new List<GameObject>();
        string[] roots;
        if (!Scenes.TryGetValue(name, out roots)) return made;
        bool tutorial = name == "BattleScene_1" && AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Newbie;
        if (tutorial)
            roots = roots.Where(r => !r.StartsWith("CTextureThisUp:")).Select(r => r.Replace(" BossCtrl ", " BossCtrl_telvano ")).Concat(Scenes["BattleScene_1 Newbie"]).ToArray();   // the tutorial ends in Login, with no result screen
        var comps = new List<Component>();
        foreach (string spec in roots)
        {
            string[] parts = spec.Split(':');
            var go = new GameObject(parts[0].Trim());
            go.SetActive(false);
            if (go.name == "Main Camera") go.tag = "MainCamera";
            if (go.name == "CTextureThisUp") go.tag = CTool.MapToUIPanel;   // the result's screen panel, which the result's map and retry buttons destroy by its tag
            foreach (string tn in parts[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                comps.Add(go.AddComponent(FindType(tn)));
            made.Add(go);
        }
        // the objects that live across scenes get their game-script references at run time, not from a scene
        foreach (Component c in comps) SetFields(c, comps, made, name == "Persistent" ? 99 : 0);
        foreach (var l in Links)
        {
            string[] to = l.Key.Split('.'), from = l.Value.Split('.');
            Component dst = comps.FirstOrDefault(x => x.GetType().Name == to[0]);
            object v = comps.FirstOrDefault(x => x.GetType().Name == from[0]);
            if (dst == null || v == null) continue;
            for (int i = 1; i < from.Length; i++) v = v.GetType().GetField(from[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(v);
            FieldInfo field = dst.GetType().GetField(to[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (v is Component part && !field.FieldType.IsInstanceOfType(v)) v = field.FieldType == typeof(GameObject) ? (object)part.gameObject : part.GetComponent(field.FieldType);   // the root's object or its other part
            field.SetValue(dst, v);
        }
        if (tutorial)
        {
            // the boss show is a part of the tutorial's telvano timeline, hidden until the boss stage shows it; its clip ends in telvano_helper.ShowEnd
            GameObject show = made.First(g => g.name == "BossShow");
            show.transform.SetParent(made.First(g => g.name == "telvano").transform, false);
            made.Remove(show);
            comps.OfType<BattleSceneStaticRef>().First().BossShow = show;   // the battle's reference to the boss show
            show.GetComponent<Animation>().clip = Clip(3, "3 ShowEnd");
            // the skill button's click list in the tutorial tells its guide of the skill's use (the skill prompt's end)
            made.First(g => g.name == "SkillButton").AddComponent<UIButton>().onClick.Add(new EventDelegate(comps.OfType<BattleNewbieController>().First(), "OnSkillUseSuccess"));
        }
        GameObject team = made.FirstOrDefault(g => g.name == "SupportTeam");
        if (team != null)
        {
            // the friend's team flies in on its clip when sent (not at the scene's start): its events start the fire, stop it and end the pass
            Animation fly = team.GetComponent<Animation>();
            fly.playAutomatically = false;
            fly.clip = Clip(6, "1 StartFire", "5 StopFire", "6 OnEnd");
        }
        foreach (GameObject go in made) go.SetActive(true);
        return made;
    }

    // a scene's serialized fields: references to the scene's own roots, else blank stand-ins (sub-objects filled in turn)
    static void SetFields(Component c, List<Component> scene, List<GameObject> roots, int depth)
    {
        for (Type t = c.GetType(); t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsLiteral || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
                object fv;
                if (FieldValues.TryGetValue(t.Name + "." + f.Name, out fv)) { f.SetValue(c, fv); continue; }
                string views;
                if (Prefabs.TryGetValue(t.Name + "." + f.Name, out views)) { f.SetValue(c, PrefabsOf(f.FieldType, views.Split(','))); continue; }
                if (Links.ContainsKey(t.Name + "." + f.Name)) continue;
                object v = f.GetValue(c);
                Type ft = f.FieldType;
                if (ft == typeof(string) && v == null) f.SetValue(c, "");
                else if (ft.IsArray && (v == null || ArrayLengths.ContainsKey(t.Name + "." + f.Name)))
                {
                    int n;
                    ArrayLengths.TryGetValue(t.Name + "." + f.Name, out n);
                    Array arr = Array.CreateInstance(ft.GetElementType(), n);
                    for (int i = 0; i < n; i++) arr.SetValue(Placeholder(ft.GetElementType(), f.Name + i, c.gameObject, depth), i);
                    f.SetValue(c, arr);
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && ArrayLengths.ContainsKey(t.Name + "." + f.Name))
                {
                    var list = (IList)Activator.CreateInstance(ft);
                    for (int i = 0; i < ArrayLengths[t.Name + "." + f.Name]; i++) list.Add(Placeholder(ft.GetGenericArguments()[0], f.Name + i, c.gameObject, depth));
                    f.SetValue(c, list);
                }
                else if (typeof(UnityEngine.Object).IsAssignableFrom(ft) && (object)v == null)
                {
                    object found = ft == typeof(GameObject) ? (object)roots.FirstOrDefault(g => g.name == f.Name)
                        : scene.FirstOrDefault(x => ft.IsInstanceOfType(x) && x != c);
                    string at, link;
                    f.SetValue(c, found ?? (OnObjectOf.TryGetValue(t.Name + "." + f.Name, out at) ? c.transform.Find(at).gameObject.AddComponent(ft) : Placeholder(ft, f.Name, c.gameObject, depth)));
                    if (EventLinks.TryGetValue(t.Name + "." + f.Name, out link))
                        ((IList)ft.GetField(link.Split('=')[0]).GetValue(f.GetValue(c))).Add(new EventDelegate((MonoBehaviour)c, link.Split('=')[1]));
                    string under;
                    if (found == null && Under.TryGetValue(t.Name + "." + f.Name, out under)) ((Component)f.GetValue(c)).transform.SetParent(c.transform.Find(under), false);
                    string extra;
                    string state;
                    if (found == null && AnimatorStates.TryGetValue(t.Name + "." + f.Name, out state)) ((Animator)f.GetValue(c)).Play(state);
                    string clip;
                    if (found == null && Clips.TryGetValue(t.Name + "." + f.Name, out clip))
                        ((f.GetValue(c) as GameObject) ?? ((Component)f.GetValue(c)).gameObject).AddComponent<Animation>().clip = Clip(float.Parse(clip.Split(',')[0]), clip.Replace(',', ' '));
                    bool hide = Hidden.Contains(t.Name + "." + f.Name);
                    if (found == null && (WithComponent.TryGetValue(t.Name + "." + f.Name, out extra) | hide))
                    {
                        GameObject made = f.GetValue(c) as GameObject ?? ((Component)f.GetValue(c)).gameObject;
                        Component added = extra == null ? null : made.AddComponent(FindType(extra));
                        if (added != null && added.GetType().Assembly == typeof(FirstTimeLogin).Assembly) SetFields(added, scene, roots, depth + 1);
                        if (hide) made.SetActive(false);
                    }
                }
            }
    }

    // a scene's clip of that length, whose events ("seconds Method") call their methods at their times
    static AnimationClip Clip(float length, params string[] events)
    {
        var clip = new AnimationClip { length = length };
        foreach (string e in events) clip.AddEvent(new AnimationEvent { time = float.Parse(e.Split(' ')[0]), functionName = e.Split(' ')[1] });
        return clip;
    }

    // a scene's prefab reference: the view, or a list of views; an object pool's entries hold a view each, up to 50 objects
    static object PrefabsOf(Type ft, string[] views)
    {
        Type et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType ? ft.GetGenericArguments()[0] : null;
        if (et == null) return Resources.Load<GameObject>(views[0]);
        IList list = ft.IsArray ? Array.CreateInstance(et, views.Length) : (IList)Activator.CreateInstance(ft);
        for (int i = 0; i < views.Length; i++)
        {
            GameObject view = Resources.Load<GameObject>(views[i]);
            object e = et == typeof(PoolLibrary) ? new PoolLibrary { prefab = view, maxAmount = 50 } : (object)view;
            if (ft.IsArray) list[i] = e; else list.Add(e);
        }
        return list;
    }

    // a blank stand-in for a scene reference: a child object (with the component), or an empty asset
    static object Placeholder(Type t, string name, GameObject parent, int depth)
    {
        bool script = t.Assembly == typeof(FirstTimeLogin).Assembly;
        if (t.IsAbstract || (script && depth >= 3)) return null;
        if (t == typeof(TextAsset) && name == "nicknameDB") return new TextAsset(NicknameDB);
        if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            if (t == typeof(GameObject)) return go;
            if (t == typeof(Transform)) return go.transform;
            Component c = go.AddComponent(t);
            if (script) SetFields(c, new List<Component>(), new List<GameObject>(), depth + 1);
            return c;
        }
        return typeof(ScriptableObject).IsAssignableFrom(t) ? ScriptableObject.CreateInstance(t) : Activator.CreateInstance(t, true);
    }
}

// The host's touch for typed lines: `TouchInput.Drag dx,dy` puts a finger down at the screen's centre, moves it by
// (dx, dy) pixels over ten frames and lifts it, as a player's drag on the battle screen.
public class TouchInput : MonoBehaviour
{
    public IEnumerator Drag(string by)
    {
        string[] d = by.Split(',');
        Vector3 at = new Vector3(Screen.width / 2f, Screen.height / 2f), step = new Vector3(float.Parse(d[0]), float.Parse(d[1])) / 10f;
        Input.Press(at);
        for (int i = 1; i <= 10; i++)
        {
            yield return null;
            Input.Press(at + step * i);
            foreach (string area in PlayerHost.DragAreas)
                if (PlayerHost.Live(area) is Component c && c.GetComponent<Collider>().enabled) c.gameObject.SendMessage("OnDrag", new Vector2(step.x, step.y));
        }
        yield return null;
        Input.Lift();
    }
}
