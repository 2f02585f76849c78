/*
 * Runs the boss health bar from BattleMsgCenter events subscribed in Start. A spawn sets the bar
 * count and shows the bar, and HP changes store the current and max HP. Absorb changes set the
 * shield target, and the stage end hides the bar. While the bar is shown, two per-frame coroutines
 * ease the displayed values toward those targets. HP is split into hpcount stacked bars, and their
 * colours, count label and slider fill are recomputed as the display moves.
 */
using UnityEngine;
using System.Collections;

public class UI_ViewBossHP : MonoBehaviour {

    public static UI_ViewBossHP getIns;


    #region boss血条角色名称及属性状态的数值 Boss Bar name and status
    /// <summary>
    /// boss窗口血条控制对象
    /// </summary>
    [SerializeField]
    private UIWidget widget_bossbar;

    /// <summary>
    /// boss血条
    /// </summary>
    [SerializeField]
    private UISlider uislider_bossbar;

    /// <summary>
    /// 吸收值血条
    /// </summary>
    [SerializeField]
    private UISlider uislider_defbar;

    /// <summary>
    /// boss血量数值显示
    /// </summary>
    [SerializeField]
    private UILabel bossLab;

    /// <summary>
    /// bossHP数量
    /// </summary>
    [SerializeField]
    private UILabel hpCount;

    /// <summary>
    /// boss血条前景
    /// </summary>
    [SerializeField]
    private UISprite barforward;

    /// <summary>
    /// boss血条背景
    /// </summary>
    [SerializeField]
    private UISprite barbackground;

    /// <summary>
    /// 血量血条颜色表
    /// </summary>
    [SerializeField]
    private UISprite[] hpsprites;

    #endregion



    #region BossBuffIcon
    /// <summary>
    ///  buff图标的列表
    /// </summary>
    [SerializeField]
    private UIGrid gridbuff;

    /// <summary>
    /// buff预设
    /// </summary>
    [SerializeField]
    private GameObject buffPrefab;

    #endregion

    /// <summary>
    /// lerp时间
    /// </summary>
    [SerializeField]
    private float hpMoveSpeed = 2.5f;

    /// <summary>
    /// 血条条数
    /// </summary>
    int hpcount = 1;


    /// <summary>
    /// get防御目标值
    /// </summary>
    float targetValDef = 0f;

    /// <summary>
    /// get血量目标值
    /// </summary>
    float targetValHp = 0f;

    /// <summary>
    /// 当前的防御值
    /// </summary>
    float bossdefval;


    /// <summary>
    /// 当前的血量值
    /// </summary>
    float bosshpval;

    /// <summary>
    /// 当前血量值
    /// </summary>
    float bosshpnow;

    /// <summary>
    /// boss状态
    /// </summary>
    bool bossStateStart = false;

    float val;

    /// <summary>
    /// Stays zero until the first HP event, and the HP coroutine waits while it is zero, so it
    /// never divides by zero.
    /// </summary>
    float bosshpmax;


    /// <summary>
    /// 现存条数
    /// </summary>
    int barnum = 0;

    /** awake */
    void Awake() {
        // Other code reaches the bar through getIns; a second instance overwrites it.
        getIns = this;
        // Hiding here also sets bossStateStart, so the first activation starts the HP and absorb
        // coroutines.
        SetBossHPBarActive(false);
    }

    /** start*/
    void Start() {
        // These handlers are removed in OnDestroy.
        BattleMsgCenter.BossHpChangedHandler += this.GetBossHP;
        BattleMsgCenter.BossStageEndHandler += this.GetBossDeath;
        BattleMsgCenter.BossSpawnHandler += this.GetBossStart;
        BattleMsgCenter.AbsorbChange += this.SetBossDef;
        uislider_bossbar.value = 1f;
        uislider_defbar.value = 0f;
        targetValHp = 0f;
        targetValDef = 0f;
    }


    /** removedelegate*/
    void OnDestroy() {
        BattleMsgCenter.BossHpChangedHandler -= this.GetBossHP;
        BattleMsgCenter.BossStageEndHandler -= this.GetBossDeath;
        BattleMsgCenter.BossSpawnHandler -= this.GetBossStart;
        BattleMsgCenter.AbsorbChange -= this.SetBossDef;
        getIns = null;
    }

    void GetBossHP(GameObject o,BattleEventArgs e) {
        // rest_hp and max_hp must arrive as boxed floats; unboxing another numeric type throws
        // InvalidCastException.
        SetBossHP((float)e.Arg["rest_hp"], (float)e.Arg["max_hp"]); 
    }

    void GetBossName(GameObject o, BattleEventArgs e) {
        SetBossName(e.Arg["BossLv"].ToString());
    }

    void GetBossDeath(GameObject o, BattleEventArgs e) {
        SetBossHPBarActive(false);
    } 

    void GetBossStart(GameObject o, BattleEventArgs e) {
        EnemyDataClass enemydata = (EnemyDataClass)e.Arg["BossData"];
        hpcount = enemydata.hpcount;
        // Colours the bar for the full count before any HP event arrives.
        SetHpBarColor(hpcount);
        SetBossHPBarActive(true);
    }

    internal void SetBossHP(float valnow, float valmax) {
        // Both numbers are truncated, so 1234.7 of 5000 reads "1234/5000". The coroutine does the
        // easing.
        bossLab.text = (int)valnow + "/" + (int)valmax;
        bosshpnow = valnow;
        bosshpmax = valmax;
    }



    /// <summary>
    /// The foreground index is ceil(barval) mod 5, and the background takes the index below, with 0
    /// wrapping to 4. For example, 2.3 gives 3 over 2, 5.0 gives 0 over 4, and 6.0 gives 1 over 0.
    /// At one bar or less, entry 1 is shown with no background. hpsprites needs at least five
    /// entries.
    /// </summary>
    void SetHpBarColor(float barval) {
        int barnew = Mathf.CeilToInt(barval) % 5;
        int barlast = barnew - 1;
        if (barnew == 1 && barval <= 1f) {
            barforward.spriteName = hpsprites[1].spriteName;
            barbackground.spriteName = string.Empty;
            return;
        }
        if (barnew == 0)
            barlast = 4;
        if (barforward.spriteName != hpsprites[barnew].spriteName)
            barforward.spriteName = hpsprites[barnew].spriteName;
        if (barbackground.spriteName != hpsprites[barlast].spriteName)
            barbackground.spriteName = hpsprites[barlast].spriteName;
    }

    IEnumerator SetBossHPLerp() {
        do {
            if (bosshpmax == 0) {
                yield return new WaitForEndOfFrame();
            }
            else {
                // Equal or higher HP snaps the display at once, while damage is eased down.
                if (bosshpnow >= bosshpval) {
                    bosshpval = bosshpnow;
                }
                else if ((bosshpval - bosshpnow) > 0.001) {
                    // Closes hpMoveSpeed × deltaTime of the gap, about 4% per frame at 60 fps with
                    // 2.5. Once the gap is 0.001 or less, the loop idles.
                    bosshpval = Mathf.Lerp(bosshpval, bosshpnow, hpMoveSpeed * Time.deltaTime);
                }
                else {
                    yield return new WaitForEndOfFrame();
                    continue;
                }
                // hpval counts the bars left. With 3 bars, a max of 900 and 450 shown, it is 1.5:
                // label "x2", fill 0.5, colour index 2.
                float hpval = bosshpval * hpcount / bosshpmax;
                int n = Mathf.CeilToInt(hpval);
                if (barnum != n) {
                    barnum = n;
                    hpCount.text = "x" + barnum.ToString();
                }
                targetValHp = hpval % 1;
                SetHpBarColor(hpval);
                // A whole number of bars, such as 2.0, leaves a remainder of 0 and is shown as a
                // full bar.
                uislider_bossbar.value = targetValHp != 0 ? targetValHp : 1;
                yield return new WaitForEndOfFrame();
            }
        }
        while (true);
    }

    internal void SetBossDef(GameObject g, BattleEventArgs args) {
        float val = (float)args.Arg["absorb"];
        targetValDef = val;
    }

    IEnumerator SetBossDefLerp() {
        do {
            // Closes 10% of the gap per frame, so the speed depends on frame rate, and snaps once
            // within 0.001.
            if (Mathf.Abs(bossdefval - targetValDef) < 0.001f)
                bossdefval = targetValDef;
            else
                bossdefval = Mathf.Lerp(bossdefval, targetValDef, 0.1f);
            uislider_defbar.value = bossdefval;
            yield return new WaitForEndOfFrame();
        }
        while (true);
    }

    internal void SetBossName(string name) {
    }

    internal void SetBossHPBarActive(bool isActive) {
        // Unity cannot start coroutines on an inactive object, so nothing changes while the panel
        // is inactive.
        if (!gameObject.activeInHierarchy) {
            return;
        }
        // Alpha hides the bar instead of deactivating it, which keeps the object active for the
        // coroutines.
        widget_bossbar.alpha = isActive ? 1 : 0;
        
        if (isActive) {
            if (bossStateStart) {
                bossStateStart = false;
                StartCoroutine(SetBossHPLerp());
                StartCoroutine(SetBossDefLerp());
            }
        }
        else {
            bossStateStart = true;
            // Stopping also ends the HP and absorb coroutines; bossStateStart lets the next
            // activation restart them exactly once.
            StopAllCoroutines();
            // No shield once the boss stage ends; a boss's absorb buff may report its shield
            // before the bar is shown, so showing the bar leaves the value alone.
            targetValDef = 0f;
        }
        targetValHp = 1f;
    }

    //添加图标
    public IUIBattleBuffIcon AddBuff(string icon) {
        GameObject go = NGUITools.AddChild(gridbuff.gameObject, buffPrefab);
        UI_Battle_BuffEffect_Icon bufficon = go.GetComponent<UI_Battle_BuffEffect_Icon>();
        bufficon.UpdateUI(icon);
        // Delays the reposition by about one frame after the new child is added.
        Invoke("RepostionGrid", Time.deltaTime);
        return bufficon;
    }

    //排序
    public void RepostionGrid() {
        gridbuff.repositionNow = true;
    }
    //图标销毁时所做事件，
    public void OnIconDestroy() {
        // The 0.3 s delay lets a destroyed icon, which Unity removes only at the end of the frame,
        // leave the grid before layout.
        Invoke("RepostionGrid", 0.3f);
    }
}
