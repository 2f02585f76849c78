/// <summary>
/// Holds Unity behaviours for a wish screen and for visual effects, a tool that rewrites text keys
/// inside scene and prefab files, and shared delegates, enums and static per-round counters.
/// UI_Wish_Script hides its panels and asks GameLogic for wish data. When the success event fires,
/// it shows the gold and diamond modules, plus the dragon wish module if entry 40 exists in the
/// active view table. UI_Wish_PlayAnimation relays animation events to a target object and pauses
/// its Animator while an award detail is shown. prefabReader runs three stages in order: it builds
/// a key map from a CSV, finds files containing mText, then rewrites matching lines in place. The
/// effect helpers activate objects after delays, play particles and legacy animations once or
/// looping, step a material through a sprite sheet, and destroy an object once its particles stop.
/// </summary>
public class UI_Wish_PlayAnimation : UnityEngine.MonoBehaviour {
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject target;
    /// <summary>
    /// Fetched from this same GameObject in Start, so OnSpecialAwardShow and OnSpecialAwardShowOver
    /// must not run before Start, or they write to a null reference.
    /// </summary>
    private UnityEngine.Animator animator;
    [UnityEngine.SerializeField]
    private UI_Wish_AwardShow awardShow;
    public UI_Wish_PlayAnimation() {
    }
    private void Start() {
        // An award show assigned in the inspector is kept; only an empty field is looked up on
        // target, which must be set in every case because OnAnimationOver sends to it.
        if (!awardShow) {
            awardShow = target.GetComponent<UI_Wish_AwardShow>();
        }
        animator = base.GetComponent<UnityEngine.Animator>();
    }
    /// <summary>
    /// Intended as an animation event: the string names a method to call on every script attached
    /// to target. DontRequireReceiver means a target with no such method is skipped quietly.
    /// </summary>
    public void OnAnimationOver(string parame) {
        target.SendMessage(parame, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Passes the index to the award show and pauses the Animator by setting its speed to 0 only
    /// when ShowAwardDetail returns true; nothing in this class sets the speed back.
    /// </summary>
    public void OnSpecialAwardShow(int n) {
        if (awardShow.ShowAwardDetail(n)) {
            animator.speed = 0f;
        }
    }
    /// <summary>
    /// Follows the same pause rule as OnSpecialAwardShow, based on the result of
    /// ShowAwardDetailOver.
    /// </summary>
    public void OnSpecialAwardShowOver(int n) {
        if (awardShow.ShowAwardDetailOver(n)) {
            animator.speed = 0f;
        }
    }
}
public class UI_Wish_Script : UnityEngine.MonoBehaviour {
    [UnityEngine.SerializeField]
    private UI_Wish_Module gold;
    [UnityEngine.SerializeField]
    private UI_Wish_Module diamond;
    [UnityEngine.SerializeField]
    private UI_Wish_Module dragonWish;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject objContain;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject objBg;
    [UnityEngine.SerializeField]
    private UIGrid grid;
    /// <summary>
    /// Set to true by the first successful wish response and never cleared here; OpenAgain reads it
    /// to decide whether to retry.
    /// </summary>
    private bool state;
    public UI_Wish_Script() {
    }
    private void Start() {
        // The handler is attached before the request goes out, so a reply raised during
        // WishInfoRequest still reaches it; OnDestroy detaches the same method.
        GameLogic.Delegate.OnWishStateRequestSuccess += new GameLogic.GameLogicDelegateByPar(OnWishRequestSuccess);
        // Both panels stay hidden until OnWishRequestSuccess turns them on.
        objContain.SetActive(false);
        objBg.SetActive(false);
        GameLogic.WishInfoRequest();
    }
    /// <summary>
    /// Sends the wish request again and reschedules itself every 8 seconds until state becomes
    /// true; after that a call does nothing and the chain ends. Invoke finds the method by its name
    /// string, so renaming it breaks the schedule.
    /// </summary>
    private void OpenAgain() {
        if (!state) {
            GameLogic.WishInfoRequest();
            base.Invoke("OpenAgain", 8f);
        }
    }
    private void OnDestroy() {
        // Without this, the event would keep a reference to this destroyed component and keep
        // calling it.
        GameLogic.Delegate.OnWishStateRequestSuccess -= new GameLogic.GameLogicDelegateByPar(OnWishRequestSuccess);
    }
    /// <summary>
    /// Records success, shows the panels and hands the same event data to each module's Init.
    /// </summary>
    private void OnWishRequestSuccess(UIEventArgs e, UnityEngine.GameObject sender) {
        state = true;
        objContain.SetActive(true);
        objBg.SetActive(true);
        gold.Init(e);
        diamond.Init(e);
        // The dragon wish module is initialised and shown only when key 40 is present in
        // activesViewInfoDic; otherwise it is hidden and its Init is never called.
        if (AttributeData.GetIns.activesViewInfoDic.ContainsKey(40)) {
            dragonWish.Init(e);
            dragonWish.gameObject.SetActive(true);
        } else {
            dragonWish.gameObject.SetActive(false);
        }
        // Asks the grid to lay out its children again, since the dragon module may just have been
        // shown or hidden.
        grid.repositionNow = true;
    }
}
/// <summary>
/// Inspector-editable pair of an object and a wait time in seconds, read by DelayArray.
/// </summary>
[System.Serializable]
public class DelayObject {
    public UnityEngine.GameObject prefab;
    /// <summary>
    /// Measured from the previous entry's activation, not from start, because DelayArray waits for
    /// the entries one after another.
    /// </summary>
    public float delaytime;
    public DelayObject() {
    }
}
public class DelayArray : UnityEngine.MonoBehaviour {
    public DelayObject[] effects;
    public DelayArray() {
    }
    /// <summary>
    /// Runs as a coroutine over effects in array order, waiting each entry's delay before
    /// activating its prefab, so the delays add up: delays 0.5, 1 and 2 activate objects at 0.5 s,
    /// 1.5 s and 3.5 s.
    /// </summary>
    private System.Collections.IEnumerator Start() {
        for (int i = 0; i < effects.Length; i++) {
            yield return new UnityEngine.WaitForSeconds(effects[i].delaytime);
            effects[i].prefab.SetActive(true);
        }
    }
}
public class ParticleAndAnimation : UnityEngine.MonoBehaviour {
    public ParticleAndAnimation() {
    }
    /// <summary>
    /// Every effect under this object plays one cycle as soon as the object starts.
    /// </summary>
    private void Start() {
        PlayOnce();
    }
    /// <summary>
    /// Also callable from the component's context menu in the editor.
    /// </summary>
    [UnityEngine.ContextMenu("Play Loop")]
    public void PlayLoop() {
        // Passing true includes inactive children, so effects on disabled objects are switched to
        // looping as well.
        UnityEngine.ParticleSystem[] particles = base.GetComponentsInChildren<UnityEngine.ParticleSystem>(true);
        foreach (UnityEngine.ParticleSystem particle in particles) {
            particle.loop = true;
            particle.Play();
        }
        {
            UnityEngine.Animation[] animations = base.GetComponentsInChildren<UnityEngine.Animation>(true);
            foreach (UnityEngine.Animation anim in animations) {
                // Only legacy Animation components are affected; objects driven by an Animator are
                // left alone.
                anim.wrapMode = UnityEngine.WrapMode.Loop;
                anim.Play();
            }
        }
    }
    [UnityEngine.ContextMenu("Play Once")]
    public void PlayOnce() {
        UnityEngine.ParticleSystem[] particles = base.GetComponentsInChildren<UnityEngine.ParticleSystem>(true);
        foreach (UnityEngine.ParticleSystem particle in particles) {
            particle.loop = false;
            particle.Play();
        }
        {
            UnityEngine.Animation[] animations = base.GetComponentsInChildren<UnityEngine.Animation>(true);
            foreach (UnityEngine.Animation anim in animations) {
                anim.wrapMode = UnityEngine.WrapMode.Once;
                anim.Play();
            }
        }
    }
}
/// <summary>
/// Animates a sprite sheet of tileX columns by tileY rows by moving the texture offset of the
/// renderer's shared material on a repeating timer. Frames play left to right, starting from the
/// top row.
/// </summary>
public class PlayUV : UnityEngine.MonoBehaviour {
    [UnityEngine.SerializeField]
    private int tileX;
    [UnityEngine.SerializeField]
    private int tileY;
    /// <summary>
    /// Seconds between frames; the inspector range keeps it at 0.02 or more, but the PerTime setter
    /// applies no limit.
    /// </summary>
    [UnityEngine.RangeAttribute(0.02f, 1f)]
    [UnityEngine.SerializeField]
    private float perTime;
    /// <summary>
    /// tileNum, uWidth and vHeight are computed in Begin, so values changed through the setters
    /// only take effect on the next Begin.
    /// </summary>
    private int tileNum;
    /// <summary>
    /// Index of the next frame. It wraps to 0 on reaching tileNum and is not reset by Begin or
    /// Stop, so a restart continues from the same frame.
    /// </summary>
    private int achievementIndex;
    private float uWidth;
    private float vHeight;
    [UnityEngine.SerializeField]
    private string texName = "_MainTex";
    public PlayUV() {
    }
    public int TileX {
        set {
            tileX = value;
        }
    }
    public int TileY {
        set {
            tileY = value;
        }
    }
    public float PerTime {
        set {
            perTime = value;
        }
    }
    public string TexName {
        set {
            texName = value;
        }
    }
    private void Start() {
        Begin();
    }
    /// <summary>
    /// With tileX 4 and tileY 2 there are 8 frames, each 0.25 wide and 0.5 tall. The first frame
    /// comes after 0.02 s, then one every perTime seconds. Each call adds its own repeating
    /// invocation, so call Stop before calling Begin again.
    /// </summary>
    public void Begin() {
        tileNum = tileX * tileY;
        uWidth = 1f / tileX;
        vHeight = 1f / tileY;
        base.InvokeRepeating("AnimationTexture", 0.02f, perTime);
    }
    private void AnimationTexture() {
        if (achievementIndex >= tileNum) {
            achievementIndex = 0;
        }
        // Rows count down from the top because the v coordinate runs upward. With 4 by 2 tiles,
        // index 5 gives column 1 and row 2 - (1 + 1) = 0, the bottom row, so the offset is (0.25,
        // 0); index 0 gives row 1, the top.
        int column = achievementIndex % tileX;
        int row = tileY - (achievementIndex / tileX + 1);
        float offsetX = column * uWidth;
        float offsetY = row * vHeight;
        // The scale shrinks the visible area to one tile. Writing to sharedMaterial changes every
        // renderer that uses this material, not only this one.
        base.GetComponent<UnityEngine.Renderer>().sharedMaterial.SetTextureScale(texName, new UnityEngine.Vector2(uWidth, vHeight));
        base.GetComponent<UnityEngine.Renderer>().sharedMaterial.SetTextureOffset(texName, new UnityEngine.Vector2(offsetX, offsetY));
        achievementIndex++;
    }
    public void Stop() {
        // Cancels only the timer: the last offset stays on the material and the frame index is
        // kept.
        base.CancelInvoke("AnimationTexture");
    }
}
/// <summary>
/// Destroys its GameObject once every particle system collected at Start reports stopped, checking
/// each frame. The collection is made without includeInactive, so systems on inactive children are
/// not checked.
/// </summary>
public class ParticleAutoDestruction : UnityEngine.MonoBehaviour {
    private UnityEngine.ParticleSystem[] particleSystems;
    public ParticleAutoDestruction() {
    }
    private void Start() {
        particleSystems = base.GetComponentsInChildren<UnityEngine.ParticleSystem>();
    }
    private void Update() {
        // If no particle systems were found, the loop never clears the flag and the object is
        // destroyed on its first Update.
        bool allStopped = true;
        foreach (UnityEngine.ParticleSystem ps in particleSystems) {
            if (!ps.isStopped) {
                allStopped = false;
            }
        }
        if (allStopped) {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
public class prefabReader : UnityEngine.MonoBehaviour {
    public string DirName;
    public System.Collections.Generic.List<string> ColumName;
    private System.Collections.Generic.List<System.IO.FileInfo> files = new System.Collections.Generic.List<System.IO.FileInfo>();
    /// <summary>
    /// Filled by OnSearching with the files that contain mText, then processed by OnPicking.
    /// </summary>
    private System.Collections.Generic.List<System.IO.FileInfo> WantedPrefabs = new System.Collections.Generic.List<System.IO.FileInfo>();
    public prefabReader() {
    }
    /// <summary>
    /// Static map from the quoted, trimmed first CSV column to the quoted third column. Because it
    /// is static, it keeps entries across instances; the ContainsKey check keeps the first row when
    /// a key repeats. A row such as k1 ,x,Hello gives the key "k1" and the value "Hello", both
    /// including the quote marks.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, string> Database = new System.Collections.Generic.Dictionary<string, string>();
    private void Awake() {
        // All .prefab files under the tree are collected before all .unity files, which sets the
        // order of search and rewrite.
        System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo("D:\\dragonU5\\Assets\\");
        files.AddRange(dir.GetFiles("*.prefab", System.IO.SearchOption.AllDirectories));
        files.AddRange(dir.GetFiles("*.unity", System.IO.SearchOption.AllDirectories));
        UnityEngine.Debug.Log("Found Prefabs :" + files.Count.ToString());
        UnityEngine.Debug.Log("Start Building Keywords Database...");
        // Each line is split at every comma with no quote handling, so a cell that contains a
        // comma is cut at that comma.
        System.IO.StreamReader reader = new System.IO.StreamReader("d:\\t1.csv", System.Text.Encoding.UTF8);
        string[] columns;
        try {
            while (!reader.EndOfStream) {
                columns = reader.ReadLine().Split(new char[]{','});
                // A row is used only when it has at least three columns and a non-empty third
                // column. The key is wrapped in quote marks, so it matches only when the text
                // after "mText: " in an asset is itself quoted. The value is not trimmed and keeps
                // its spaces.
                if (columns.Length > 2 && columns[2].Length > 0 && !Database.ContainsKey("\"" + columns[0].Trim() + "\"")) {
                    Database.Add("\"" + columns[0].Trim() + "\"", "\"" + columns[2] + "\"");
                }
            }
        } finally {
            if (reader != null) {
                reader.Dispose();
            }
        }
        UnityEngine.Debug.Log("Keywords Database Done. " + Database.Count.ToString() + " Keywords found.");
        // Searching starts only after the whole table is loaded, so every lookup in PickUpLines
        // sees the complete Database.
        base.StartCoroutine(OnSearching());
    }
    /// <summary>
    /// Yields once per file so the scan is spread across frames; picking begins only after every
    /// file has been checked.
    /// </summary>
    private System.Collections.IEnumerator OnSearching() {
        UnityEngine.Debug.Log("Start Searching...");
        System.Collections.Generic.List<System.IO.FileInfo>.Enumerator enumerator = files.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                System.IO.FileInfo f = enumerator.Current;
                // The search looks for mText without the colon, while OnPicking matches the line
                // form "mText: ", so a listed file may still have no line changed.
                if (SearchInFile(f, "mText")) {
                    WantedPrefabs.Add(f);
                }
                yield return null;
            }
        } finally {
            enumerator.Dispose();
        }
        UnityEngine.Debug.Log(WantedPrefabs.Count.ToString() + " Prefabs contents mText.");
        // Waiting on the nested coroutine keeps OnSearching running until picking has finished.
        yield return base.StartCoroutine(OnPicking());
    }
    private System.Collections.IEnumerator OnPicking() {
        UnityEngine.Debug.Log("Start Picking...");
        System.Collections.Generic.List<System.IO.FileInfo>.Enumerator enumerator = WantedPrefabs.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                System.IO.FileInfo f = enumerator.Current;
                // Rewrites this file in place, handling one file per frame.
                PickUpLines(f, "mText: ");
                yield return null;
            }
        } finally {
            enumerator.Dispose();
        }
        UnityEngine.Debug.Log("Done Picking...");
    }
    /// <summary>
    /// Reads the whole file as text and reports whether the keyword appears anywhere. Any exception
    /// while opening or reading gives false, so an unreadable file is skipped and the search
    /// continues.
    /// </summary>
    private bool SearchInFile(System.IO.FileInfo @file, string keyword) {
        bool found = false;
        try {
            using (System.IO.StreamReader reader = new System.IO.StreamReader(@file.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read))) {
                string content = reader.ReadToEnd();
                if (content.IndexOf(keyword) >= 0) {
                    found = true;
                }
                reader.Close();
            }
        } catch {
            found = false;
        }
        return found;
    }
    private System.Collections.Generic.List<string> PickUpLines(System.IO.FileInfo @file, string keyword) {
        System.Collections.Generic.List<string> converted = new System.Collections.Generic.List<string>();
        string line = string.Empty;
        string key = string.Empty;
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
        // Every line goes into lines, changed or not, because the file is later rebuilt entirely
        // from that list.
        using (System.IO.StreamReader reader = new System.IO.StreamReader(@file.Open(System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite))) {
            while (!reader.EndOfStream) {
                line = reader.ReadLine();
                if (line.IndexOf(keyword) >= 0) {
                    // The key is the line with every occurrence of the keyword removed, then
                    // trimmed: for the line   mText: "Hi" the key is "Hi" including its quotes.
                    key = line.Replace(keyword, string.Empty).Trim();
                    UnityEngine.Debug.Log("Found Key " + key);
                    if (Database.ContainsKey(key)) {
                        // Replace swaps every occurrence of the key text anywhere in the line, not
                        // only the value after the keyword.
                        lines.Add(line.Replace(key, Database[key]));
                        converted.Add(Database[key]);
                        UnityEngine.Debug.Log("Match Found: " + Database[key]);
                    } else {
                        lines.Add(line);
                        UnityEngine.Debug.Log("Match Not Found");
                    }
                } else {
                    lines.Add(line);
                }
            }
            reader.Close();
        }
        // The reader is already closed, so the file can be reopened for writing. It is overwritten
        // as UTF-8 without a byte order mark, and each line ends with WriteLine's newline, so the
        // original line endings are not kept.
        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(@file.FullName, false, new System.Text.UTF8Encoding(false))) {
            for (int i = 0; i < lines.Count; i++) {
                writer.WriteLine(lines[i]);
            }
        }
        UnityEngine.Debug.Log("Convert " + converted.Count.ToString() + " items in file " + @file.Name);
        // Holds only the replacement values that were applied, in file order.
        return converted;
    }
}
internal class hh {
    public hh() {
    }
}
public delegate void AsysLoaderCallBack();
/// <summary>
/// No members exist for 7, 18 or 19, so casting those integers gives unnamed values.
/// </summary>
public enum BUFFStyle : int {
    Invincible = 1,
    NotDie = 2,
    AtrIncrease = 3,
    ImmuneDeath = 4,
    IncreaseATKSpeed = 5,
    RegainLife = 6,
    Absorb = 8,
    AvoidInjury = 9,
    Damage = 10,
    AtrIncreaseByHpChange = 11,
    AtrIncreaseByAtrChange = 12,
    SlowDown = 13,
    AtkSpeedSlowDown = 14,
    Blinding = 15,
    AvoidInjuryAbsorb = 16,
    Dash = 17,
    DragonBurning = 20,
    ActiveSkill = 21,
    Dizzying = 22,
    Burning = 23,
    Dragon_burning = 24,
    Dragon_bloodReturn = 25,
    Dragon_invincible = 26,
    Dragon_SP = 27,
    RongYanHuTi = 28,
    XuKongZhiYu = 29,
    YingHuaHuJia = 30,
    SuiLing = 31,
    RuiFengLiuLi = 32,
    YiDuanShenPan = 33,
    LeiDianHuoHua = 34,
    RouDun = 35,
    GuangDun = 36,
    DianCiHuJia = 37,
    ChuNeng = 38,
    AnNengLiang = 39,
}
public enum BackgroundTextureForPanel : int {
    None = 0,
    Castle = 1,
    Black = 2,
}
public enum BagItemType : int {
    Coin = 1,
    Item = 2,
    All = 3,
    Other = 4,
}
public enum BarrierDifficulty : int {
    Hard = 0,
    Normal = 1,
    Simple = 2,
}
public delegate void BattleEvent(UnityEngine.GameObject sender, BattleEventArgs e);
public enum BorderType : int {
    Complete = 0,
    Stuff = 1,
}
public enum BossStatus : int {
    Normal = 0,
    Raged = 1,
    Dying = 2,
}
public enum CalcType : int {
    Combat = 1,
    Battle = 2,
}
public delegate void CallBackFun(object caller, object per);
public enum CharacterAttributeType : int {
    Atk = 0,
    Def = 1,
    Hp = 2,
    Hit = 3,
    HitDamage = 4,
    HitDef = 5,
}
public delegate void ClearDel();
/// <summary>
/// Several names share a value: Vitality and Vality are 3, ExpedetionCoin and Dragon 4, Smelt and
/// Soul 6, SmeltAdv and Soul2 7. ToString and comparison by value cannot tell the names in each
/// pair apart.
/// </summary>
public enum CoinType : int {
    Unknown = 0,
    Gold = 1,
    Diamond = 2,
    Vitality = 3,
    ExpedetionCoin = 4,
    Experience = 5,
    Smelt = 6,
    SmeltAdv = 7,
    PetExp = 8,
    Vality = 3,
    Dragon = 4,
    Soul = 6,
    Soul2 = 7,
}
public enum DamageType : int {
    MainBallistic = 1,
    LessImportantBallistic = 2,
    AllBallistic = 3,
    AllDamage = 4,
    OtherExceptBallistic = 5,
}
public enum DeBuffState : int {
    Blinding = 1,
    SlowDown = 2,
    AtkSpeedSlowDown = 3,
    Burning = 4,
    Dizzying = 5,
    DragonBurning = 6,
}
internal delegate bool DelegateByTaskForBool(TaskDataClassBase task);
public enum EActType : int {
    EActivity_task = 1,
    EActivity_achievement = 2,
}
public enum EAttributeType : int {
    Hp = 1,
    Attack = 2,
    Defense = 3,
    CritLv = 4,
    Tenacity = 5,
    CritHarm = 6,
    CritAvoid = 7,
    HitRate = 8,
    Dodge = 9,
    MoveSpeed = 10,
    AttackSpeed = 11,
    ElementAtk = 12,
    ElementResist = 13,
    FireAtk = 14,
    FireResist = 15,
    WindAtk = 16,
    WindResist = 17,
    ThunderAtk = 18,
    ThunderResist = 19,
    LightAtk = 20,
    LightResist = 21,
    DarkAtk = 22,
    DarkResist = 23,
    ScorceAdd = 24,
    GoldRate = 25,
}
/// <summary>
/// BattleLevel_1 and BattleLevel_3 to BattleLevel_6 reuse the values of the Success and Fail
/// members, so they compare equal to those members.
/// </summary>
public enum EBattleLevelOverStage : int {
    Null = -1,
    BattleLevel_Fail = 0,
    BattleLevel_Success = 1,
    BattleLevel_Endless = 2,
    BattleActivities_Success = 3,
    BattleActivities_Fail = 4,
    BattleExpedition_Success = 5,
    BattleExpedition_Fail = 6,
    BattleLevel_1 = 1,
    BattleLevel_3 = 3,
    BattleLevel_4 = 4,
    BattleLevel_5 = 5,
    BattleLevel_6 = 6,
}
/// <summary>
/// BattleLevel, MainLine and Tollgate are all 0 and therefore indistinguishable; Null is 999, not
/// -1 as in EBattleLevelOverStage.
/// </summary>
public enum EBattleLevelStageType : int {
    BattleLevel = 0,
    Acitivities = 1,
    Endless = 2,
    DragonTrial = 3,
    WeaponTrial = 4,
    Expedition = 5,
    Newbie = 6,
    MainLine = 0,
    Tollgate = 0,
    Guilde = 7,
    Null = 999,
}
/// <summary>
/// baseVal and attributeVal are both 0, and 3 has no name.
/// </summary>
public enum EDataType : int {
    addVal = 1,
    rateVal = 2,
    baseVal = 0,
    sumVal = 4,
    attributeVal = 0,
}
public enum ELevelStage : int {
    battle_performance = 0,
    battle_prepare = 1,
    battle_monsters = 2,
    battle_boss = 3,
    battle_over = 4,
}
public enum EMallsType : int {
    malls_limit = 1,
    malls_magic = 2,
    malls_resident = 3,
    malls_expedition = 4,
    malls_pvp = 5,
}
/// <summary>
/// Values are not in declaration order, and 17, 18 and 26 have no member; None is 999.
/// </summary>
public enum ENewbieModule : int {
    DragonUnlock = 0,
    Wish = 1,
    BattleInLevel_01 = 2,
    DragonLvUp = 3,
    Pet = 4,
    StarTask = 5,
    DragonStarUp = 11,
    BattleInAdv = 6,
    BattleInEndless = 7,
    BattleInTrial = 8,
    BattleInLevel_02 = 9,
    BattleInLevel_03 = 10,
    Equipment = 12,
    DragonFeel = 13,
    PetCompose = 14,
    DragonAdv = 15,
    DragonAdvOver = 16,
    DragonMission = 19,
    BattleInLevel_04 = 20,
    Achievement = 21,
    ExpeditionLevel_01 = 22,
    ExpeditionLevel_02 = 23,
    ExpeditionStation = 24,
    BattleInLevel_2_1 = 25,
    BattleChallenge = 27,
    None = 999,
}
public enum ESystemType : int {
    Hero = 11,
    Dragon = 12,
    Equiped = 13,
    Pet = 14,
    Military = 15,
    MainBallistic = 18,
    LessBallistic = 19,
    ElementBallistic = 20,
    Sum = 50,
    HeroAndEquiped = 51,
}
public enum E_BuffTriggerCondition : int {
    NULL = 0,
    ByHand = 301,
    SelfAppear = 302,
    SwitchDragon = 303,
    Revive = 304,
    HitCombo = 305,
    HPPercentGT = 306,
    HPPercentLEQ = 307,
    HPValueGT = 308,
    HPValueLEQ = 309,
    Kill = 310,
    HitEnemy = 311,
    BeHit = 312,
    XSecondNotBeHit = 313,
    XSecondNotMove = 314,
    SelfBomb = 315,
    BossJoinBattle = 316,
    Time = 317,
    FinishLevel = 318,
    EnterLevel = 319,
    DragonBeBurning = 320,
}
public enum E_LevelModel : int {
    stage_0 = 0,
    stage_1 = 1,
    stage_2 = 2,
    stage_3 = 3,
    stage_4 = 4,
}
public enum E_LotteryType : int {
    GoldBuy_Free = 1,
    GoldBuy_One = 2,
    GoldBuy_Ten = 3,
    DiamondBuy_Free = 4,
    DiamondBuy_One = 5,
    DiamondBuy_Ten = 6,
    MysteriousLottery_One = 7,
    MysteriousLottery_Ten = 8,
    PetLottert_Free = 9,
    PetLottery_One = 10,
    PetLottery_Ten = 11,
}
public enum E_PetPos : int {
    NotInPos = 0,
    InPos_1 = 1,
    InPos_2 = 2,
}
public enum E_PetStrength : int {
    Upgrade = 1,
    Evolve = 2,
}
public enum ElementType : int {
    none = 0,
    water = 1,
    fire = 2,
    wind = 3,
    thunder = 4,
    light = 5,
    dark = 6,
}
public enum EmailType : int {
    Announcement = 1,
    Gift = 2,
    present = 3,
}
public enum EnemyAttributeType : int {
    i_def = 1,
    i_eDef = 2,
    i_hurtRate = 3,
    i_hurtVal = 4,
    i_maxHp = 5,
    i_atk = 6,
    i_element_atk = 7,
}
public enum EnumDamageSource : int {
    Normal = 1,
    Skill = 2,
    Missile = 3,
}
public enum EquipmentPartName : int {
    Cloth = 0,
    Hands = 1,
    Trousers = 2,
    Shoes = 3,
    Sword = 4,
    Wing = 5,
    Other = 6,
}
public delegate void ExcuteFunc();
public enum FontColor : int {
    White = 0,
    Green = 1,
    Blue = 2,
    Purple = 3,
    Light = 4,
    Deep = 5,
    Dark = 6,
}
public delegate void GameDataDelegateForAbility(int lastAbility, int currentAbility);
public delegate void GameDataDelegateNoParm();
public delegate void HighlightingEventHandler(bool state, bool zWrite);
public interface IPetfeedInterface {
	ItemType GetPetType {
		get;
	}

}
public interface IUIBattleBuffIcon {
	void ShowBuffIcon(string iconname);
	void DestroyBuff();
}
/// <summary>
/// Unknown and Nothing are both 0, Null is -1, and Props3 fills the gap at 6 between Equipment and
/// Pet.
/// </summary>
public enum ItemType : int {
    Unknown = 0,
    Coin = 1,
    Material = 2,
    NormalItem = 3,
    BattleItem = 4,
    Equipment = 5,
    Pet = 7,
    Null = -1,
    Nothing = 0,
    Props3 = 6,
}
public enum ItemUseType : int {
    Other = 0,
    EquipStuff = 1,
    DragonStuff = 2,
    Gemstone = 3,
    SweepingProps = 4,
    DragonItem = 5,
    Skill = 6,
    PetTick = 7,
    ExchangeProps = 8,
    PetExpCard = 9,
    ExchangePropsAdvance = 10,
    DragonExpFood = 11,
    FavoriteItem = 12,
    Chest = 13,
}
public enum MonsterRefreshType : int {
    Single = 0,
    Team = 1,
    Group = 2,
    Gold = 3,
    FallingStone = 4,
}
public enum MonsterSize : int {
    large = 0,
    medium = 1,
    trumpet = 2,
}
public enum MonsterType : int {
    none = 0,
    cannonfodder = 1,
    barbette = 2,
    captain = 3,
    general = 4,
    boss = 5,
    parkour = 6,
    activity = 7,
    pet_use = 8,
    all = 9,
}
public delegate void NetCall(byte[] msg);
public enum PreFabLayerID : int {
    Panel_LevelBack = 0,
}
public enum Prompt_ID : int {
    task = 0,
    mail = 1,
    activities = 2,
    dragon = 3,
    equ = 4,
    shopAll = 5,
    shop_type_0 = 6,
    shop_type_1 = 7,
    shop_type_2 = 8,
    activityForNew = 9,
    none = 999,
}
public enum RankAwardType : int {
    AtkRank = 1,
    WjRank = 2,
    FriendRank = 3,
}
public delegate void ReceiveWWW(UnityEngine.WWW w);
public enum RefreshType : int {
    Monster_S = 1,
    Monster_M = 2,
    Boss = 3,
    Reward = 4,
}
/// <summary>
/// LOCAL shares 0 with FIRST.
/// </summary>
public enum ResTypePath : int {
    FIRST = 0,
    TITLE = 1,
    SECOND = 2,
    THIRD = 3,
    Forever = 4,
    Special = 5,
    LOCAL = 0,
}
public delegate void ScheduleCallBack();
/// <summary>
/// Process-wide counters for a single round, with no reset shown here, so each field holds whatever
/// was last written to it.
/// </summary>
public static class SecurityLog {
	public static int RoundRoleHP;
	public static int RoundRoleAttack;
	public static int RoundRoleDefense;
	public static int RoundRoleCrit;
	public static int RoundDragonSkillID;
	public static int RoundUserLeftPetID;
	public static int RoundUserLeftPetLevel;
	public static int RoundUserRightPetID;
	public static int RoundUserRightPetLevel;
	public static int RoundItem1UseCount;
	public static int RoundItem1SurplusCount;
	public static int RoundItem2UseCount;
	public static int RoundItem2SurplusCount;
}
public enum ShareID : int {
    Unicon = 0,
    phb = 1,
    dragon_star = 2,
    pet = 3,
    wish = 4,
    atkRun = 5,
    atkEnd = 6,
    dragon_wish = 7,
    hyphb = 8,
    petCompose = 9,
}
public enum SkillEffectType : int {
    Buff = 0,
    Debuff = 1,
}
public delegate void SkillSwitchEvent(bool bTimeOut);
public enum SkillTarget : int {
    None = 0,
    Enemy = 1,
    Self = 2,
}
public enum SoulPostion : int {
    Left = 0,
    Middle = 1,
    Right = 2,
}
/// <summary>
/// None is -1, so the named sources start at 0.
/// </summary>
public enum SoundSource : int {
    None = -1,
    Boss = 0,
    Skill = 1,
    Spare = 2,
}
public enum SpokesModule : int {
    DragonAdv = 1,
    DragonStar = 2,
    EquipmentAdv = 3,
    EquipmentStar = 4,
    Email = 5,
    Daily = 6,
    Task = 7,
    Wish = 8,
    PetLottery = 9,
    Activity = 10,
    ResourceBattle = 11,
    DragonStroke = 12,
    DragonTaskAward = 13,
    DragonTaskRefresh = 14,
}
public enum StackType : int {
    NoStack = 1,
    floorStack = 2,
    TimeStack = 3,
    BuffStack = 4,
}
public enum StoreType : int {
    Diamond = 1,
    Item = 2,
    Gold = 3,
    Energy = 4,
    Roll = 5,
    BattleCount = 6,
    BattleWipe = 7,
    Buff = 8,
}
public enum StoryBoxState : int {
    Open = 0,
    Close = 1,
}
public enum StoryPosition : int {
    Left = 1,
    Right = 2,
}
public enum StoryStage : int {
    Start = 1,
    BossBefore = 2,
    End = 3,
    NewbieGuide = 4,
}
public enum TaskType : int {
    Main = 1,
    Sidy = 2,
    LevelRewards = 3,
    Daily = 4,
    Random = 5,
    DragonAdv = 6,
    Dinner = 7,
    EquipUnlock = 9,
}
public enum TextType : int {
    Absorb = 1,
    Invincible = 2,
}
