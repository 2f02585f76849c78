/*
 * On each attack-speed increase event, off cooldown and after a successful roll, flashes the icon
 * and shortens the manager's m_Skill_SP cooldown by up to the parameter value, then tells
 * Star1SkillTimeChanged listeners the amount removed.
 */
using UnityEngine;
/// <summary>
/// 混沌法则
/// </summary>
public class Skill_HunDunFaZe : DragonSkill {

    // Use this for initialization
    void Start()
    {
        BattleMsgCenter.OnIncreaseATKSpeedEvent+=BeginSetBUFF;
       
    }

    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.OnIncreaseATKSpeedEvent-=BeginSetBUFF;
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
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

            // E.g. parameter 4 with 10 remaining removes 4 leaving 6; with 2.5 remaining it
            // removes 2.5 leaving 0.
            float tmpCD = Mathf.Clamp(DragonSkillManager.instance.m_Skill_SP.FCDTime, 0, float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));
            DragonSkillManager.instance.m_Skill_SP.FCDTime -= tmpCD;
            DragonSkillManager.instance.m_Skill_SP.m_bChangeBySkill = true;
            // Raised only when a listener is subscribed, with this component's object as sender.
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
