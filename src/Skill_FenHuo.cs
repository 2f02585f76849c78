/*
 * On enemy damage accounting from any source but a skill, off cooldown and after a successful
 * roll, starts the cooldown and applies SetBUFF on the sender with the original event args,
 * without flashing an icon.
 */
using UnityEngine;
/// <summary>
/// 粉活技能
/// </summary>
public class Skill_FenHuo : DragonSkill {

    // Use this for initialization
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
            // A roll exactly equal to the probability still passes, since only a larger roll
            // returns.
            if(fRate>fProbability)
            {
                return;
            }
            //开启技能
            StartCDTime();
            //产生效果
            SetBUFF(sender,e);
        }
        catch
        {
        }
    }
}
