/*
 * Repeats a non-skill HP change on a boss or monster: off cooldown and after a successful roll,
 * the same result is sent back to the sender's SetEnemyHp tagged as skill damage and the icon
 * flashes there.
 */
using UnityEngine;

public class Skill_CanYingShan : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.BossHpChangedHandler += BeginSetBUFF;
        BattleMsgCenter.MonsterHpChangedHandler += BeginSetBUFF;
    }
    void Update()
    {
        UpdateCDTime();
    }
    void OnDestroy()
    {
        BattleMsgCenter.BossHpChangedHandler -= BeginSetBUFF;
        BattleMsgCenter.MonsterHpChangedHandler -= BeginSetBUFF;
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
            // If the repeat raises another HP-changed event, the Skill tag makes this handler's
            // first check ignore it, so it does not chain.
            resulte.source = EnumDamageSource.Skill;
            sender.SendMessage("SetEnemyHp", resulte);

            SetSkillFlash(sender);
        }
        catch
        {
        }
    }
}
