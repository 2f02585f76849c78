/*
 * Reacts to player damage events by rolling against the configured probability and, on success,
 * starting the cooldown, flashing the skill icon on the sender and applying SetBUFF.
 */
using UnityEngine;

public class DragonSkill_GunagDun : DragonSkill
{

    void Start()
    {
        BattleMsgCenter.PlayerDamageHandler += BeginSetBUFF;
    }

    void OnDestroy()
    {
        // The event is a static member, so removing the handler here keeps a destroyed component
        // from still being called.
        BattleMsgCenter.PlayerDamageHandler -= BeginSetBUFF;
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        if(FCDTime>0||isAlive(e))
        {
            return;
        }
        float fProbability=m_DragonSkillStrcutInfo.m_fSkillProbability;
        float fRate=UnityEngine.Random.Range(0f,1f);
        // A strict less-than test: with probability 0.3, a roll of 0.2 fires and 0.5 does not.
        if(fRate<fProbability)
        {
            //开启技能
            StartCDTime();
            //激活UI图标
            SetSkillFlash(sender);
            //产生效果
            SetBUFF(sender,e);
        }
    }
}
