using UnityEngine;
using proto_file.game.dragon;

/// <summary>
/// A row of the activity stages (CActivities): the stage's name and level and its group's attempts
/// left. The pick chooses the stage (CPermanentUI.iActivitiesTypeID is the group's index in
/// AttributeData.sActivity_List, sLevel_UseKey the stage) and goes on to the formation as the level
/// panel does for a main-line level: stamina for the cost, or the stamina purchase; with no attempt
/// left (or the group closed) a warning.
/// </summary>
public class CActivities_Ite : MonoBehaviour
{
    public UILabel m_Name;
    public UILabel m_Level;
    public UILabel m_Count;

    private int m_TypeID;
    private GameActivities m_Activity;

    public void SetData(int typeID, GameActivities activity)
    {
        m_TypeID = typeID;
        m_Activity = activity;
        ActivityStage group = AttributeData.GetIns.sActivity_List[typeID];
        m_Name.text = activity.stage_name;
        m_Level.text = activity.stage_level.ToString();
        m_Count.text = group.last_count + "/" + group.max_count;
    }

    public void OnClick()
    {
        ActivityStage group = AttributeData.GetIns.sActivity_List[m_TypeID];
        if (!group.open || group.last_count <= 0)
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300130"), WarningLayerID.Determine);
            return;
        }
        if (AttributeData.GetIns.useRoleData.iUse_Physical < m_Activity.cost[1])
        {
            GameLogic.OpenBuyPhysical();
            return;
        }
        CPermanentUI.getPerInstance.iActivitiesTypeID = m_TypeID;
        AttributeData.GetIns.sLevel_UseKey = m_Activity.id;
        CPermanentUI.getPerInstance.iRoleTyhTempCount = m_Activity.cost[1];
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_Formation", false);
    }
}
