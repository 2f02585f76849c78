/*
 * Maps text ids to display strings from the content column of GameData.textInfoList, loaded once
 * on the first use of GetIns and never reloaded. GetText returns an empty string for missing,
 * empty or '0' entries. GetSkillExplain inserts one parameter into the text.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class TextInfo
{
    private static TextInfo instance;
    private Dictionary<string, string> textInfo = new Dictionary<string, string>();

    public static TextInfo GetIns
    {
        get
        {
            if (instance == null)
            {
                instance = new TextInfo();
                instance.InitText();
            }
            return instance;
        }
    }

    public string GetText(string id)
    {
        string textInfo = string.Empty;
        this.textInfo.TryGetValue(id, out textInfo);

        if (string.IsNullOrEmpty(textInfo))
        {
            return string.Empty;
        }
        else
        {
            // Literal backslash-n pairs stored in the table become real line breaks.
            textInfo = textInfo.Replace(@"\n", "\n");
            return textInfo == "0" ? string.Empty : textInfo;
        }
    }

    /// <summary>
    /// Inserts parameter at {0}, e.g. 'Deals {0} damage' with '30' gives 'Deals 30 damage'. Unlike
    /// GetText, it has no '0' check.
    /// </summary>
    public string GetSkillExplain(string id, string parameter)
    {
        string textInfo = string.Empty;
        this.textInfo.TryGetValue(id, out textInfo);
        if (this.textInfo.ContainsKey(id))
        {
            textInfo = this.textInfo[id];
            textInfo = textInfo.Replace(@"\n", "\n");
        }
        StringBuilder str = new StringBuilder();
        str.AppendFormat(textInfo, parameter);
        return str.ToString();
    }

    private void InitText()//初始化文件
    {
        foreach (string key in GameData.textInfoList.Keys)
        {
            // The 'id' key is the header row and is skipped.
            if (key != "id")
            {
                Dictionary<string, string> txtInfoArr = new Dictionary<string, string>();
                string[] txtInfoStr = GameData.textInfoList[key].Split(',');
                for (int i = 0; i < GameData.textInfoListTitle.Count; i++)
                {
                    txtInfoArr.Add(GameData.textInfoListTitle[i], txtInfoStr[i]);
                }
                textInfo.Add(key, txtInfoArr["content"]);
            }
        }
    }
}
