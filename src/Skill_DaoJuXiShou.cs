/*
 * On each item absorb, when off cooldown and the roll passes, shortens the shared SP skill's
 * cooldown by up to m_sSkillParameter seconds. It then flags the SP skill and broadcasts
 * Star1SkillTimeChanged with the actual reduction. Requires DragonSkillManager.instance.m_Skill_SP
 * to be set.
 */
using UnityEngine;

/**
 * 道具吸收
 */
public class Skill_DaoJuXiShou : DragonSkill {
    void Start() {
        //绑定道具被吸收的消息
        BattleMsgCenter.AbsorbItemHandler += BeginSetBUFF;
    }

    void OnDestroy() {
        //解除绑定道具被吸收的消息
        BattleMsgCenter.AbsorbItemHandler -= BeginSetBUFF;
    }

    void Update() {
        UpdateCDTime();
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        //正在CD
        if (FCDTime > 0) return;
        //概率
        float pro = m_DragonSkillStrcutInfo.m_fSkillProbability;
        float rdm = Random.Range(0f, 1f);
        if (rdm > pro) return;
        //开始技能CD
        StartCDTime();
        //改变疾风钻石时间
        float changeVal = Mathf.Clamp(DragonSkillManager.instance.m_Skill_SP.FCDTime, 0f, float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));
        DragonSkillManager.instance.m_Skill_SP.FCDTime -= changeVal;
        DragonSkillManager.instance.m_Skill_SP.m_bChangeBySkill = true;
        if (BattleMsgCenter.Star1SkillTimeChanged != null)
        {
            BattleEventArgs arg = new BattleEventArgs();
            arg.Arg["change_val"] = changeVal;
            BattleMsgCenter.Star1SkillTimeChanged(this.gameObject, arg);
        }
    }
}
