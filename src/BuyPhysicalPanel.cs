using UnityEngine;

public class BuyPhysicalPanel : MonoBehaviour 
{
    [SerializeField] UILabel costVal;
    [SerializeField] UILabel buyVal;
    [SerializeField] UILabel number;

    void Awake()
    {
        RefreshAllUI();
    }

    /// <summary>
    /// Shows the remaining stamina purchases for the current VIP level as "remaining/max". For
    /// example, a limit of 5 with 3 left (BuyHpCount, the server's last_count) shows "3/5".
    /// </summary>
    void RefreshAllUI()
    {
        int countNum = AttributeData.GetIns.BuyHpCount;
        int countMaxNum = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).buy_time_times;
        costVal.text = AttributeData.GetIns.GetHpCost(countMaxNum - countNum).ToString();
        buyVal.text = BaseConfig.GetIns.buy_vitality_num;
        number.text = countNum + "/" + countMaxNum;
    }

    public void ButtonBuyPhysical()
    {
        // The panel closes right after the request, whatever the outcome.
        GameLogic.Shop_IsCanBuyHp();
        Close();
    }

    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
