/*
 * Tracks how much HP the player has lost across hits taken while alive and off cooldown. Once the
 * total reaches the m_sCondition fraction of max HP and the probability roll passes, it resets the
 * total, starts the cooldown, spawns the flash and sends Init to it.
 */
using UnityEngine;

/**
 * 暗能量
 */
public class Skill_AnNengLiang : DragonSkill {
    private float reduceHpSum;
    void Start() {
        //绑定人物扣血的消息
        BattleMsgCenter.PlayerHPReduceHandler += BeginSetBUFF;
    }

    void OnDestroy() {
        //解除绑定人物扣血的消息
        BattleMsgCenter.PlayerHPReduceHandler -= BeginSetBUFF;
    }

    void Update() {
        UpdateCDTime();
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        float restHp = (float)e.Arg["rest_hp"];
        if (restHp <= 0) return;

        //正在CD
        if (FCDTime > 0) return;

        QtResult buleResult = (QtResult)e.Arg["result"];
        reduceHpSum += Mathf.Abs(buleResult.value);
        float maxHp = (float)e.Arg["max_hp"];
        if (reduceHpSum / maxHp < float.Parse(m_DragonSkillStrcutInfo.m_sCondition)) {
            return;
        }
        //概率
        float pro = m_DragonSkillStrcutInfo.m_fSkillProbability;
        float rdm = Random.Range(0f, 1f);
        // A failed roll keeps the accumulated total, so the next hit tries again.
        if (rdm > pro) return;
        reduceHpSum = 0;

        //开始技能CD
        StartCDTime();
        string[] parameters = m_DragonSkillStrcutInfo.m_sSkillParameter.Split('|');
        float totalDamage = float.Parse(parameters[0]);//伤害总值
        // Example: "300|5|10" gives 60 damage per hit at a 2-second interval over 10 seconds, sent
        // as Vector3(10, 2, 60).
        float damage = totalDamage / int.Parse(parameters[1]);//单次伤害
        float delayTime = float.Parse(parameters[2]) / float.Parse(parameters[1]);//刷新频率

        SetSkillFlash(sender);
        if (m_GObjSkillFlash)
        {
            m_GObjSkillFlash.SendMessage("Init", new Vector3(float.Parse(parameters[2]), delayTime, damage));
        }
    }
}
