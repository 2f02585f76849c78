/*
 * Adds up player healing and, once it reaches a tenth of max HP, lets a successful roll off
 * cooldown flash the icon and shorten the manager's m_Skill_SP cooldown by up to the parameter
 * value, announcing the cut through Star1SkillTimeChanged.
 */
using UnityEngine;
/// <summary>
/// 复苏技能
/// </summary>
public class Skill_FuSu : DragonSkill {
    float m_fAspirineValue; // 急救箱回复累积量
    // Use this for initialization
    void Start()
    {
        BattleMsgCenter.PlayerHPIncreaseHandler+=BeginSetBUFF;
    }

    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerHPIncreaseHandler-=BeginSetBUFF;
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            QtResult resulte = (QtResult)e.Arg["result"];
            if(resulte.value<0)
            {
                return;
            }
            float max_hp = (float)e.Arg["max_hp"];
            // Healing is added before the cooldown and roll checks and cleared only on success, so
            // it keeps building through failed rolls; e.g. with 1000 max HP, heals of 40 and 70
            // reach 110, above the 100 needed.
            m_fAspirineValue += resulte.value;
            if ((m_fAspirineValue / max_hp) < 0.1f)
            {
                return;
            }
            if(FCDTime>0||!isAlive(e))
            {
                return;
            }
            float fProbability=m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRate=UnityEngine.Random.Range(0f,1f);
            if(fRate>fProbability)
            {
                return;
            }
            // Resets the total so the next trigger needs another tenth of max HP.
            m_fAspirineValue = 0;
            //开启技能
            StartCDTime();
            //激活UI图标
            SetSkillFlash(sender);

            float tmpCD = Mathf.Clamp(DragonSkillManager.instance.m_Skill_SP.FCDTime, 0, float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));
            DragonSkillManager.instance.m_Skill_SP.FCDTime -= tmpCD;
            DragonSkillManager.instance.m_Skill_SP.m_bChangeBySkill = true;
            if (null != BattleMsgCenter.Star1SkillTimeChanged)
            {
                BattleEventArgs args = new BattleEventArgs();
                args.Arg["change_val"] = tmpCD;
                BattleMsgCenter.Star1SkillTimeChanged(this.gameObject, args);
            }
        }
        catch{
        }
    }
}
