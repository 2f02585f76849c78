/*
 * SkillDone starts a coroutine that, every 0.1 seconds, clears the bullet list of the player's
 * first crystal and raises ReleaseSkillHandler with damage and element damage scaled by the skill
 * parameter. SkillDelete clears that list once more and destroys this component, which also stops
 * the coroutine started on it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 处理副本中释放的技能
/// </summary>
public class DragonSkillHelper : MonoBehaviour
{
    [HideInInspector]
    public DragonSkillStrcutInfo skill;
    [HideInInspector]
    public float duration;
    
    public void SkillDone()
    {
        OnPlayerReleaseSkill();
    }
    public void SkillDelete()
    {
        BattleStatic.ClearBulletList(PlayerManager.instance.GetCrystalList()[0]);
        Destroy(this);
    }

    #region private
    private void OnPlayerReleaseSkill()
    {
        StartCoroutine(ReleaseSkillProcess());
    }
    IEnumerator ReleaseSkillProcess()
    {
        while(true)
        {
            BattleStatic.ClearBulletList(PlayerManager.instance.GetCrystalList()[0]);
            yield return new WaitForSeconds(0.1f);
            DamageDone();
        }
    }
    private void DamageDone()
    {
        float dam = BattleDataClass.playerData.atk;
        BattleEventArgs data = new BattleEventArgs();
        // The parameter is parsed on every tick; a string float.Parse cannot read throws and ends
        // the coroutine.
        float param = float.Parse(skill.m_sSkillParameter); //百分比值
        data.Arg.Add("damage", dam * param);
        data.Arg.Add("elementdamage", BattleDataClass.playerData.attDef * param);
        // freq is roughly the number of 0.1-second ticks that fit in duration, truncated by the
        // int cast.
        data.Arg.Add("freq", (int)(duration / 0.1f));
        if (BattleMsgCenter.ReleaseSkillHandler != null)
        {
            BattleMsgCenter.ReleaseSkillHandler(null, data);
        }
    }
    #endregion
}
