/*
 * Builds the crown tier list: one grid row per achievePointList entry with its icon, name and a
 * text from TextClientInfo, then asks the grid to lay the rows out.
 */
using UnityEngine;

public class UI_Achieve_Info : MonoBehaviour
{

    [SerializeField] private UnityEngine.GameObject prefabs;
    [SerializeField] private UnityEngine.GameObject gridTar;

    [SerializeField] private UIGrid grid;

    private void Start()
    {
        for (int i = 0; i < AttributeData.GetIns.achievePointList.Count; i++)
        {
            var data = AttributeData.GetIns.achievePointList[i];
            GameObject obj = NGUITools.AddChild(gridTar, prefabs);
            if (i <= 0)
            {
                obj.GetComponent<UI_Achieve_Info_Item>().UpdateUI(data.Icon, data.Crown_name, TextClientInfo.GetIns.GetText("940001"));
            }
            else
            {
                // Each later tier's text is formatted with the previous tier's Section plus one,
                // e.g. 99 gives 100. The controller likewise picks the first tier whose Section
                // exceeds the point sum.
                obj.GetComponent<UI_Achieve_Info_Item>().UpdateUI(data.Icon, data.Crown_name, string.Format(TextClientInfo.GetIns.GetText("940002"), (AttributeData.GetIns.achievePointList[i-1].Section+1).ToString()));   
            }

        }
        // Requested once all rows exist, so the grid lays them all out together.
        grid.repositionNow = true;
    }
}
