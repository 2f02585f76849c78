/*
 * Maps error ids to message text, built once from GameData.errorInfoList on the first access of
 * GetIns and reused after that. Each row is split on commas and paired with
 * GameData.errorInfoListTitle by position, and only the id and message columns are stored.
 */
using System;
using System.Collections.Generic;

public class ErrorInfo
{
	private static ErrorInfo instance;
    private Dictionary<string, string> errorInfo = new Dictionary<string, string>();
    public static ErrorInfo GetIns
    {
        get
        {
            // Built only once: it is not rebuilt if the tables were still empty at first access.
            if (instance == null)
            {
                instance = new ErrorInfo();
                instance.InitErrorText();
            }
            return instance;
        }
    }

    public string GetErrorText(string id)
    {
        string textInfo = string.Empty;
        // An unknown id yields null, because TryGetValue sets the out value to its default when
        // the key is missing.
        errorInfo.TryGetValue(id, out textInfo);
        return textInfo;
    }

	/// <summary>
	/// 初始化客户端错误描述列表
	/// </summary>
    private void InitErrorText()
    {
        errorInfo.Clear();
        foreach (string key in GameData.errorInfoList.Keys)
        {
            // The 'id' key is the header row and is skipped.
            if (key != "id")
            {
                ErrorList e = new ErrorList();
                Dictionary<string, string> errorListArr = new Dictionary<string, string>();
                string[] errorListStr = GameData.errorInfoList[key].Split(',');
                for (int i = 0; i < GameData.errorInfoListTitle.Count; i++)
                {
                    errorListArr.Add(GameData.errorInfoListTitle[i], errorListStr[i]);
                }
                e.id = errorListArr["id"];
                e.comm = errorListArr["comm"];
                e.message = errorListArr["message"];
                string id = e.id;
                // The key comes from the row's id column, not the list key, so two rows with the
                // same id make Add throw.
                errorInfo.Add(id, e.message);
            }
        }
    }
}
