/*
 * When a runaway event reports result 1, off cooldown and after a successful roll, flashes the
 * icon and takes up to the parameter value off the remaining cooldown of the manager's m_Skill_SP,
 * then announces the amount through Star1SkillTimeChanged.
 */
using UnityEngine;
/// <summary>
/// 逃跑则闪电
/// </summary>
public class Skill_DianLiao : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.OnRunawayEvent+=BeginSetBUFF;
    }

    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.OnRunawayEvent-=BeginSetBUFF;
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            int result = (int)e.Arg["result"];
            if (result != 1)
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
            //开启技能
            StartCDTime();
            //激活UI图标
            SetSkillFlash(sender);

            // Clamping to the remaining time limits the cut; e.g. parameter 5 with 7 left takes 5
            // leaving 2, with 3 left takes 3 leaving 0, and a negative remainder takes 0.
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
