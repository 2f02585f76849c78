/*
 * Reads one drop setting from its comma-separated row in GameData.dropStarDataList. Values are
 * paired with GameData.dropStarDataTitle by position, and the named columns are parsed into
 * numbers.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropStarClass
{
	public string id;
	public float time;
	public float percent;
	public int minCount;
	public int maxCount;
	public float nextPercent;
	public string nextId;
    public float radius;

    public DropStarClass(string did)
    {
        id = did;

        Dictionary<string, string> dropStarDict = new Dictionary<string, string>();
        // An id without a row throws KeyNotFoundException, and so does any column name missing
        // below.
        string[] dropStarValues = GameData.dropStarDataList[did].Split(',');

        for (int i = 0; i < GameData.dropStarDataTitle.Count; i++)
        {
            dropStarDict.Add(GameData.dropStarDataTitle[i], dropStarValues[i]);
        }

        time = float.Parse(dropStarDict["time"]);
        percent = float.Parse(dropStarDict["percent"]);
        minCount = int.Parse(dropStarDict["mindrop"]);
        maxCount = int.Parse(dropStarDict["maxdrop"]);
        nextPercent = float.Parse(dropStarDict["nextpercent"]);
        // nextId is kept as text and is not looked up here.
        nextId = dropStarDict["nextdrop"];
        radius = float.Parse(dropStarDict["radius"]);
    }
}
