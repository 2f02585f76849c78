using UnityEngine;

/// <summary>
/// The activity stages (layer Panel_Activities, opened by CPermanentUI.upActHouDon and rebuilt by
/// AttributeData.newActivity when the stage list comes): a row for each stage of each activity group
/// the server sent (AttributeData.sActivity_List), the group's stages being allGameActivity_Dic under
/// the same index.
/// </summary>
public class CActivities : MonoBehaviour
{
    public UIGrid grid;
    [SerializeField] CActivities_Ite itemPrefabs;

    void Start()
    {
        for (int i = 0; i < AttributeData.GetIns.sActivity_List.Count; i++)
        {
            foreach (GameActivities act in AttributeData.GetIns.allGameActivity_Dic[i])
            {
                GameObject row = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
                row.GetComponent<CActivities_Ite>().SetData(i, act);
            }
        }
        grid.Reposition();
    }
}
