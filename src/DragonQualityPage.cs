/*
 * Fills the dragon advance panel from the current dragon record. It shows the level, element,
 * ability and exp toward the next level. It then decides between an advance task to challenge and
 * a direct advance button. The task state comes from matching the ids in qualityTask against
 * AttributeData's task dictionary, and RefreshAllUI stores the task's level id so that
 * ButtonChallenge can check that level's cost and start it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class DragonQualityPage : MonoBehaviour
{
    [SerializeField]
    private UILabel levelVal;
    [SerializeField]
    private UILabel elementType;
    [SerializeField]
    private UILabel abilityVal;
    [SerializeField]
    private UILabel explain;
    [SerializeField]
    private UISlider foodBar;
    [SerializeField]
    private UILabel foodVal;
    [SerializeField]
    private UILabel taskTitle;
    [SerializeField]
    private UILabel taskOver;
    [SerializeField]
    private UILabel taskDescribe;
    [SerializeField]
    private UISprite challengeButton;
    [SerializeField]
    private UISprite qualityButton;
    [SerializeField]
    private UISprite costIcon;
    [SerializeField]
    private UILabel costVal;
    private int nowTask;
    private int sumTask;//总关卡数
    private int levelId;
    private DragonDataClass dragonData;

    public void RefreshAllUI()
    {

        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        levelVal.text = dragonData.nowLevel.ToString();
        elementType.text = GameLogic.GetElementTxt(dragonData.dragon_element);
        abilityVal.text = dragonData.ability.ToString();
        // The bar shows exp within the current level, for example exp 1250, lvUpLastVal 1200 and
        // lvUpNeedVal 100 give 50/100.
        int nowVal = dragonData.exp - dragonData.lvUpLastVal;
        foodBar.value = (float)nowVal / (float)dragonData.lvUpNeedVal;
        foodVal.text = nowVal + "/" + dragonData.lvUpNeedVal;
        List<costClass> tmpList = null;
        // A qualityTask of "0" means no task is required, so only the advance button and its cost
        // (propQtList) are shown.
        if (dragonData.qualityTask == "0")
        {
            NGUITools.SetActive(explain.gameObject, false);
            //无进阶任务无关卡
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(TextClientInfo.GetIns.GetText("910004"), dragonData.name);
            taskTitle.text = sb.ToString();
            NGUITools.SetActive(taskOver.gameObject, false);
            NGUITools.SetActive(taskDescribe.gameObject, false);
            NGUITools.SetActive(challengeButton.gameObject, false);
            NGUITools.SetActive(qualityButton.gameObject, true);
            tmpList = dragonData.propQtList;
        }
        else
        {
            List<string> tmpStr = GameLogic.GetList(dragonData.qualityTask);
            sumTask = tmpStr.Count;
            // nowTask ends as -1 if no listed id exists in the task dictionary, as 0 if every
            // existing one is done, or as the 1-based position of the first existing task not
            // done. For ids 101, 102 and 103 with 101 done and 102 not, it ends as 2.
            nowTask = -1;
            if (sumTask >= 1)
            {
                for (int i = 0; i < sumTask; i++)
                {
                    int taskID = Convert.ToInt32(tmpStr[i]);
                    if (AttributeData.GetIns.taskDragonAdvDic.ContainsKey(taskID))
                    {
                        nowTask = 0;
                        if (!AttributeData.GetIns.taskDragonAdvDic[taskID].BeDone)
                        {
                            nowTask = i + 1;
                            break;
                        }
                    }
                }
                if (nowTask == -1)
                {
                    // None of the listed tasks is known; a confirm dialog is shown and the panel
                    // is left as it was.
                    CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("100051"), WarningLayerID.Determine, CPermanentUI.getPerInstance.DeletThis);
                }
                else if (nowTask != 0)
                {
                    //有激活任务，未完成
                    NGUITools.SetActive(explain.gameObject, true);
                    explain.text = TextClientInfo.GetIns.GetText("910003");
                    taskTitle.text = AttributeData.GetIns.taskDragonAdvDic[Convert.ToInt32(tmpStr[nowTask - 1])].Name;
                    NGUITools.SetActive(taskDescribe.gameObject, true);
                    taskDescribe.text = AttributeData.GetIns.taskDragonAdvDic[Convert.ToInt32(tmpStr[nowTask - 1])].Info;
                    NGUITools.SetActive(taskOver.gameObject, false);
                    NGUITools.SetActive(challengeButton.gameObject, true);
                    NGUITools.SetActive(qualityButton.gameObject, false);
                    levelId = Convert.ToInt32(AttributeData.GetIns.taskDragonAdvDic[Convert.ToInt32(tmpStr[nowTask - 1])].RealTarget);
                    GameLevel gmData = new GameLevel(levelId.ToString());
                    // The challenge cost is built only when the level lists exactly two cost
                    // values, as one cost entry "1|a|b".
                    if (gmData.cost.Count == 2)
                    {
                        string proStr = "1|" + gmData.cost[0] + "|" + gmData.cost[1];
                        tmpList = costClass.GetList(proStr);
                    }
                }
                else
                {
                    NGUITools.SetActive(explain.gameObject, false);
                    // Shows the last listed task as completed. If that last id is missing from the
                    // dictionary, the labels keep their old text and no cost is shown.
                    int taskID = Convert.ToInt32(tmpStr[sumTask - 1]);
                        if (AttributeData.GetIns.taskDragonAdvDic.ContainsKey(taskID))
                        {
                            taskTitle.text = AttributeData.GetIns.taskDragonAdvDic[taskID].Name;
                            NGUITools.SetActive(taskOver.gameObject, true);
                            taskOver.text = TextClientInfo.GetIns.GetText("920018");
                            NGUITools.SetActive(taskDescribe.gameObject, true);
                            taskDescribe.text = AttributeData.GetIns.taskDragonAdvDic[taskID].Info;
                            NGUITools.SetActive(challengeButton.gameObject, false);
                            NGUITools.SetActive(qualityButton.gameObject, true);
                            tmpList = dragonData.propQtList;
                        }
                    //有激活任务，完成
                    if (AttributeData.GetIns.newbieGuideList.Contains(ENewbieModule.DragonAdv) && !AttributeData.GetIns.newbieGuideList.Contains(ENewbieModule.DragonAdvOver))
                    {//龙皇进阶晋级引导
                        UI_NewbieGuide_Controller.getins.GetGuideData(ENewbieModule.DragonAdvOver);
                    }
                }
            }
        }
        // Only the first cost entry is displayed.
        if (tmpList != null)
        {
            List<ItemClassBase> tmpList_Cost = AttributeData.GetIns.GetItemClassByCostStr(tmpList);
            costIcon.spriteName = tmpList_Cost[0].Icon;
            costVal.text = tmpList_Cost[0].Count.ToString();
        }
    }
    //进阶
    public void ButtonQuality()
    {
        GameLogic.CreateDragonQuality();
        UI_NewbieGuide_Controller.getins.DoGuideNext(new List<ENewbieModule> { ENewbieModule.DragonAdvOver });
    }
    //挑战
    public void ButtonChallenge()
    {
        GameLevel gmData = new GameLevel(levelId.ToString());
        // Indexes cost[0] and cost[1] without a count check, so the level must list at least two
        // cost values.
        string proStr = "1|" + gmData.cost[0] + "|" + gmData.cost[1];
        List<costClass> tmpList_Cost = costClass.GetList(proStr);//关卡是单个数
        ItemClassBase isLessOne = null;
        if (!GameLogic.Client.CheckCostEnough(tmpList_Cost, out isLessOne))
        {
            CPermanentUI.getPerInstance.newWarningLayer(isLessOne.Name + TextClientInfo.GetIns.GetText("100001"), WarningLayerID.Determine
           , delegate
           {
               // The dialog's confirm action opens the layer named by the missing item's Link.
               CPermanentUI.getPerInstance.upLayerUp(isLessOne.Link);
           });
            if (!AttributeData.GetIns.newbieGuideList.Contains(ENewbieModule.DragonAdv))
            {//龙皇进阶失败
                GameLogic.SetNewbieSchedule(15);
            }
            return;
        }
        List<string> limit = GameLogic.GetList(dragonData.qualityTask);
        GameLogic.Game_Level_AtkByID(levelId);
    }
    void AtkToLevelById()
    {
        // Unsubscribes before attacking, so each subscription triggers the level attack only once.
        GameLogic.Delegate.OnSetNewbieResponse -= AtkToLevelById;
        GameLogic.Game_Level_AtkByID(levelId);        
    }
}
