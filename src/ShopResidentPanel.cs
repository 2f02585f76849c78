/*
 * Runs the resident shop page. When the local list is current it renders the goods at once;
 * otherwise it asks the server and renders when ShopResident_Net_Prepared fires. RefreshAllUI
 * shows the paid refresh count against the VIP limit, the next daily refresh time and one
 * ShopResidentItem per unid. ButtonRefresh either explains that no refresh is left or asks for
 * confirmation with the next cost, using the network refresh as the confirm callback. The handler
 * is added in Awake and removed on Close and OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class ShopResidentPanel : MonoBehaviour
{
    [SerializeField]
    UILabel explain;
    [SerializeField]
    UILabel nextTimeTxt;

    [SerializeField]
    UILabel refreshTxt;
    [SerializeField]
    UILabel refreshCount;
    [SerializeField]
    UIGrid goodsGrid;
    [SerializeField]
    ShopResidentItem itemPrefabs;

    private List<GameObject> shopGoodsList;
    int payFresh;
    int paySum;

    void Awake()
    {
        // Registering first puts the handler in place before ShopResident_Init sends its request.
        RegisteDelegate();
        shopGoodsList = new List<GameObject>();
        if (GameLogic.GetNowShopList() == AttributeData.GetIns.NowShopListCount)
        {
            RefreshAllUI();
        }
        else
        {
            GameLogic.ShopResident_Init();
        }
    }
    void RefreshAllUI()
    {
        
        
        // The limit comes from the current VIP level's mall_mystery_refresh entry; for example, 2
        // used of 5 shows "2/5".
        paySum = AttributeData.GetIns.vipDic[AttributeData.GetIns.VipLevel].mall_mystery_refresh;
        payFresh = AttributeData.GetIns.PayFreshResident;
        explain.text = TextClientInfo.GetIns.GetText("400005");
        refreshTxt.text = TextClientInfo.GetIns.GetText("400013");
        refreshCount.text = payFresh + "/" + paySum;
        
        ReTime();
        CreateItem(goodsGrid);
    }
    void CleanList()
    {
        for (int i = 0; i < shopGoodsList.Count; i++)
        {
            Destroy(shopGoodsList[i]);
        }
        shopGoodsList.Clear();
    }
    void CreateItem(UIGrid grid)
    {
        int count = AttributeData.GetIns.myGoodsUnidList.Count;

        CleanList();
        for (int j = 0; j < count; j++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
            ShopResidentItem ui = go.GetComponent<ShopResidentItem>();

            ui.unid = AttributeData.GetIns.myGoodsUnidList[j];
            ui.RefreshUI();
            // Each name is the index divided by 1000, so index 5 becomes "0.005".
            go.name = (string.Empty + (j / 1000.0f));
            shopGoodsList.Add(go);
        }
        // Delayed so the destroyed items are gone before the grid repositions; the string must
        // match SortGrid.
        Invoke("SortGrid", 0.1f);
    }
    void SortGrid()
    {
        goodsGrid.repositionNow = true;

    }
    
    void ReTime()
    {        
        DateTime d = GameLogic.GetServerTime();
        // Refresh times are a semicolon-separated list of hour:minute entries, each needing a
        // colon, and they are checked in list order.
        string[] time = BaseConfig.GetIns.everyday_shop_refresh_time.Split(';');
        for (int i=0;i<time.Length;i++)
        {
            
            string[] times = time[i].Split(':');
            int hour = System.Convert.ToInt32(d.Hour.ToString());
            int minute = System.Convert.ToInt32(d.Minute.ToString());
            // The first entry later than the server's current hour and minute wins; with
            // 9:00;21:00 at 14:30, 21:00 is shown.
            if (hour < System.Convert.ToInt32(times[0]) || (hour == System.Convert.ToInt32(times[0]) && minute < System.Convert.ToInt32(times[1])))
            {
                nextTimeTxt.text = times[0] + ":" + times[1];
                return;
            }
        }

        // When every entry has passed, the first entry is shown; in the same example at 22:15,
        // that is 9:00.
        if (time.Length > 0)
        {
            string[] times = time[0].Split(':');
            nextTimeTxt.text = times[0] + ":" + times[1];
        }
    }
    public void ButtonRefresh()
    {
        Dictionary<int, List<costClass>> dic = GameLogic.GetLvCostList(BaseConfig.GetIns.shop_refresh_cost);
        // When no paid refreshes are left, a true result from Mall_mystery_refresh opens a warning
        // that offers the VIP panel with the returned count; otherwise text 500143 is shown
        // briefly.
        if (paySum - payFresh <= 0)
        {
            VipInfoDataClass _vipData = new VipInfoDataClass(AttributeData.GetIns.VipLevel);
            int count;

            if (_vipData.Mall_mystery_refresh(out count))
            {
                string strInfo;
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(TextClientInfo.GetIns.GetText("500142"), count);
                strInfo = sb.ToString();

                CPermanentUI.getPerInstance.newWarningLayer(strInfo, WarningLayerID.VIP, new EventDelegate.Callback(GameLogic.OpenVipPanel),null,null);
            }
            else
            {
                CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("500143"));
            }
            return;
        }
        // Tier payFresh + 1 holds the next refresh's cost, so with 2 used, the first entry of tier
        // 3 is shown.
        int goldCount = dic[payFresh + 1][0].count;
        List<costClass> cost = dic[payFresh + 1] ; ;
        List<ItemClassBase> data = AttributeData.GetIns.GetItemClassByCostStr(cost);
        string icon = data[0].Icon;

        StringBuilder sb2 = new StringBuilder();
        // The first format argument packs the count and icon as count|icon|, followed by the used
        // and remaining counts.
        sb2.AppendFormat(TextClientInfo.GetIns.GetText("400007"),goldCount+"|"+icon+"|",payFresh,paySum-payFresh);
        string strRefresh = sb2.ToString();

        CPermanentUI.getPerInstance.newWarningLayer(strRefresh, WarningLayerID.ShopG, new EventDelegate.Callback(GameLogic.ShopResident_Net_Refresh),null,null);

    }
    public void ButtonExplain()
    {
    }
    void RegisteDelegate()
    {
        GameLogic.Delegate.ShopResident_Net_Prepared += new GameLogic.GameLogicDelegateNoPam(RefreshAllUI);
    }
    void DeleteDelegate()
    {
        GameLogic.Delegate.ShopResident_Net_Prepared -= new GameLogic.GameLogicDelegateNoPam(RefreshAllUI);
    }
    public void Close()
    {
        // The handler is removed here and again in OnDestroy; removing a handler that is not
        // attached leaves the event unchanged.
        DeleteDelegate();
        CPermanentUI.getPerInstance.backDeletLayer();
    }
    void OnDestroy()
    {
        DeleteDelegate();
    }
}
