/*
 * Fills one child achievement row from AttributeData by achieve_id: progress text and slider,
 * point value, the first award, and one of four buttons chosen from the taken, done and Link
 * fields. The controller keeps a pool of these rows and feeds each one through UpdateUI(data) when
 * its parent opens. It also refreshes the visible rows after a reward is claimed. The take and go
 * buttons pass the id on to GameLogic or pass the record's Link on to the permanent UI.
 */
using UnityEngine;

public class UI_Achieve_Child : UI_Achieve_Base
{
    [SerializeField] private UILabel labAchievePoint;
    [SerializeField] private UILabel labAwardCount;
    [SerializeField] private UISlider sliderSchidule;
    [SerializeField] private UI_Equipment_AttributeItem award;

    [SerializeField] private GameObject btnTake;
    [SerializeField] private GameObject btnGo;
    [SerializeField] private GameObject btnOver;
    [SerializeField] private GameObject btnDisable;

    public override void UpdateUI()
    {
        if (!AttributeData.GetIns.achievementDic.ContainsKey(achieve_id))
        {
            // An id missing from the dictionary, such as the initial -1, leaves the row untouched.
            return;
        }
        AchievementBaseClass data = AttributeData.GetIns.achievementDic[achieve_id];
        labName.text = data.TaskName;
        labSchidule.text = data.Schidule + "/" + data.TargetForShow;
        // Multiplying by 1f forces float division: 3 of 10 gives 0.3 rather than 0.
        sliderSchidule.value = data.Schidule * 1f / data.TargetForShow;
        labAchievePoint.text = data.AchievePoint.ToString();

        if (data.TaskAward.Count > 0)
        {
            labAwardCount.text = data.TaskAward[0].Count.ToString();
            // The && stops before the cast when the award is not an item. The fourth argument is
            // true only for items whose use type is DragonStuff.
            if (data.TaskAward[0].Type ==BagItemType.Item
                && ((ItemDataClass)data.TaskAward[0]).Use_type == ItemUseType.DragonStuff)
            {
                award.UpdateUI(data.TaskAward[0].Icon, null, data.TaskAward[0].Count, true,data.TaskAward[0].Id);
            }
            else
            {
                award.UpdateUI(data.TaskAward[0].Icon, null, data.TaskAward[0].Count, false,data.TaskAward[0].Id);
            }
            award.gameObject.SetActive(true);
        }
        else
        {
            award.gameObject.SetActive(false);
        }

        //btn state
        if (data.BeTaken)
        {
            // Exactly one button ends up active: over when taken, take when done but not taken,
            // and otherwise disabled or go.
            btnOver.SetActive(true);
            btnTake.SetActive(false);
            btnGo.SetActive(false);
            btnDisable.SetActive(false);
        }
        else
        {
            if (!data.BeTaken && data.BeDone)
            {
                btnOver.SetActive(false);
                btnTake.SetActive(true);
                btnGo.SetActive(false);
                btnDisable.SetActive(false);
            }
            else
            {
                btnOver.SetActive(false);
                btnTake.SetActive(false);
                // A Link of "0" shows the disabled button; any other value gives the go button,
                // which passes that Link to upLayerUp.
                if (data.Link == "0")
                {
                    btnDisable.SetActive(true);
                    btnGo.SetActive(false);
                }
                else
                {
                    btnGo.SetActive(true);
                    btnDisable.SetActive(false);
                }
            }
        }
    }
    public override void UpdateUI(AchievementBaseClass data)
    {
        // Setting the id first lets the parameterless overload look the record up again.
        achieve_id = data.Id;
        UpdateUI();       
    }

    public void OnBtnTakeClick()
    {
        GameLogic.GetAchieivementReward(achieve_id);
    }
    public void OnBtnGoClick()
    {
        CPermanentUI.getPerInstance.upLayerUp(AttributeData.GetIns.achievementDic[achieve_id].Link);
    }

}
