/*
 * Binds this skill to one of the player's two pets once at start: the first unequipped pet whose
 * skill ID matches is marked equipped and gets the skill flash, which is then given the parameter
 * through SetId.
 */
using UnityEngine;

public class PetSkill_TanShe : DragonSkill
{
    void Start()
    {
        GameObject SKillFlashTmp=null;
        BattlePetData petBaseData=null;
        // The expected ID is the pet's table skillId followed by its skill level as two digits,
        // e.g. skillId 1001 at level 3 gives 100103; the left pet is tried first.
        if(BattleDataClass.playerData.leftPet!=null&&!(BattleDataClass.playerData.leftPet.isEquiped)&&m_DragonSkillStrcutInfo.m_sID==BattleDataClass.playerData.leftPet.petTableData.skillId+BattleDataClass.playerData.leftPet.petBaseData.skillLevel.ToString("D2"))
        {
            petBaseData=BattleDataClass.playerData.leftPet;
            SKillFlashTmp=SetSkillFlash(BattleSceneStaticRef.instance.Pet_L);
            // Marking the pet equipped makes a second instance with the same ID pass over it and
            // bind the right pet instead.
            petBaseData.isEquiped=true;
        }
        else if(BattleDataClass.playerData.rightPet!=null&&!(BattleDataClass.playerData.rightPet.isEquiped)&&m_DragonSkillStrcutInfo.m_sID==BattleDataClass.playerData.rightPet.petTableData.skillId+BattleDataClass.playerData.rightPet.petBaseData.skillLevel.ToString("D2"))
        {
            petBaseData=BattleDataClass.playerData.rightPet;
            SKillFlashTmp=SetSkillFlash(BattleSceneStaticRef.instance.Pet_R);
            petBaseData.isEquiped=true;
        }

        // Stays null when neither pet matched, so nothing is sent.
        if (SKillFlashTmp)
        {
            SKillFlashTmp.BroadcastMessage("SetId", m_DragonSkillStrcutInfo.m_sSkillParameter, SendMessageOptions.DontRequireReceiver);
        }
    }
}
