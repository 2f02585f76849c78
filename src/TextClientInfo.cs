/*
 * Maps client text ids to display strings from the content column of GameData.textClientInfoList.
 * Lookups turn literal backslash-n pairs into line breaks and treat a stored '0' as empty text.
 * InitTextClient fills the table from GetIns, and both GetText overloads only read it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 客户端道具文字信息
/// </summary>
public class TextClientInfo
{
    private static TextClientInfo instance;
    private Dictionary<string, string> textClientInfo = new Dictionary<string, string>();
    /// <summary>
    /// Built on first access from GameData.textClientInfoList, and again while it holds no rows (built before the
    /// tables loaded); then never reloaded.
    /// </summary>
    public static TextClientInfo GetIns
    {
        get
        {
            if (instance == null || instance.textClientInfo.Count == 0)
            {
                instance = new TextClientInfo();
                instance.InitTextClient();
            }
            return instance;
        }
    }


    public string GetText(string id)
    {
        string textInfo = string.Empty;
        textClientInfo.TryGetValue(id, out textInfo);

        // Missing ids and empty entries both return an empty string, never null.
        if (string.IsNullOrEmpty(textInfo))
        {
            return string.Empty;
        }
        else
        {
            textInfo = textInfo.Replace(@"\n", "\n");
            // A stored '0' means no text, e.g. 'Hi' followed by a literal backslash-n comes back
            // as 'Hi' and a real line break.
            return textInfo == "0" ? string.Empty : textInfo;
        }
    }

    public string GetText(string id, params object[] param)
    {
        string textInfo = string.Empty;
        textClientInfo.TryGetValue(id, out textInfo);
        if (textClientInfo.ContainsKey(id))
        {
            textInfo = textClientInfo[id];
            textInfo = textInfo.Replace(@"\n", "\n");
        }
        // Fills {0}, {1} and so on from param after the newline and '0' handling, e.g. 'Lv {0}'
        // with 5 gives 'Lv 5'.
        textInfo = string.Format(textInfo == "0" ? string.Empty : textInfo, param);
        return textInfo;
    }

	/// <summary>
	/// 初始化客户端文字信息
	/// </summary>
    private void InitTextClient()
    {
        foreach (string key in GameData.textClientInfoList.Keys)
        {
            if (key != "id")
            {
                Dictionary<string, string> txtInfoArr = new Dictionary<string, string>();
                string[] txtInfoStr = GameData.textClientInfoList[key].Split(',');
                for (int i = 0; i < GameData.textClientInfoListTitle.Count; i++)
                {
                    txtInfoArr.Add(GameData.textClientInfoListTitle[i], txtInfoStr[i]);
                }
                // Keyed by the list key rather than a column, and only the content column is kept.
                textClientInfo.Add(key, txtInfoArr["content"]);
            }
        }
    }
}
