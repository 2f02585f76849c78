/*
 * Grants attribute bonuses in steps as player HP falls: each new multiple of the condition
 * fraction lost allows one probability roll that starts the cooldown, flashes the icon and applies
 * the parameter's attribute pairs.
 */
using UnityEngine;
/// <summary>
/// 被水一站
/// </summary>
public class Skill_BeiShuiYiZhan : DragonSkill
{
    string[] sArray1;
    int m_iTimes=1;//触发次数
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
            float rest_hp = (float)e.Arg["rest_hp"];
            if (rest_hp <= 0)
            {
                return;
            }
            if(FCDTime>0||!isAlive(e))
            {
                return;
            }
            float hpr=1-System.Math.Abs((float)e.Arg["rest_hp"]/(float)e.Arg["max_hp"]);
            if(hpr<m_iTimes*float.Parse(m_DragonSkillStrcutInfo.m_sCondition))
            {
                return;
            }
            // Moves past every crossed step before the roll, so a failed roll still uses the step
            // up; e.g. condition 0.2 with 70 of 100 HP left is 0.3 lost, m_iTimes becomes 2 and
            // the next step is 0.4.
            m_iTimes=(int)(hpr/float.Parse(m_DragonSkillStrcutInfo.m_sCondition))+1;
            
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
            // Pairs are key|value separated by ';'; a malformed one lands in the empty catch with
            // the cooldown already started.
            sArray1 = m_DragonSkillStrcutInfo.m_sSkillParameter.Split(';');
            foreach(string arg in sArray1)
            {
                string[] args=arg.Split('|');
                BattleDataClass.playerData.UpdateAttributeByKey(int.Parse(args[0]),int.Parse(args[1]));
            }
        }
        catch{
        }
    }
}
