/*
 * Each attack-speed increase event may, off cooldown and after a successful roll, flash the icon
 * and apply the parameter's attribute pairs to the player data once more, so repeated triggers
 * apply them again.
 */
using UnityEngine;
/// <summary>
/// 东西明运
/// </summary>
public class Skill_DongXiMingYun : DragonSkill
{
    string[] sArray1;
    void Start()
    {
        BattleMsgCenter.OnIncreaseATKSpeedEvent+=BeginSetBUFF;
    }
    void Update()
    {
        UpdateCDTime();
    }
    void OnDestroy()
    {
        BattleMsgCenter.OnIncreaseATKSpeedEvent-=BeginSetBUFF;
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
            SetSkillFlash(sender);
            // The parameter is key|value integer pairs separated by ';', e.g. 3|50;4|10 passes (3,
            // 50) then (4, 10) to UpdateAttributeByKey.
            sArray1 = m_DragonSkillStrcutInfo.m_sSkillParameter.Split(';');
            foreach(string arg in sArray1)
            {
                string[] args=arg.Split('|');
                BattleDataClass.playerData.UpdateAttributeByKey(int.Parse(args[0]),int.Parse(args[1]));
            }
        }
        catch{
            
        }
    }
}
