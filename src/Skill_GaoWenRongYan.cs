/*
 * On enemy damage accounting, off cooldown and after a successful roll, flashes the icon and deals
 * the parameter as extra skill damage to the sender's EnemyBase, if it has one.
 */
using System;
using UnityEngine;
/// <summary>
/// 高温熔炎
/// </summary>
public class Skill_GaoWenRongYan : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.EnemyDamageAccountHandler+=BeginSetBUFF;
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
            // Unlike its siblings it reads no result and makes no source check before the cooldown
            // and roll.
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
            //效果
            EnemyBase enemy = sender.GetComponent<EnemyBase>();
            if (null != enemy)
            {
                QtResult result = new QtResult();
                // The sign of the parameter is ignored: 30 and -30 both give -30.
                result.value = -Mathf.Abs(float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));
                result.source = EnumDamageSource.Skill;
                enemy.SetEnemyHp(result);
            }
        }
        catch{
        }
    }
}
