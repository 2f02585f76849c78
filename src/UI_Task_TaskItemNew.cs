/*
 * Draws one row of the task list: name, description, progress text and slider, up to items.Length
 * award icons, and one of three buttons (take, go, disabled). It also places itself vertically by
 * row index, snapping or easing with a spring lerp coroutine. The panel must call UpdateUI(task)
 * before the parameterless UpdateUI, because that overload reads the stored taskdata. The index
 * overload handles the sentinels -2 (reset) and -1 (taken from the spare pool).
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UI_Task_TaskItemNew : MonoBehaviour
{
    [SerializeField]
    UILabel name;
    [SerializeField]
    UILabel detail;
    [SerializeField]
    UILabel schieve;
    [SerializeField]
    UI_Equipment_AttributeItem[] items;
    [SerializeField]
    GameObject buttonTake;
    [SerializeField]
    GameObject buttonGO;
    [SerializeField]
    GameObject buttonDisable;

    [SerializeField]
    int rowHeight;
    [SerializeField]
    int moveSpeed;
    [SerializeField]
    Animator anim;
    [SerializeField]
    UISlider sliderSch;

    int taskId;
    TaskDataClassBase taskdata;
    /// <summary>
    /// -2 means the row was reset, -1 means it was pulled from spares, and any other value is the
    /// row index it currently sits at.
    /// </summary>
    int indexLast = -2;
    Coroutine moveCoroutine;

    public void UpdateUI(TaskDataClassBase task)
    {
        taskdata = task;
        taskId = task.Id;
        UpdateUI();
    }

    void OnEnable()
    {
        // Only a row marked -1 plays the "show" trigger when it is enabled; other rows just get
        // their scale reset.
        if (indexLast == -1)
        {
            anim.SetTrigger("show");
        }
        else
        {
            transform.localScale = Vector3.one;
        }
    }

    public void UpdateUI(int indexNext)
    {
        if (moveCoroutine != null)
        {
            StopCoroutine(moveCoroutine);
        }
        // Sentinel values are only recorded; the row is not moved.
        if (indexNext == -1 || indexNext == -2)
        {
            indexLast = indexNext;
            return;
        }
        // Coming from a sentinel, the row jumps straight to its slot; index 3 with rowHeight 100
        // gives y = -300.
        if (indexLast == -1 || indexLast == -2)
        {
            indexLast = indexNext;
            transform.localPosition = new Vector3(0, -indexNext * rowHeight, 0);
        }
        else if (indexLast != indexNext)
        {
            // indexLast changes only when the move finishes. If a newer call stops the coroutine,
            // the next move starts from the old index.
            moveCoroutine = StartCoroutine(MoveToTarget(indexLast, indexNext));
        }
    }

    public void UpdateUI()
    {
        name.text = taskdata.Name;
        detail.text = taskdata.Info;
        schieve.text = taskdata.Schedule < taskdata.Target ? taskdata.Schedule.ToString() + "/" + taskdata.Target : taskdata.Schedule.ToString() + "/" + taskdata.Target;
        // The slider shows the fraction done; a schedule of 3 with a target of 5 gives 0.6.
        sliderSch.value = taskdata.Schedule * 1.0f / taskdata.Target;
        // temp is read in step with AwardList, one icon per award entry. Cells past the award
        // count are hidden.
        List<ItemClassBase> temp = GameData.me.GetItemClassByCostStr(taskdata.AwardList);
        for (int i = 0; i < items.Length; i++)
        {
            if (i < taskdata.AwardList.Count)
            {
                if (temp[i].Type == BagItemType.Item)
                {
                    ItemDataClass c = temp[i] as ItemDataClass;
                    // Only DragonStuff items pass true as the fourth argument.
                    if (c.Use_type == ItemUseType.DragonStuff)
                    {
                        items[i].UpdateUI(temp[i].Icon, null, taskdata.AwardList[i].count, true, c.Id);
                    }
                    else
                    {
                        items[i].UpdateUI(temp[i].Icon, null, taskdata.AwardList[i].count, false, c.Id);
                    }
                }
                else
                {
                    items[i].UpdateUI(temp[i].Icon, null, taskdata.AwardList[i].count, false, temp[i].Id);
                }
                NGUITools.SetActive(items[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(items[i].gameObject, false);
            }
        }
        // A finished task shows only the take button. Otherwise a Link of "0" shows the disabled
        // button in place of the go button.
        if (taskdata.BeDone)
        {
            NGUITools.SetActive(buttonDisable, false);
            NGUITools.SetActive(buttonGO, false);
            NGUITools.SetActive(buttonTake, true);
        }
        else
        {
            NGUITools.SetActive(buttonTake, false);
            if (taskdata.Link.Trim() == "0")
            {
                NGUITools.SetActive(buttonGO, false);
                NGUITools.SetActive(buttonDisable, true);
            }
            else
            {
                NGUITools.SetActive(buttonGO, true);
                NGUITools.SetActive(buttonDisable, false);
            }
        }
    }

    //领取成就/日常/主线奖励
    public void GetAwardWithTask()
    {
        GameLogic.Task_GetAward(taskdata.Id);
    }

    //去完成
    public void GetAwardLink()
    {
        CPermanentUI.getPerInstance.upLayerUp(taskdata.Link);
    }

    IEnumerator MoveToTarget(int iLast,int iNext)
    {
        Vector3 tarPos=new Vector3(0,-iNext*rowHeight,0);
        float delta=RealTime.deltaTime;
        // The loop steps once per frame until the row is within 0.001 of the target y.
        while(Mathf.Abs(tarPos.y-transform.localPosition.y)>0.001)
        {
            transform.localPosition=NGUIMath.SpringLerp(transform.localPosition,tarPos,moveSpeed,delta);
            yield return null;
        }
        indexLast=iNext;
    }
}
