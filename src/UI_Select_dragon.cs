/*
 * Dragon picker for a mission. Start builds taskDragonDic from active dragons not on an adventure,
 * moves the dragons already chosen in AttributeData's SelectDragonDic into the local
 * SelectDragonDic, and creates one UI_DragonListItem per dragon. Rows read the static Instanse and
 * SelectCount, and each row subscribes to OnSelectItemHandler and OnUpdateUI so the panel can show
 * or hide tick boxes and redraw every row. OK copies the local selection back to AttributeData;
 * close discards it.
 */
using System;
using System.Collections.Generic;


using UnityEngine;


public class UI_Select_dragon : MonoBehaviour {

    public UIScrollView sview;
    public GameObject prefab;
    public GameObject temp;
    public GameObject grid;

    public int InitSize;   //初始化的个数
    public int RefreshSize;  //每次刷新的数量
    public int refreshAmonut;

    /// <summary>
    /// maxSize caps RefreshItem, and initIndex is where the next RefreshItem call resumes.
    /// </summary>
    protected int maxSize;
    protected int initIndex;

    public GameLogic.GameLogicDelegateNoPam OnUpdateUI;
    /// <summary>
    /// Called with false once the selection limit is reached and with true below it; each row's
    /// ShowHideTogg is attached.
    /// </summary>
    private GameLogic.GameLogicDelegateByBool OnSelectItemHandler;

    protected List<GameObject> listTemp = new List<GameObject>();
    public Dictionary<string, DragonDataClass> taskDragonDic = new Dictionary<string, DragonDataClass>();
    /// <summary>
    /// Working selection edited by the rows; it reaches AttributeData only through OnOkClick.
    /// </summary>
    public Dictionary<string, DragonDataClass> SelectDragonDic = new Dictionary<string, DragonDataClass>();


    public UILabel count;
    private int selectCount;
    public int SelectCount
    {
        set
        {
            selectCount = value;
            // Example: with m_selectDragonNum 3, a value of 3 shows "3/3" and tells rows to hide
            // unticked boxes, while 2 shows "2/3" and shows them.
            count.text = selectCount + "/" + AttributeData.GetIns.m_selectDragonNum;
            if (selectCount >= AttributeData.GetIns.m_selectDragonNum)
            {
                if (OnSelectItemHandler != null)
                    OnSelectItemHandler(false);
            }
            else
            {
                if (OnSelectItemHandler != null)
                    OnSelectItemHandler(true);
            }
            
        }
        get { return selectCount; }
    }

    public static UI_Select_dragon Instanse;
    void Awake()
    {
        // Set in Awake so it is ready when this object's Start builds rows that read it.
        Instanse = this;
    }

    void Start()
    {
        // No row has attached to OnSelectItemHandler yet, so this sets only the count and the
        // label.
        SelectCount = AttributeData.GetIns.SelectDragonDic.Count;
        GameLogic.Delegate.OnSetDragonPosResponse += new GameLogic.GameLogicDelegateNoPam(UpdateItemList);
        // maxSize is taken before taskDragonDic is rebuilt below.
        maxSize = taskDragonDic.Count;


        SelectDragonDic.Clear();
        taskDragonDic.Clear();
        foreach (DragonDataClass drag in AttributeData.GetIns.myDragons.Values)
        {
            // Only activated dragons that are not on an adventure are offered.
            if (drag.isActivate && !drag.adventure_status)
                taskDragonDic.Add(drag.id, drag);
        }

        foreach (DragonDataClass da in AttributeData.GetIns.SelectDragonDic.Values)
        {
            SelectDragonDic.Add(da.id, da);
            // Already chosen dragons are removed from taskDragonDic so they are not listed twice.
            taskDragonDic.Remove(da.id);
        }
        InitTempItem(); 
    }

    private void InitTempItem()
    {
        int index = 0;
        // Unchosen dragons are listed first and chosen ones after, with names numbered in that
        // order from DragonTaskListItem0.
        foreach (DragonDataClass temp in taskDragonDic.Values)
        {
            GameObject obj = NGUITools.AddChild(grid, prefab);
            obj.name = "DragonTaskListItem" + index;
            index++;
            UI_DragonListItem item = obj.GetComponent<UI_DragonListItem>();
            item.UpdateUI(temp);

            OnSelectItemHandler += item.ShowHideTogg;

            OnUpdateUI += item.UpdateUI;
        }
        foreach (DragonDataClass ma in AttributeData.GetIns.SelectDragonDic.Values)
        {
            // After the removals in Start, this test passes for every chosen dragon.
            if (!taskDragonDic.ContainsKey(ma.id))
            {
                GameObject obj = NGUITools.AddChild(grid, prefab);
                obj.name = "DragonTaskListItem" + index;
                index++;
                UI_DragonListItem item = obj.GetComponent<UI_DragonListItem>();
                item.UpdateUI(ma);

                OnSelectItemHandler += item.ShowHideTogg;

                OnUpdateUI += item.UpdateUI;
            }

        }

        // Asks the NGUI grid to lay out the new rows.
        grid.GetComponent<UIGrid>().repositionNow = true;

    }

    protected void RefreshItem()
    {
        // Adds up to RefreshSize rows under listTemp containers starting at initIndex and stops at
        // maxSize. Example: RefreshSize 5 and maxSize 12 give 5, 5, then 2 rows over three calls.
        // listTemp must hold at least maxSize entries.
        for (int i = 0; i < RefreshSize && initIndex < maxSize; i++)
        {
            GameObject obj = NGUITools.AddChild(listTemp[initIndex], prefab);
            UI_DragonListItem item = obj.GetComponent<UI_DragonListItem>();
            OnSelectItemHandler += item.ShowHideTogg;

            OnUpdateUI += item.UpdateUI;
            initIndex++;
        }
    }

    public void OnOkClick()
    {
        // Clearing first makes unticked dragons drop out of the shared selection.
        AttributeData.GetIns.SelectDragonDic.Clear();
        foreach (DragonDataClass da in SelectDragonDic.Values)
        {
            AttributeData.GetIns.SelectDragonDic.Add(da.id, da);
        }
        // m_SelectTaskItem is told to redraw its dragon icons after the copy.
        AttributeData.GetIns.m_SelectTaskItem.SetDragonIcon();
        CPermanentUI.getPerInstance.backDeletLayer();
    }
    public void OnCloseClick()
    {
        // Only the candidate list is cleared; AttributeData's selection stays as it was.
        taskDragonDic.Clear();
        CPermanentUI.getPerInstance.backDeletLayer();
    }

    /// <summary>
    /// Runs on OnSetDragonPosResponse and redraws every row from its stored DragonData.
    /// </summary>
    public void UpdateItemList()
    {
        if (OnUpdateUI != null)
            OnUpdateUI();
    }

    void OnDestroy()
    {
        // Detaches the response handler and clears the static references so nothing reaches this
        // destroyed panel.
        GameLogic.Delegate.OnSetDragonPosResponse -= new GameLogic.GameLogicDelegateNoPam(UpdateItemList);
        OnUpdateUI = null;
        CPetList.Instanse = null;
        Instanse = null;
    }
}
