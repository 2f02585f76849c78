/*
 * Shows one garrison buff: its text, its animator flag and its effect. The buff counts as active
 * when the station numbered buffId holds a dragon, that is, when dragon_id is not -1. Pressing the
 * buff while it is active opens the garrison dragon screen for that station.
 */
using UnityEngine;

public class ExpeditionBuff : MonoBehaviour
{
    [SerializeField]
    private Animator buffAnimator;
    [SerializeField]
    private UILabel buffTxt;
    [SerializeField]
    private GameObject buffEffect;

    [HideInInspector]
    public int buffId;

    private bool isShowBuff;
	
    public void RefreshUI()
    {
        // buffId must be set before this call, and stationed_dic must contain it.
        isShowBuff = AttributeData.GetIns.expeditionNetInfo.stationed_dic[buffId].dragon_id != -1;
        buffTxt.text = GameLogic.GetBuffTxt(buffId);
        BuffShow(isShowBuff);
    }

    public void BuffShow(bool isShow)
    {
        if (buffAnimator)
        {
            buffAnimator.SetBool("buff" + buffId, isShow);
            NGUITools.SetActive(buffEffect,isShow);
        }
    }

    public void ButtonJumpGarrison()
    {
        if (!isShowBuff)
            return;
        // The static station id is set before the garrison screen is created.
        ExpeditionGarrison.stationId = buffId;
        GameLogic.CreateGarrisonDragon();
    }


}
