/*
 * Shows the stamina panel, switching each frame between a full view and a not-full view. The
 * not-full view adds countdowns to the next point and to full recovery. Update reads its values
 * from AttributeData each frame, while Awake reads the recovery interval and the VIP purchase
 * allowance once. Both Awake and Update can reset the purchases left in AttributeData when a new
 * server day begins, so the count shown here and the shared BuyHpCount stay equal.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// c_UI体力条
/// </summary>
public class HpShowPanel : MonoBehaviour
{
    [SerializeField]
    private UISprite emptyShow;
    [SerializeField]
    private UISprite fullShow;
    [SerializeField]
    private UILabel nowTime;
    [SerializeField]
    private UILabel buyCount;
    [SerializeField]
    private UILabel nextRecover;
    [SerializeField]
    private UILabel allRecover;
    [SerializeField]
    private UILabel interval;
    [SerializeField]
    private UILabel nowTimeFull;
    [SerializeField]
    private UILabel buyCountFull;

    /// <summary>
    /// 体力上限
    /// </summary>
    private int fullHp = 0;
    /// <summary>
    /// 当前体力值
    /// </summary>
    private int nowHp = 0;
    /// <summary>
    /// 体力恢复间隔
    /// </summary>
    private int intervalTime;
    /// <summary>
    /// 剩余购买次数
    /// </summary>
    private int buyNum;
    /// <summary>
    /// 总购买次数
    /// </summary>
    private int buySum;
    void Awake()
    {
        // Recovery interval in seconds per stamina point; interval.text divides it by 60 into
        // whole minutes, so 360 shows as 6.
        intervalTime = Convert.ToInt32(BaseConfig.GetIns.vitality_recover);
        // The cap is the sum of the two maximum fields.
        fullHp = AttributeData.GetIns.useRoleData.iUse_PhysicalMax + AttributeData.GetIns.useRoleData.iRole_MaxPhy;
        buySum = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).buy_time_times;
        // BuyHpCount is the server's count of purchases left today (last_count).
        buyNum = AttributeData.GetIns.BuyHpCount;
        nowHp = AttributeData.GetIns.useRoleData.iUse_Physical;

        DateTime serverTime = GameLogic.GetServerTime();
        int day, hour;
        day = Convert.ToInt32(serverTime.Day.ToString());
        hour = Convert.ToInt32(serverTime.Hour.ToString());

        // Day rollover check: the hour and day are remembered, and a different day means a new
        // day began while the panel was closed.
        if (day != AttributeData.GetIns.DayPoint)
        {
            AttributeData.GetIns.HourPoint = hour;
            AttributeData.GetIns.DayPoint = day;
            // A new day restores the purchases left to the full VIP allowance.
            AttributeData.GetIns.BuyHpCount = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).buy_time_times;
            buyNum = AttributeData.GetIns.BuyHpCount;
        }
    }


    void Update()
    {

        nowHp = AttributeData.GetIns.useRoleData.iUse_Physical;
        fullHp = AttributeData.GetIns.useRoleData.iUse_PhysicalMax + AttributeData.GetIns.useRoleData.iRole_MaxPhy;

        DateTime serverTime = GameLogic.GetServerTime();
        int hour, min, sec;

        hour = Convert.ToInt32(serverTime.Hour.ToString());
        min = Convert.ToInt32(serverTime.Minute.ToString());
        sec = Convert.ToInt32(serverTime.Second.ToString());

        // During the first two seconds after midnight server time, the purchases left are reset on
        // every frame, which only repeats the same assignment.
        if (hour == 0 && min == 0 && sec <= 1)
        {
            AttributeData.GetIns.BuyHpCount = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).buy_time_times;
            buyNum = AttributeData.GetIns.BuyHpCount;
        }

        string nowtimestring = serverTime.ToString("HH:mm:ss");

        // At or above the cap, no countdown is shown.
        if (nowHp >= fullHp)
        {
            NGUITools.SetActive(fullShow.gameObject, true);
            NGUITools.SetActive(emptyShow.gameObject, false);

            nowTimeFull.text = nowtimestring;
            buyCountFull.text = buyNum + "/" + buySum;
        }
        else
        {
            NGUITools.SetActive(emptyShow.gameObject, true);
            NGUITools.SetActive(fullShow.gameObject, false);

            nowTime.text = nowtimestring;
            buyCount.text = buyNum + "/" + buySum;
            int[] iNextRecoverTime = GetTime(AttributeData.GetIns.iSevTime);
            nextRecover.text = iNextRecoverTime[0].ToString("D2") + ":" + iNextRecoverTime[1].ToString("D2") + ":" + iNextRecoverTime[2].ToString("D2");
            // Time to full is the wait for the next point plus one interval for each further
            // missing point: full 100, now 97, interval 360 and 120 seconds left give 2 * 360 +
            // 120 = 840 seconds, shown as 00:14:00.
            int ialltime = (fullHp - nowHp - 1) * intervalTime + AttributeData.GetIns.iSevTime;
            int[] iallRecoverTime = GetTime(ialltime);
            allRecover.text = iallRecoverTime[0].ToString("D2") + ":" + iallRecoverTime[1].ToString("D2") + ":" + iallRecoverTime[2].ToString("D2");
            interval.text = intervalTime / 60 + "分钟";
        }
    }

    /// <summary>
    /// Splits a count of seconds into hours, minutes and seconds: 3725 gives 1, 2 and 5. Hours are
    /// not wrapped at 24.
    /// </summary>
    private int[] GetTime(int second)
    {
        int[] iTime = new int[3];
        iTime[0] = second / 3600;
        iTime[1] = (second - iTime[0] * 3600) / 60;
        iTime[2] = second - iTime[0] * 3600 - iTime[1] * 60;
        return iTime;
    }
}
