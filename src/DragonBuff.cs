/*
 * A per-GameObject status effect: while its countdown flag is set, Update lowers continueTime each
 * frame and ends the effect when it reaches zero. BUFFAction applies the configured stacking rule
 * through TouchOff. That rule either adds stacks or sets a single stack and starts the timer.
 * BUFFAction also adds an icon to the boss HP view when the owner is a boss. Every stack change
 * goes through the StackNum setter, which clamps the count, tells subclasses the change, moves the
 * flash up or down and ends the buff at zero. EndBUFF dismisses the flash, removes the component
 * from DragonBuffManager.Allbuffs and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class DragonBuff : MonoBehaviour
{

    //相有有持续时间的Buff，需要随时间计时进行操作。
    protected bool action;
    //控制时间开始计时的bool
    public bool m_bStartCountContinueTime = false;
    //buff持续的时间
    public float continueTime = 0;
    //Buff的配置数据
    public BuffDataClass _buff;
    //Buff中堆加的次数
    protected int _stackNum=0;
    //龙技的传参
    public BattleEventArgs m_BattleEventArgs;
    public DragonSkillStrcutInfo m_DragonSkillInfo;

    private IUIBattleBuffIcon m_uiIBattleBuffIcon;

    /// <summary>
    /// 当前的闪光
    /// </summary>
    public GameObject m_GObjBuffFlash;
    /// <summary>
    /// 使用到了哪级闪光
    /// Buff闪光在堆加层数时发生变化
    /// </summary>
    public int usedFlash = 0;
    /// <summary>
    /// buff监听的时间间隔
    /// </summary>
    protected float m_fTimeInterval = 0.1f;


    private void Update() {
        UseTime();
    }

    /// <summary>
    /// Counts down in scaled time, so a Time.timeScale of 0 freezes the buff. The flag is cleared
    /// before EndBUFF so later frames do not end the buff again before Destroy takes effect at the
    /// end of the frame.
    /// </summary>
    protected virtual void UseTime() {

        //buff计时
        if (m_bStartCountContinueTime) {
            if (this.continueTime > 0) {
                this.continueTime -= Time.deltaTime;
            }

            if (continueTime <= 0) {
                m_bStartCountContinueTime = false;
                this.EndBUFF();
            }
        }
    }

    /// <summary>
    /// 在触发之前，对自己的初始化
    /// </summary>
    public virtual void SelfCallStart() { }
    
    /// <summary>
    /// buff触动
    /// </summary>
    public virtual void BUFFAction() {

        TouchOff();

        if (isBoss()) {
            // The returned icon handle is kept so DelBuffFlash can remove the icon from the boss
            // HP view when the flash is dismissed.
            m_uiIBattleBuffIcon = UI_ViewBossHP.getIns.AddBuff(m_DragonSkillInfo.m_sIcon);
        }
    }

    //Private方法
    //BuffAction的触发默认方法
    private void TouchOff() {
        // Floor stacking adds the configured stack count on each trigger and leaves the timer
        // alone. Every other stacking type resets to one stack and restarts the countdown from
        // _buff.time.
        if (_buff.stackType == StackType.floorStack) {
            StackNum = StackNum+_buff.StackNum;
        }
        else {
            StackNum = 1;
            SetContinueTime();
        }
    }
    protected virtual void SetStackNum(int stack) { }
    //堆叠方式
    public int StackNum {
        get {
            return _stackNum; 
        }
        set {
            // Example: with 2 stacks and MaxStackCount 3, setting 5 clamps to 3. tempInt is then
            // 1, subclasses get SetStackNum(1) and the flash steps up. A delta of 0 also steps up.
            value = Mathf.Clamp(value, 0, this._buff.MaxStackCount);
            int tempInt = value - _stackNum;
            _stackNum = value;
            SetStackNum(tempInt);

            if (tempInt >= 0) {
                BuffFlashUp();
            }
            //大于等于0时，使用Up。小于0，使用Down
            else if (tempInt < 0) {
                BuffFlashDown();
            }

            // Reaching zero stacks ends the buff, which destroys this component.
            if (_stackNum == 0) {
                EndBUFF();
            }
            // An attack-speed buff restarts its countdown on every set that leaves it at its stack
            // cap.
            if ((_buff.type == BUFFStyle.IncreaseATKSpeed) && (StackNum == _buff.MaxStackCount))
                SetContinueTime();
        }

    }

    //设置Buff的持续时间
    private void SetContinueTime() {
        // A configured time of 0 means no countdown: the buff lasts until its stacks reach zero or
        // EndBUFF is called.
        if (_buff.time != 0) {
            m_bStartCountContinueTime = true;
            continueTime = _buff.time;
        }
        else {
            m_bStartCountContinueTime = false;
        }
    }

    //BUFF结束的触发
    public virtual void EndBUFF() {

        DelBuffFlash();

        // The backing field is zeroed directly rather than through StackNum, because the setter
        // calls EndBUFF again whenever the count is zero.
        _stackNum = 0;
        DestroyBUFF();
    }
    //清理BUFF
    void DestroyBUFF() {
        // The buff leaves the manager's list before Destroy, which only takes effect at the end of
        // the frame, so later passes over Allbuffs no longer see it.
        DragonBuffManager.GetIns.Allbuffs.Remove(this);
        Destroy(this);
    }

    /// <summary>
    /// 手动添加闪光，目标
    /// 传入一个闪光的目标，在目标上添加闪光
    /// </summary>
    /// <param name="target">Target.</param>
    public void SetBuffFlash(GameObject target) {
        // Any existing flash is dismissed first, so each buff shows one flash at a time.
        DelBuffFlash();
        if ((_buff.flashIds != null) && (_buff.flashIds.Length > 0)) {
            AddFlash(target, _buff.flashIds[0]);
        }
    }
    /// <summary>
    /// 手动设置闪光，位置（给一个自己都没有GameObject的对象设置Buff闪光使用）
    /// 传入一个位置和角度，在这个位置生成buff闪光
    /// </summary>
    /// <param name="position">位置.</param>
    /// <param name="rotation">角度.</param>
    public void SetBuffFlash(Vector3 position, Quaternion rotation) {
        DelBuffFlash();
        if ((_buff.flashIds != null) && (_buff.flashIds.Length > 0)) {
            AddFlash(position, rotation, _buff.flashIds[0]);
        }
    }
    /// <summary>
    /// 添加闪光
    /// </summary>
    /// <param name="target">目标</param>
    /// <param name="flashName">闪光资源名</param>
    private void AddFlash(GameObject target, string flashName) {
        GameObject buffObj = AssetsGetter.Instance.GetAsset(flashName) as GameObject;
        // A missing asset is logged and leaves m_GObjBuffFlash unchanged.
        if (buffObj == null) {
            Debuger.LogError("用GetAsset没有取到" + flashName + "的资源！！！");
            return;
        }
        m_GObjBuffFlash = BattleUtils.AddChild(target, buffObj);
    }
    private void AddFlash(Vector3 position, Quaternion rotation, string flashName) {
        GameObject buffObj = AssetsGetter.Instance.GetAsset(flashName) as GameObject;
        if (buffObj == null) {
            Debuger.LogError("用GetAsset没有取到" + flashName + "的资源！！！");
            return;
        }
        m_GObjBuffFlash = BattleUtils.AddChild(position, rotation, buffObj);
    }

    /// <summary>
    /// 在附属对象中添加Buff闪光
    /// </summary>
    public void SetBuffFlash() {
        DelBuffFlash();
        if ((_buff.flashIds != null) && (_buff.flashIds.Length > 0)) {
            GameObject parent = null;
            string flashName = _buff.flashIds[0];

            // For enemies this swaps in the enemy's effect anchor as the parent and picks a flash
            // by monster size.
            GetFlashParent(this.gameObject, ref parent, ref flashName);

            AddFlash(parent, flashName);
        }
    }

    /// <summary>
    /// 获取闪光父物体及名称（兼容怪物特殊情况）
    /// </summary>
    /// <returns>The flash parent.</returns>
    /// <param name="go">Go.</param>
    GameObject GetFlashParent(GameObject go, ref GameObject parent, ref string flashName) {
        parent = go;
        EnemyBase enemyBase = go.GetComponent<EnemyBase>();
        if (null != enemyBase) {
            parent = enemyBase.buffEffPos.gameObject;
            // monsterSize is cast to an index into flashIds, so the array needs an entry for each
            // size that reaches this line.
            flashName = _buff.flashIds[((int)enemyBase.monsterSize)];
        }
        return parent;
    }

    //Buff闪光上升等级
    private void BuffFlashUp() {
        // usedFlash records the level, clamped to the last flashIds index. The asset that
        // SetBuffFlash picks comes from flashIds[0] or from the monster size, not from usedFlash.
        usedFlash++;
        if ((_buff.flashIds != null) && (usedFlash > _buff.flashIds.Length - 1)) {
            usedFlash = _buff.flashIds.Length - 1;
        }
        SetBuffFlash();
    }
    //Buff闪光下降等级
    public void BuffFlashDown() {
        usedFlash--;
        if (usedFlash < 0) {
            usedFlash = 0;
        }
        SetBuffFlash();
    }

    //删除Buff闪光
    public void DelBuffFlash() {
        if (m_GObjBuffFlash) {
            // The flash object is asked to finish itself. DontRequireReceiver avoids an error when
            // it has no OnFinished handler, and the reference in m_GObjBuffFlash is kept.
            m_GObjBuffFlash.SendMessage("OnFinished", SendMessageOptions.DontRequireReceiver);

            if (isBoss() && m_uiIBattleBuffIcon != null) {
                m_uiIBattleBuffIcon.DestroyBuff();
            }

        }
    }

    private bool isBoss() {
        // Only an EnemyBase on this same GameObject whose enemyType is boss counts as a boss.
        EnemyBase enemyBase = this.gameObject.GetComponent<EnemyBase>();
        if (null != enemyBase && enemyBase.enemyData.enemyType == MonsterType.boss) {
            return true;
        }
        else {
            return false;
        }
    }

}
