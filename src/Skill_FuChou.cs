/*
 * Grants a tiered bonus based on the fraction of HP lost, checked on every HP decrease and
 * increase. grade counts how many m_sCondition steps have been reached. When the loss reaches the
 * next step and the roll passes, the old bonus is removed and the configured deltas times the new
 * grade are applied. This handler never checks FCDTime, and healing never lowers grade.
 */
using UnityEngine;

/**
 * 复仇
 */
public class Skill_FuChou : DragonSkill {
    private int grade = 0;//达到所有阶梯数

    void Start() {
        //绑定人物回血、扣血的消息
        BattleMsgCenter.PlayerHPReduceHandler += BeginSetBUFF;
        BattleMsgCenter.PlayerHPIncreaseHandler += BeginSetBUFF;
    }

    void OnDestroy() {
        //解除绑定人物回血、扣血的消息
        BattleMsgCenter.PlayerHPReduceHandler -= BeginSetBUFF;
        BattleMsgCenter.PlayerHPIncreaseHandler -= BeginSetBUFF;
    }

    void Update() {
        UpdateCDTime();
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        QtResult buleResult = (QtResult)e.Arg["result"];
        float restHp = (float)e.Arg["rest_hp"];
        float maxHp = (float)e.Arg["max_hp"];
        if (restHp <= 0) return;

        float curPercent = 1 - restHp / maxHp;
        // The next tier has to be reached. With a condition of 0.2 and grade 1, the loss must be
        // at least 0.4.
        if (curPercent < float.Parse(m_DragonSkillStrcutInfo.m_sCondition) * (grade + 1)) {
            return;
        }
        //概率
        float pro = m_DragonSkillStrcutInfo.m_fSkillProbability;
        float rdm = Random.Range(0f, 1f);
        if (rdm > pro) return;

        string[] sArrayAllEffect = m_DragonSkillStrcutInfo.m_sSkillParameter.Split(';');
        foreach (string sEffect in sArrayAllEffect)
        {
            string[] sArrayOne = sEffect.Split('|');
            // Removes the bonus from the previous grade first, so bonuses never stack.
            BattleDataClass.playerData.UpdateAttributeByKey(int.Parse(sArrayOne[0]),
                                                float.Parse(sArrayOne[1]) * -grade);
        }
        // Example: condition 0.2 and HP 50 of 100 give a loss of 0.5 and floor(2.5) = 2, so each
        // delta is applied twice over.
        grade = Mathf.FloorToInt(curPercent / float.Parse(m_DragonSkillStrcutInfo.m_sCondition));
        //开始技能CD
        StartCDTime();
        SetSkillFlash(sender);

        foreach (string sEffect in sArrayAllEffect)
        {
            string[] sArrayOne = sEffect.Split('|');
            BattleDataClass.playerData.UpdateAttributeByKey(int.Parse(sArrayOne[0]),
                                                float.Parse(sArrayOne[1]) * grade);
        }
    }
}
