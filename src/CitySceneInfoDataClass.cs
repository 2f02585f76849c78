/*
 * Reads one scene-fade time span from a comma-separated row, taking columns 1 to 4 and skipping
 * column 0.
 */
using System;

/// <summary>
/// 场景渐变的每个时间内容
/// </summary>
public class CitySceneInfoDataClass
{
    public string startTime;
    public string endTime;
    public string dayModie;
    public string nightModie;

    public CitySceneInfoDataClass(string data)
    {
        string[] strs = data.Split(',');
        startTime = strs[1];
        endTime = strs[2];
        dayModie = strs[3];
        nightModie = strs[4];
    }
}
