/*
 * Keeps a flash at the gun position that is shown at start with the parameter as its value; on
 * each player HP change, off cooldown and after a successful roll, it is shown or hidden by
 * whether the HP fraction exceeds the condition.
 */
using UnityEngine;
/// <summary>
/// 变胖
/// </summary>
public class Skill_BianPang : DragonSkill {

    void Start()
    {
        BattleMsgCenter.PlayerHPReduceHandler+=BeginSetBUFF;
        BattleMsgCenter.PlayerHPIncreaseHandler+=BeginSetBUFF;
        SetSkillFlash(BattleSceneStaticRef.instance.GunPos);
        m_GObjSkillFlash.SetActive(true);
        m_GObjSkillFlash.BroadcastMessage("SetValue",float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter),SendMessageOptions.DontRequireReceiver);
    }
    void Update()
    {
        UpdateCDTime();
    }
    void OnDestroy()
    {
        BattleMsgCenter.PlayerHPReduceHandler-=BeginSetBUFF;
        BattleMsgCenter.PlayerHPIncreaseHandler-=BeginSetBUFF;
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        float rest_hp = (float)e.Arg["rest_hp"];
        float max_hp = (float)e.Arg["max_hp"];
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

        // E.g. condition 0.5: 60 of 100 HP shows the flash, while 50 of 100 hides it because the
        // test is strict.
        bool Enabled= (rest_hp / max_hp) > float.Parse(m_DragonSkillStrcutInfo.m_sCondition);
        m_GObjSkillFlash.SetActive(Enabled);
    }
}
