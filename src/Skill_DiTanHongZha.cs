/*
 * On each enemy hit, off cooldown and after a successful roll, shows the skill flash at the gun
 * position and broadcasts to it the number after the '|' in the parameter.
 */
using UnityEngine;
/// <summary>
/// 底炭烘炸
/// </summary>
public class Skill_DiTanHongZha : DragonSkill {

    // Use this for initialization
    void Start()
    {
        BattleMsgCenter.EnemyHitHandler+=BeginSetBUFF;
    }

    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.EnemyHitHandler-=BeginSetBUFF;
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
            SetSkillFlash(BattleSceneStaticRef.instance.GunPos);
            //产生效果
            m_GObjSkillFlash.SetActive(true);
            // Takes the second '|' field, e.g. a|2.5 sends 2.5; a parameter without '|' throws
            // into the empty catch after the cooldown has started.
            m_GObjSkillFlash.BroadcastMessage("SetValue", float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter.Split('|')[1]), SendMessageOptions.DontRequireReceiver);
        }
        catch
        {
        }
        
    }
}
