/*
 * Builds the list of affection levels when the object wakes. It adds one DragonFeelInfoItem per
 * dicFeelLevel entry under the grid, adds a copy of finalObj last, sets the title and explanation
 * texts, and repositions the grid shortly afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragonFeelInfo : MonoBehaviour
{
    [SerializeField]
    UIGrid grid;
    [SerializeField]
    DragonFeelInfoItem itemPrefabs;
    [SerializeField]
    private GameObject finalObj;
    [SerializeField]
    UILabel title;
    [SerializeField]
    UILabel explain;
    List<GameObject> feelInfoList;    
    
    public void Awake()
    {
        feelInfoList = new List<GameObject>();
        RefreshAllUI();
    }

    private void RefreshAllUI()
    {
        SetFeelUI();
    }

    private void CleanList(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Destroy(list[i]);
        }
        list.Clear();
    }

    private void SetFeelUI()
    {
        CleanList(feelInfoList);
        for (int i = 0; i < AttributeData.GetIns.dicFeelLevel.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
            DragonFeelInfoItem feelInfoPage = obj.GetComponent<DragonFeelInfoItem>();
            // id is zero-based, and the item reads dicFeelLevel[id + 1], so the level keys are
            // expected to run from 1 to Count.
            feelInfoPage.id = i;
            feelInfoPage.RefreshUI();
            // The name is i / 1000 as text, so item 2 is named "0.002". This gives each child a
            // distinct name in creation order.
            obj.name = string.Empty + i / 1000f;
            feelInfoList.Add(obj);
        }
        title.text = TextClientInfo.GetIns.GetText("920012");
        explain.text = TextClientInfo.GetIns.GetText("920013");

        // Instantiate does not parent the copy the way AddChild does, so parent, position and
        // scale are set by hand. The copy is tracked so that CleanList also removes it.
        GameObject obj2 = Instantiate(finalObj);
        obj2.transform.parent = grid.gameObject.transform;
        obj2.transform.localPosition = Vector3.zero;
        obj2.transform.localScale = Vector3.one;
        feelInfoList.Add(obj2);
        // Destroy only takes effect at the end of the frame, so the reposition is delayed to keep
        // removed children out of the layout.
        Invoke("SortGrid", 0.1f);
    }

    void SortGrid()
    {
        grid.repositionNow = true;
    }

    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();        
    }
}
