/*
 * Shows its flash on the player object at start, then on critical non-skill enemy damage, off
 * cooldown and after a successful roll, flashes again and boosts the hit's value by the parameter
 * fraction.
 */
using UnityEngine;
/// <summary>
/// 顶嘴技能
/// </summary>
public class Skill_DingZui : DragonSkill {
    // Use this for initialization
    void Start()
    {
        BattleMsgCenter.EnemyDamageAccountHandler+=BeginSetBUFF;
        SetSkillFlash(BattleSceneStaticRef.instance.Me);

    }

    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.EnemyDamageAccountHandler-=BeginSetBUFF;
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            QtResult resulte = (QtResult)e.Arg["result"];
            if (resulte.source == EnumDamageSource.Skill)
            {
                return;
            }
            if (!resulte.isCrit)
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
            SetSkillFlash(BattleSceneStaticRef.instance.Me);
            //效果
            resulte.source = EnumDamageSource.Skill;
            // Retags the result as Skill and scales it by one plus the parameter; e.g. parameter
            // 0.5 turns 200 into 300.
            resulte.value = resulte.value*(1.0f + float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));
        }
        catch
        {
        }
    }
}
