/*
 * Builds one sign-in reward from a comma-separated config row keyed by its id string, pairing each
 * value with the column title at the same position.
 */
using System.Collections.Generic;

public class SignRewardData
{
    public int id;
    public int type;
    public string coststring;
    public List<costClass> rewards;
    public int beSign;

    public SignRewardData(string datastring)
    {
        if (GameData.signRewardDataList.ContainsKey(datastring)) {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            string[] values = GameData.signRewardDataList[datastring].Split(new char[] { ',' });
            // Throws if the row has fewer values than there are titles, or if two titles repeat;
            // extra values are ignored. The key itself must parse as an int.
            for (int i = 0; i < GameData.signRewardTitle.Count; i++) {
                fields.Add(GameData.signRewardTitle[i], values[i]);
            }
            id = int.Parse(datastring);
            coststring = fields["award"];
            type = int.Parse(fields["type"]);
            rewards = costClass.GetList(fields["award"]);
        } else {
            Debuger.LogError("There is no data you found with id :" + datastring);
        }
    }
}
