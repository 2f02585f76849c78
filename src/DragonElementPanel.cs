/*
 * Shows the current dragon's element, its description, and two rows of related elements taken from
 * the element restraint table. Awake fetches the current dragon. If the table entry for its
 * element holds more than one list, index 0 feeds the lower row and index 1 the upper row.
 * RefreshAllUI then fills the labels, turns on the effect for the element, and rebuilds each grid
 * from item prefabs.
 */
using System.Collections.Generic;
using UnityEngine;


public class DragonElementPanel : MonoBehaviour
{
    [SerializeField]
    private UILabel elementType;
    [SerializeField]
    private UISprite nowElementIcon;
    [SerializeField]
    private GameObject[] elementEffect;
    [SerializeField]
    private UILabel explain;
    [SerializeField]
    private DragonElementItem itemPrefabs;
    [SerializeField]
    private UIGrid grid_Up;
    [SerializeField]
    private UIGrid grid_Down;

    List<GameObject> elementUpList;
    List<GameObject> elementDownList;

    List<int> restraintDown;
    List<int> restraintUp;

    DragonDataClass dragonData;

    private void Awake()
    {
        elementUpList = new List<GameObject>();
        elementDownList = new List<GameObject>();

        restraintDown = new List<int>();
        restraintUp = new List<int>();

        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        int dragonStyle = (int)dragonData.dragon_element;
        // With one list or none, both rows stay empty rather than showing a partial row.
        if (GameLogic.GetElementRestraint(dragonStyle).Count >1)
        {
            restraintDown = GameLogic.GetElementRestraint(dragonStyle)[0];
            restraintUp = GameLogic.GetElementRestraint(dragonStyle)[1];
        }
        RefreshAllUI();
    }

    void RefreshAllUI()
    {
        explain.text = TextClientInfo.GetIns.GetText("200004");
        elementType.text = GameLogic.GetElementTxt(dragonData.dragon_element);
        nowElementIcon.spriteName = dragonData.element_icon;
        // Effects are indexed by element minus one, so element 1 lights elementEffect[0].
        NGUITools.SetActive(elementEffect[dragonData.dragon_element - 1], true);
        SetElementUpUI(restraintUp);
        SetElementDownUI(restraintDown);
    }

    private void SetElementUpUI(List<int> list)
    {
        // Earlier children are destroyed first so that calling this again does not stack items in
        // the grid.
        for (int i = 0;i < elementUpList.Count; i++)
        {
            Destroy(elementUpList[i]);
        }
        elementUpList.Clear();

        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = NGUITools.AddChild(grid_Up.gameObject, itemPrefabs.gameObject);
            DragonElementItem item = go.GetComponent<DragonElementItem>();
            item.id = (int)list[i];
            item.RefreshUI();

            // Names such as "0", "0.001" and "0.002" give each child a distinct name in creation
            // order, which the grid can use to sort by name.
            go.name = string.Empty + ((float)i / 1000);
            elementUpList.Add(go);
        }
        // Repositioning is delayed 0.1 seconds so it runs after the new children exist and the
        // destroyed ones are gone at the end of the frame.
        Invoke("SortUpGrid", 0.1f);
    }
    private void SortUpGrid()
    {
        grid_Up.repositionNow = true;
    }

    private void SetElementDownUI(List<int> list)
    {
        for (int i = 0; i < elementDownList.Count; i++)
        {
            Destroy(elementDownList[i]);
        }
        elementDownList.Clear();

        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = NGUITools.AddChild(grid_Down.gameObject, itemPrefabs.gameObject);
            DragonElementItem item = go.GetComponent<DragonElementItem>();
            item.id = (int)list[i];
            item.RefreshUI();

            go.name = string.Empty + ((float)i / 1000);
            elementDownList.Add(go);
        }
        Invoke("SortDownGrid", 0.1f);
    }
    private void SortDownGrid()
    {
        grid_Down.repositionNow = true;
    }

    void RegisteDelegate()
    {

    }

    void DeleteDelegate()
    {

    }


    public void Close()
    {
        DeleteDelegate();
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
