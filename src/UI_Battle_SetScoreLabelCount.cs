/*
 * Shows the battle score. The label starts at "0" and takes the "value" of each
 * FightScoreChangedHandler event. In activity battles the object hides itself and never
 * subscribes.
 */
using UnityEngine;

public class UI_Battle_SetScoreLabelCount : MonoBehaviour
{
	public UILabel label;
	void Start()
	{
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
        {
            this.gameObject.SetActive(false);
            return;
        }

        BattleMsgCenter.FightScoreChangedHandler += GetScoreCount;
		label.text = "0";
	}
	void OnDestroy()
	{
		BattleMsgCenter.FightScoreChangedHandler -= GetScoreCount;
	}
	void GetScoreCount(GameObject o, BattleEventArgs e)
	{
		SetString(e.Arg["value"].ToString());
	}





	void SetString(string info)
	{
		label.text = info;
	}

}
