/*
 * On non-skill enemy damage accounting, off cooldown and after a successful roll, flashes the icon
 * on the sender and passes the parameter to the flash through SetValue.
 */
using UnityEngine;
/// <summary>
/// 光爆技能
/// </summary>
public class Skill_GuangBao : DragonSkill {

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
            if(fRate>fProbability)
            {
                return;
            }
            //开启技能
            StartCDTime();
            //激活UI图标
            SetSkillFlash(sender);
            //效果
            if (m_GObjSkillFlash)
            {
                // SendMessage reaches only components on the flash object itself, not its children
                // as BroadcastMessage does in sibling skills; the null check skips it when no
                // flash object exists.
                m_GObjSkillFlash.SendMessage("SetValue", float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter), SendMessageOptions.DontRequireReceiver);
            }
        }
        catch{
        }
    }
}
