/*
 * When the player loses HP and survives, off cooldown and after a successful roll, flashes the
 * icon and applies SetBUFF, at most three times as counted by LevelAccount's addHPCount.
 */
using UnityEngine;
/// <summary>
/// 光盾
/// </summary>
public class Skill_GuangDun : DragonSkill {
    
    // Use this for initialization
    void Start()
    {
        BattleMsgCenter.PlayerHPReduceHandler+=BeginSetBUFF;
    }

    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerHPReduceHandler-=BeginSetBUFF;
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            // The count is read from the LevelAccount instance, not kept here, and is raised only
            // after a successful trigger below.
            if (LevelAccount.GetIns().addHPCount >= 3)
            {
                return;
            }
            float rest_hp = (float)e.Arg["rest_hp"];
            if (rest_hp <= 0)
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
            //产生效果
            SetBUFF(sender,e);

            LevelAccount.GetIns().addHPCount++;
        }
        catch
        {
        }
    }
}
