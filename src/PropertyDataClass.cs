/*
 * Loads one battle-calc row from GameData by id, pairs its fields with their column titles, and
 * exposes the localized name, weight ratio and icon. GetAllAttribute builds one instance for every
 * entry in the table.
 */
using System.Collections.Generic;
public class PropertyDataClass
{
    public int Id { get; set; }
    public string PropertyName { get; set; }
    public float Ratio { get;  set; }
    public string Icon { get;  set; }


    public PropertyDataClass(int id)
    {
        this.Id = id;
        Dictionary<string, string> temp = new Dictionary<string, string>();
        string[] sArray = GameData.battleCalDataList[id.ToString()].Split(',');
        for (int i = 0; i < GameData.battleCalDataTitle.Count; ++i)
        {
            temp.Add(GameData.battleCalDataTitle[i], sArray[i]);
        }
        this.PropertyName = TextInfo.GetIns.GetText(temp["nature_name"]);
        // Ratio is the weight that DragonDataClass multiplies each stat by when it computes
        // ability.
        this.Ratio = float.Parse(temp["nature_value"]);
        this.Icon = temp["nature_icon"];
    }

    public static Dictionary<int, PropertyDataClass> GetAllAttribute()
    {
        Dictionary<int, PropertyDataClass> dic = new Dictionary<int, PropertyDataClass>();
       
        foreach(var item in GameData.battleCalDataList)
        {
            // The entry keyed "id" is skipped because its key is not a number. Every other key
            // must parse as an int.
            if (item.Key != "id")
            {
                int key = int.Parse(item.Key);
                dic.Add(key, new PropertyDataClass(key));
            }
        }

       

        return dic;
    }
}
