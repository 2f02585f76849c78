/*
 * Queues achievement-done popups. Each OnAchievementBeDone event hands an id array to a waiting
 * coroutine, which polls every timeSpanForShow until the current batch ends. It then appends its
 * ids and starts a run that spawns one popup per id, timeSpanForShow apart. showAchieveOver is the
 * shared state marking whether a run is in progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Achieve_ForShow : MonoBehaviour
{

    [SerializeField] private float timeSpanForShow;

    [SerializeField] private GameObject itemPrefab;
    [SerializeField] private GameObject objThis;

    Coroutine cor;

    /// <summary>
    /// Never reset, so each popup gets a higher depth than every earlier one; the item lifts its
    /// widgets by ten per step of this value.
    /// </summary>
    private int itemDepth;

    List<int> achieveIds = new List<int>();
    bool showAchieveOver = true;

    void Awake()
    {
        objThis = gameObject;
        GameLogic.Delegate.OnAchievementBeDone += ShowAchievement;
    }

    void ShowAchievement(UIEventArgs arg, GameObject sender)
    {
        int[] ids = (int[])arg.Arg["achieveIds"];
        StartCoroutine(CheckShowAchieveInTime(ids));
    }

    IEnumerator ShowAchieveInTime()
    {
        showAchieveOver = false;
        for (int i = 0; i < achieveIds.Count; i++)
        {
            AchievementBaseClass achdata = AttributeData.GetIns.achievementDic[achieveIds[i]];
            GameObject clone = NGUITools.AddChild(objThis, itemPrefab);
            UI_Achieve_ForShowItem achscript = clone.GetComponent<UI_Achieve_ForShowItem>();
            achscript.UpdateUI(achdata.TaskName, achdata.Icon, achdata.AchievePoint.ToString(), itemDepth);
            clone.SetActive(true);
            itemDepth++;
            yield return new WaitForSeconds(timeSpanForShow);
        }

        // Clearing after the run lets the next batch start from an empty list.
        achieveIds.Clear();
        showAchieveOver = true;
    }

    IEnumerator CheckShowAchieveInTime(int[] ids)
    {
        while (!showAchieveOver)
        {
            yield return new WaitForSeconds(timeSpanForShow);//check delayed time,judge if should started
        }

        achieveIds.AddRange(ids);
        // The waiting coroutine starts the run only after its ids are added, so they are included
        // in that run.
        cor = StartCoroutine(ShowAchieveInTime());
    }

    void OnDestroy()
    {
        GameLogic.Delegate.OnAchievementBeDone -= ShowAchievement;
    }
}
