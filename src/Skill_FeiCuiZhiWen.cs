/*
 * When the player loses HP and survives, off cooldown and after a successful roll, flashes the
 * icon and shortens the manager's m_Skill_SP cooldown by up to the parameter value, announcing the
 * amount taken through Star1SkillTimeChanged.
 */
using UnityEngine;
/// <summary>
/// 翡翠之文
/// </summary>
public class Skill_FeiCuiZhiWen : DragonSkill {
    // Use this for initialization
    void Start()
    {
        BattleMsgCenter.PlayerHPReduceHandler+=BeginSetBUFF;
    }

    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerHPReduceHandler-=BeginSetBUFF;
    }
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            float rest_hp = (float)e.Arg["rest_hp"];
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
            //激活UI图标
            SetSkillFlash(sender);

            // The clamp keeps the cut from exceeding what remains, so listeners receive the actual
            // reduction rather than the parameter itself.
            float tmpCD = Mathf.Clamp(DragonSkillManager.instance.m_Skill_SP.FCDTime, 0, float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));
            DragonSkillManager.instance.m_Skill_SP.FCDTime -= tmpCD;
            // The event is raised only when a listener is subscribed, with this component's object
            // as sender.
            DragonSkillManager.instance.m_Skill_SP.m_bChangeBySkill = true;
            if (null != BattleMsgCenter.Star1SkillTimeChanged)
            {
                BattleEventArgs args = new BattleEventArgs();
                args.Arg["change_val"] = tmpCD;
                BattleMsgCenter.Star1SkillTimeChanged(this.gameObject, args);
            }
        }
        catch
        {
        }
    }
}
