/*
 * On enemy damage accounting from any source but a skill, starts the cooldown after a successful
 * roll and applies SetBUFF on BattleSceneStaticRef.instance.Me with the original event; unlike
 * most of its siblings it flashes no icon.
 */
using UnityEngine;

public class Skill_DianCiHuJia : DragonSkill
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
            QtResult resulte = (QtResult)e.Arg["result"];
            // Skill-sourced damage is skipped so damage produced by skills does not trigger this
            // one.
            if (resulte.source == EnumDamageSource.Skill)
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
            //产生效果
            SetBUFF(BattleSceneStaticRef.instance.Me,e);
        }
        catch{
        }
    }
}
