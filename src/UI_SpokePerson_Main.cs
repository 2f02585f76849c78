/*
 * Picks which advisor sub-panel to show: the first pending task if any, otherwise guide entries
 * for links that pass CheckSpokesByModule, otherwise the word panel. All three panels start hidden
 * in Awake. The panel also listens for task award results; it closes its layer and shows a reward
 * warning when an award is included.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SpokePerson_Main : MonoBehaviour
{
    [SerializeField]
    UI_SpokePerson_Task taskScript;
    [SerializeField]
    UI_SpokePerson_Guide guideScript;
    [SerializeField]
    UI_SpokePerson_Word wordScript;
    [SerializeField]
    GameObject spokesContain;

    void Awake()
    {
        taskScript.gameObject.SetActive(false);
        guideScript.gameObject.SetActive(false);
        wordScript.gameObject.SetActive(false);
        spokesContain.SetActive(false);
        // Subscribed in Awake and removed in OnDestroy, so a destroyed panel receives no award
        // callbacks.
        GameLogic.Delegate.Task_GetAward_Prepared += OnTaskAwardSuccess;
    }

    void OnDestroy()
    {
        GameLogic.Delegate.Task_GetAward_Prepared -= OnTaskAwardSuccess;
    }

    void Start()
    {
        UpdateUI();
    }

    public void UpdateUI()
    {
        spokesContain.SetActive(true);
        if (AttributeData.GetIns.spokesPersonData.TaskIdList.Count > 0)
        {
            // Only the first task id is shown.
            TaskDailyDataClass tdDataClass = AttributeData.GetIns.taskRandomDic[AttributeData.GetIns.spokesPersonData.TaskIdList[0]];
            taskScript.UpdateUI(tdDataClass);
        }
        else if (AttributeData.GetIns.spokesPersonData.LinkList.Count > 0)
        {
            List<SpokesModule> tempSpokesModules = new List<SpokesModule>();
            for (int i = 0; i < AttributeData.GetIns.spokesPersonData.LinkList.Count; i++)
            {
                // A module is kept when CheckSpokesByModule returns anything above -1.
                if (AttributeData.GetIns.CheckSpokesByModule(AttributeData.GetIns.spokesPersonData.LinkList[i]) > -1)
                {
                    tempSpokesModules.Add(AttributeData.GetIns.spokesPersonData.LinkList[i]);
                }
            }
            if (tempSpokesModules.Count > 0)
            {
                guideScript.UpdateUI(tempSpokesModules);
            }
            else
            {
                // When every link is filtered out, the word panel is shown instead.
                wordScript.gameObject.SetActive(true);
            }
        }
        else
        {
            wordScript.gameObject.SetActive(true);
        }
    }

    void OnTaskAwardSuccess(UIEventArgs e, GameObject sender)
    {
        // The layer is closed before the reward popup is created.
        OnClientClick();
        if (e.Arg["award"] != null)
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110109"), WarningLayerID.Reward, null, null, e.Arg["award"] as List<List<CReward_Data>>);
        }
    }

    public void OnClientClick()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
