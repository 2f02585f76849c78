using System.Collections.Generic;

/// <summary>
/// One falling-stone set, read by id from FallingStoneDataList.csv (the "id" row names the
/// columns). sequence_missile lists the stones, '&' between stones, each "min|max;x": the stone
/// falls after a delay drawn from [min, max) seconds at horizontal position x.
/// </summary>
public class FallingStoneDataClass
{
    public string id;
    public string sequence_missile;

    /// <summary>
    /// An unknown id throws KeyNotFoundException.
    /// </summary>
    public FallingStoneDataClass(string sId)
    {
        Dictionary<string, string> dataList = DBReader.ReadAllCols("FallingStoneDataList.csv");
        string[] title = dataList["id"].Split(',');
        string[] values = dataList[sId].Split(',');
        Dictionary<string, string> temp = new Dictionary<string, string>();
        for (int i = 0; i < title.Length; i++)
        {
            temp.Add(title[i], values[i]);
        }
        id = sId;
        sequence_missile = temp["sequence_missile"];
    }
}
