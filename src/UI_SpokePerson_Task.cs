/*
 * Fills the advisor task panel with reward icons and counts, the description, an award or go
 * button depending on completion, and a title. Tasks other than dinner also start a coroutine that
 * shows the "randomTask" timer each second and closes the layer when it runs out. The buttons call
 * game logic with the stored task.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_SpokePerson_Task : MonoBehaviour
{
    [SerializeField]
    UISprite[] itemIcon;
    [SerializeField]
    UISprite[] itemBorder;
    [SerializeField]
    UISprite title;
    [SerializeField]
    UILabel[] itemNum;
    [SerializeField]
    UILabel countTime;
    [SerializeField]
    UILabel labDetail;
    [SerializeField]
    GameObject btnAward;
    [SerializeField]
    GameObject btnGo;
    [SerializeField]
    GameObject[] item;
    [SerializeField]
    GameObject[] numBG;

    TaskDailyDataClass _task;
    GameObject objthis;
    bool startCount;
    public GameObject Objthis
    {
        get
        {
            if (objthis == null)
            {
                objthis = this.gameObject;
            }
            return objthis;
        }
    }

    void Awake()
    {
    }

    public void UpdateUI(TaskDailyDataClass task)
    {
        _task = task;
        gameObject.SetActive(true);
        // The item classes are read by the same index as AwardList, so both must line up.
        List<ItemClassBase> itemClasses = AttributeData.GetIns.GetItemClassByCostStr(task.AwardList);
        for (int i = 0; i < item.Length; ++i)
        {
            if (i < task.AwardList.Count)
            {
                UIAtlas tempAtlas = CPermanentUI.getPerInstance.getAtlas(itemClasses[i].Icon);
                itemIcon[i].atlas = tempAtlas;
                itemIcon[i].spriteName = itemClasses[i].Icon;
                itemBorder[i].spriteName = itemClasses[i].Border;
                // A count is shown only above 1; single rewards hide the number background.
                if (itemClasses[i].Count > 1)
                {
                    itemNum[i].text = itemClasses[i].Count.ToString();
                    numBG[i].SetActive(true);
                }
                else
                {
                    numBG[i].SetActive(false);
                }
                item[i].SetActive(true);
            }
            else
            {
                item[i].SetActive(false);
            }
        }

        labDetail.text = task.Info;
        // Done tasks show only the award button; others show only the go button.
        btnAward.SetActive(task.BeDone);
        btnGo.SetActive(!task.BeDone);
        if (task.Type == TaskType.Dinner)
        {
            countTime.text = string.Empty;
            title.spriteName = "guidetitle (1)";
        }
        else
        {
            title.spriteName = "guidetitle (3)";
            StartCoroutine(CountTaskCD());
        }
    }

    IEnumerator CountTaskCD()
    {
        // The timer is read fresh on each pass; once it is zero or below, including on the first
        // check, the layer is closed and the text cleared.
        while (GameTimer.GetIns.time["randomTask"] > 0)
        {
            int totalsecond = (int)GameTimer.GetIns.time["randomTask"];
            // Splits seconds into h:m:s; e.g. 3725 gives h 1, m (3725-3600)/60 = 2, s 3725%3600%60
            // = 5, shown as 01:02:05.
            int h = totalsecond / 3600;
            int m = (totalsecond - h * 3600) / 60;
            int s = totalsecond % 3600 % 60;
            countTime.text = string.Format("任務倒計時 {0}:{1}:{2}", h.ToString("D2"), m.ToString("D2"), s.ToString("D2"));
            yield return new WaitForSeconds(1.0f);
        }
        CPermanentUI.getPerInstance.backDeletLayer();
        countTime.text = string.Empty;
    }

    public void GetTaskAward()
    {
        GameLogic.Task_GetAward(_task.Id);
    }

    public void GoTask()
    {
        CPermanentUI.getPerInstance.upLayerUp(_task.Link);
    }
}
