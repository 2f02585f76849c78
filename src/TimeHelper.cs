/*
 * Converts between Unix timestamps in whole seconds and DateTime, measuring from the Unix epoch
 * converted to local time.
 */
using UnityEngine;

public class TimeHelper 
{
    /// <summary>
    /// 时间戳转换为时间格式
    /// </summary>
    /// <param name="timeStamp"></param>
    /// <returns></returns>
    public static System.DateTime ConvertUnixToDataTime(int timeStamp)
    {
        System.DateTime start = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending seven zeros multiplies the seconds by 10,000,000, the number of 100-nanosecond
        // ticks in a second, so 5 becomes 50000000 ticks; a negative stamp parses the same way.
        long lTime = long.Parse(timeStamp + "0000000");
        System.TimeSpan toNow = new System.TimeSpan(lTime);
        return start.Add(toNow);

    }

    /// <summary>
    /// 当前时间的时间戳值
    /// </summary>
    /// <returns></returns>
    public static int GetUnixTimeStamp()
    {
        System.DateTime now = System.DateTime.Now;
        System.DateTime unixTimeStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));   //unix起始时间

        // The cast to int drops any fractional seconds.
        return (int)(now - unixTimeStart).TotalSeconds;
    }
}
