/*
 * Toggles an attribute bonus and flash with runaway events: result 1 shows the flash on the player
 * object and adds each parameter pair, result -1 destroys the flash and subtracts them, with no
 * cooldown or roll.
 */
using UnityEngine;

public class Skill_HuPoHongJi : DragonSkill
{
    string[] sArray1;
    /// <summary>
    /// Starts at -1 so an initial -1 result is ignored and nothing is subtracted before anything
    /// was added.
    /// </summary>
    int m_iAdd=-1;
    void Start()
    {
        BattleMsgCenter.OnRunawayEvent+=BeginSetBUFF;
    }
    void Update()
    {
        UpdateCDTime();
    }
    void OnDestroy()
    {
        BattleMsgCenter.OnRunawayEvent-=BeginSetBUFF;
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            int result=(int)e.Arg["result"];
            //1.相同跳过
            if(m_iAdd==result)
            {
                return ;
            }
            //2.新加效果
            if(result==1)
            {
                SetSkillFlash(BattleSceneStaticRef.instance.Me);
            }
            else if(result==-1)
            {
                if(null!=m_GObjSkillFlash)
                    Destroy(m_GObjSkillFlash);
            }
            //3.记录新状态
            m_iAdd=result;
            sArray1 = m_DragonSkillStrcutInfo.m_sSkillParameter.Split(';');
            foreach(string arg in sArray1)
            {
                string[] args=arg.Split('|');
                // The result scales each value, e.g. 3|50 applies +50 to key 3 on result 1 and -50
                // on result -1.
                BattleDataClass.playerData.UpdateAttributeByKey(int.Parse(args[0]),result*int.Parse(args[1]));
            }
        }
        catch
        {
        }
    }
}
