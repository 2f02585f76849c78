/*
 * Base for dragon skill components: it holds the skill's config, parsed parameters, cooldown timer
 * and current flash effect. SetDragonSkillMsg must run first, because it fills the config that the
 * flash and buff helpers read. StartCDTime arms the cooldown, and UpdateCDTime counts it down each
 * frame. Subclasses hook into InitChildMsg, SkillCD and ShowSkillResult. The max cooldown is
 * stored together with two companion fields for the cheat check, and the current cooldown is kept
 * behind a random offset.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class DragonSkill : MonoBehaviour
{
    public List<List<string>> skillParamerter = new List<List<string>>();

    /// <summary>
    /// 技能cd 最大时间
    /// </summary>
    public float MaxCDTime
    {
        get
        {
            // The getter hands the value and its two companion fields to GameLogic.TequilaSunrise;
            // when that returns true, type 6 is added to the battle's cheat report before the
            // value is returned.
            if (GameLogic.TequilaSunrise(m_fMaxCDTime_t, m_fMaxCDTime_g, ref m_fMaxCDTime))
            {
                BattleDataClass.awardData.battledata.cheat_report.type.Add(6);
            }
            return m_fMaxCDTime;
        }
        set
        {
            m_fMaxCDTime = value;
            GameLogic.NightShadePoison(m_fMaxCDTime, ref m_fMaxCDTime_g, ref m_fMaxCDTime_t);
        }
    }

    /// <summary>
    /// 技能当前CD 实际操作时间
    /// </summary>
    public float FCDTime
    {
        get
        {
            // The setter adds a random multiple of 100 (Random.Range with ints gives 0 to 98), and
            // this strips it: with a stored value of 4203.5, (int)4203.5/100*100 is 4200, which
            // leaves 3.5. The round trip holds only for values below 100.
            return (m_fCDTime - ((int)m_fCDTime / 100) * 100);
        }
        set
        {
            // Negative input is clamped to 0, so a countdown that overshoots stops at zero. Each
            // write picks a new random offset.
            value = value < 0 ? 0 : value;
            m_fCDTime = value + Random.Range(0, 99) * 100;
        }
    }
    /// <summary>
    /// 技能数值初始化
    /// </summary>
    public void SetDragonSkillMsg(DragonSkillStrcutInfo skill)
    {
        m_DragonSkillStrcutInfo = skill;
        m_bStartCountCDTime = false;
        FCDTime = 0;
        MaxCDTime = 0;
        MaxCDTime = skill.m_fCDTime;

        // Groups are split on ';' and their items on '|', so "a|b;c" yields [[a,b],[c]]. The lists
        // are appended to skillParamerter, so a second call adds to the entries already there.
        fpList = skill.m_sSkillParameter.Split(';');
        for (int i = 0; i < fpList.Length; i++)
        {
            spList = fpList[i].Split('|');
            skillParamerter.Add(new List<string>(spList));
        }
        InitChildMsg();
    }

    public virtual void InitChildMsg() { }

    /// <summary>
    /// 开始cd倒计时
    /// </summary>

    public void StartCDTime()
    {
        FCDTime = MaxCDTime;
        m_bStartCountCDTime = true;
    }

    public bool BStartCountCDTime
    {
        get
        {
            return m_bStartCountCDTime;
        }
        set
        {
            m_bStartCountCDTime = value;
        }
    }
    /// <summary>
    /// 技能cd
    /// </summary>
    public virtual void SkillCD()
    {
    }

    public virtual void ShowSkillResult() { }

    /// <summary>
    /// cd计时
    /// </summary>

    public void UpdateCDTime()
    {
        if (m_bStartCountCDTime)
        {
            // The subtraction reads the value and writes it back through FCDTime, so clamping and
            // the random offset apply every frame. Once it reaches zero, counting stops until
            // StartCDTime runs again.
            if (FCDTime > 0)
                FCDTime -= Time.deltaTime;
            else
            {
                m_bStartCountCDTime = false;
                FCDTime = 0;
            }

        }
    }

    /// <summary>
    /// 设置技能闪光
    /// </summary>

    protected GameObject SetSkillFlash(GameObject go)
    {
        // Any previous flash is destroyed and removed from the manager's active list first, so a
        // skill owns at most one flash at a time.
        if (null != m_GObjSkillFlash)
        {
            DragonSkillManager.instance.m_CurActivateSkillList.Remove(m_GObjSkillFlash);
            Object.Destroy(m_GObjSkillFlash);
            m_GObjSkillFlash = null;
        }

        // A first id of "0" means no flash. In that case, and when the asset lookup fails, the
        // method returns null.
        if (m_DragonSkillStrcutInfo.flashIds != null && m_DragonSkillStrcutInfo.flashIds.Length > 0 && m_DragonSkillStrcutInfo.flashIds[0] != "0")
        {
            GameObject objectParent = null;
            string flashName = m_DragonSkillStrcutInfo.flashIds[0];
            GetFlashParent(go, ref objectParent, ref flashName);

            GameObject gbj = AssetsGetter.Instance.GetAsset(flashName) as GameObject;
            if (gbj == null)
            {
                Debuger.LogError("用GetAsset没有取到" + flashName + "的资源！！！");
                return null;
            }

            m_GObjSkillFlash = BattleUtils.AddChild(go, gbj);
            DragonSkillManager.instance.m_CurActivateSkillList.Add(m_GObjSkillFlash);
        }
        return m_GObjSkillFlash;
    }
    GameObject GetFlashParent(GameObject go, ref GameObject parent, ref string flashName)
    {
        parent = go;
        EnemyBase tmpE = go.GetComponent<EnemyBase>();
        if (null != tmpE)
        {
            parent = (tmpE.buffEffPos).gameObject;
            // For enemies, the flash id is picked by using monsterSize as an index into flashIds,
            // in place of the first entry.
            flashName = m_DragonSkillStrcutInfo.flashIds[(int)(tmpE.monsterSize)];
        }
        return parent;
    }
    /// <summary>
    /// 设置buff
    /// </summary>
    protected void SetBUFF(GameObject player, BattleEventArgs e)
    {
        string[] buffIds = m_DragonSkillStrcutInfo.GetBuffId();
        if (buffIds == null)
            return;

        foreach (string ID in buffIds)
        {
            // An id of "0" is skipped; every other id becomes a buff added to the target.
            if ("0" == ID)
                continue;

            BuffDataClass BUFFMsg = new BuffDataClass(ID);
            DragonBuff BUFF = DragonBuffManager.GetIns.AddBUFF(player, BUFFMsg, m_DragonSkillStrcutInfo, e);
        }
    }
    protected  bool isAlive(BattleEventArgs e)
    {
        return true;
    }
    /// <summary>
    /// cd倒计时开始标志
    /// </summary>

    bool m_bStartCountCDTime;
    /// <summary>
    /// 技能cd 最大时间
    /// </summary>
    float m_fMaxCDTime;
    //作弊用变量
    float m_fMaxCDTime_g;
    float m_fMaxCDTime_t;

    /// <summary>
    /// 技能cd 实际操作时间
    /// </summary>
    float m_fCDTime;
    float m_fCDTime_g;
    float m_fCDTime_t;

    public GameObject m_GObjSkillFlash;

    string[] fpList, spList;

    public DragonSkillStrcutInfo m_DragonSkillStrcutInfo;

}
