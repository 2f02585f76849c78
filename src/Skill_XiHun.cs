/*
 * On each kill of a monster or boss, when off cooldown and the probability roll passes, heals the
 * player by the fixed amount in m_sSkillParameter, marked as a skill source.
 */
using UnityEngine;

/**
 * 噬魂
 */
public class Skill_XiHun : DragonSkill {
    void Start() {
        //绑定杀死普通怪、杀死BOSS的消息
        BattleMsgCenter.KilledMonsterHandler += BeginSetBUFF;
        BattleMsgCenter.KilledBossHandler += BeginSetBUFF;
    }

    void OnDestroy() {
        //解除绑定杀死普通怪、杀死BOSS的消息
        BattleMsgCenter.KilledMonsterHandler -= BeginSetBUFF;
        BattleMsgCenter.KilledBossHandler -= BeginSetBUFF;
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

        QtResult result = new QtResult();
        // Abs makes the heal positive even if the configured value is negative.
        result.value = Mathf.Abs(float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));
        result.source = EnumDamageSource.Skill;
        BattleDataClass.playerData.AddPlayerHp(result);
    }
}
