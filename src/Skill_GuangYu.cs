/*
 * Adds up player healing and, once the total reaches the condition fraction of max HP, lets a
 * successful roll off cooldown shorten the manager's m_Skill_SP cooldown by up to the parameter
 * value and announce the cut, without flashing an icon.
 */
using UnityEngine;
/// <summary>
/// 嘉光雨技能
/// </summary>
public class Skill_GuangYu : DragonSkill
{
    /// <summary>
    /// Healing gathered since the last trigger; cleared only when the skill fires.
    /// </summary>
    private float recoveryAmount;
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
            QtResult result = (QtResult)e.Arg["result"];
            if (result.value < 0)
            {
                return;
            }
            recoveryAmount += result.value;
            float max_hp = (float)e.Arg["max_hp"];
            // E.g. condition 0.2 with 500 max HP needs a 100 total; heals keep adding through
            // cooldown and failed rolls.
            if (recoveryAmount / max_hp < float.Parse(m_DragonSkillStrcutInfo.m_sCondition))
            {
                return;
            }
            if (FCDTime > 0 || !isAlive(e))
            {
                return;
            }
            float fProbability = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRate = UnityEngine.Random.Range(0f, 1f);
            if (fRate > fProbability)
            {
                return;
            }
            //开启技能
            StartCDTime();
            recoveryAmount = 0;
            // The clamp keeps the cut within the remaining cooldown.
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
        catch
        {
        }
    }
}
