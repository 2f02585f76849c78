/*
 * Spreads a non-skill HP change on a boss or monster to nearby monsters: off cooldown and after a
 * successful roll, the same result, tagged as skill damage, is applied to up to N monsters nearest
 * the sender, N being the parameter, and the flash gets the chosen list through SetTarget.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_DianHuoHua : DragonSkill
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
            QtResult result = (QtResult)e.Arg["result"];
            if (result.source == EnumDamageSource.Skill)
            {
                return;
            }
            if (FCDTime > 0 || !isAlive(e))
            {
                return;
            }
            float fProbability = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRate = Random.Range(0f, 1f);
            if (fRate > fProbability)
            {
                return;
            }
            //开启技能
            StartCDTime();

            List<EnemyBase> enemyBases = new List<EnemyBase>();
            // With no more than N monsters, all of them are taken without any distance check.
            if (BattleStatic.monsters.Count <= int.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter))
            {
                enemyBases.AddRange(BattleStatic.monsters);
            }
            else
            {
                foreach (EnemyBase enemyBase in BattleStatic.monsters)
                {
                    if (enemyBase == null)
                    {
                        continue;
                    }
                    
                    float maxDistance = Vector3.Distance(enemyBase.gameObject.transform.position, sender.transform.position);
                    int count = int.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter);
                    // A monster qualifies when fewer than N others stand strictly closer to the
                    // sender; e.g. N 2 and distances 5, 3, 8: the 5 has one closer and qualifies,
                    // the 3 has none and qualifies, and the list is then full.
                    foreach (EnemyBase eBase in BattleStatic.monsters)
                    {
                        float distance = Vector3.Distance(eBase.gameObject.transform.position, sender.transform.position);
                        if (distance < maxDistance)
                        {
                            count--;
                        }
                    }
                    if (count > 0)
                    {
                        enemyBases.Add(enemyBase);
                    }

                    // Tied distances are not counted as closer, so more than N can qualify; this
                    // break caps the list at N in list order.
                    if (enemyBases.Count == int.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter))
                    {
                        break;
                    }
                }
            }
            foreach (EnemyBase enemyBase in enemyBases)
            {
                // Each hit is tagged Skill so that HP changes it causes are skipped by this and
                // the other skill-source checks.
                result.source = EnumDamageSource.Skill;
                enemyBase.SetEnemyHp(result);
            }

            GameObject tmp = SetSkillFlash(sender);
            if (null != tmp)
            {
                tmp.SendMessage("SetTarget", enemyBases);
            }
        }
        catch{
        }
    }
}
