/*
 * Builds one chapter from a comma-separated row in GameData.chapterInfoList. Each column is paired
 * with the header at the same index in GameData.chapterInfoTitle. Fields are then read by column
 * name, and text ids are turned into display strings through TextInfo and TextClientInfo. The
 * unlock condition becomes one display string. That string is a prefix chosen by the first digit
 * of the chapter id, followed by the short names of the required levels. Stage and score-award
 * fields are split into flat string lists.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 章节，整个GameData只保存了DATA表中一个章节的精简信息
/// </summary>
public class GameChapter
{
    public string id;
    public int chapter_type;
    public string chapter_name;
    public string explain;
    public string background;
    public string stage_location;
    public List<string> comdition = new List<string>();
    public List<string> stage = new List<string>();
    public List<int> comdition_name = new List<int>();
    public List<string> cha_score_award = new List<string>();

    public GameChapter(string sId)
    {
        Dictionary<string, string> tempDic = new Dictionary<string, string>();
        string[] temp = GameData.chapterInfoList[sId].Split(',');

        for (int i = 0; i < GameData.chapterInfoTitle.Count; i++)
        {
            // Columns with an empty header are skipped. A duplicate header would make
            // Dictionary.Add throw, and a row with fewer columns than headers throws on temp[i].
            if (GameData.chapterInfoTitle[i] != string.Empty)
            {
                tempDic.Add(GameData.chapterInfoTitle[i], temp[i]);
            }
        }
        id = sId;
        string str;
        str = tempDic["chapter_type"];
        chapter_type = int.Parse(str);
        chapter_name = tempDic["chapter_name"];
        chapter_name = TextInfo.GetIns.GetText(chapter_name);
        explain = tempDic["explain"];
        explain = TextInfo.GetIns.GetText(explain);
        str = tempDic["condition"];
        // A condition of length 0 or 1, such as "0", adds nothing to comdition.
        if (str.Length > 1)
        {
            string txt_mask = id.Substring(0, 1); //第一位是难度的标识
            string difTxt = null;
            // Only ids that start with '2' or '3' get a prefix text. Any other first digit leaves
            // difTxt null and skips the whole condition block.
            switch (txt_mask)
            {
                case "2":
                    difTxt = TextClientInfo.GetIns.GetText("300014");//需击败
                    break;
                case "3":
                    difTxt = TextClientInfo.GetIns.GetText("300015");//需通关
                    break;
            }

            if (difTxt != null)
            {
                // condition[0] starts the final string, condition[1] prefixes normal levels and
                // condition[2] prefixes hard ones, so the text needs at least three '|' parts.
                string[] condition = difTxt.Split('|'); //需击败|第
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Each ';'-separated entry is "type|levelId". For example, level id "10203" starts
                // with '1', so condition[1] plus that level's short name plus "|" is appended. An
                // id that starts with '2' is appended with no trailing '|'.
                foreach (var conditionInfo in str.Split(';'))
                {
                    string[] info = conditionInfo.Split('|');
                    int type = int.Parse(info[0]);
                    switch (type)
                    {
                        case (int)unlockConditionType.comleteGameLevel:
                            if (difTxt != null)
                            {
                                comdition_name.Add(int.Parse(info[1]));
                                string difficulty = info[1].Substring(0, 1);  //1为普通难度，2为困难难度
                                if (difficulty == "1") //如果是普通
                                {
                                    string comstr = condition[1] + AttributeData.GetIns.getGameLevel_smName(info[1]);
                                    sb.Append(comstr);
                                    sb.Append("|");
                                }
                                if (difficulty == "2") //如果是困难
                                {
                                    string comstr = condition[2] + AttributeData.GetIns.getGameLevel_smName(info[1]);
                                    sb.Append(comstr);
                                }
                            }
                            break;
                        // heroLevel entries, and any type not listed here, add nothing.
                        case (int)unlockConditionType.heroLevel:

                            break;
                    }
                }
                // The result is condition[0], then '|', then every appended segment in entry
                // order.
                string confinStr = condition[0] + "|" + sb.ToString();
                comdition.Add(confinStr);
            }
        }
        str = tempDic["stage"];
        // An empty field still gives one empty string in stage.
        string[] storys = str.Split(';');                                  //将其取出进行切割到string数组
        for (int i = 0; i < storys.Length; i++)
        {
            stage.Add(storys[i]);
        }
        background = tempDic["background"];
        stage_location = tempDic["stage_location"];

        str = tempDic["cha_score_award"];
        // Both separators are flattened, so "a|b;c" adds a, b and c in that order.
        string[] score = str.Split(';');  //将其取出进行切割到string数组
        foreach (var item in score)
        {
            string[] scoreArr = item.Split('|');
            for (int i = 0; i < scoreArr.Length; i++)
            {
                cha_score_award.Add(scoreArr[i]);
            }
        }
    }

    /// <summary>
    /// Only the first character of id is read; an empty id throws. Any first character other than
    /// '2' or '3' gives the default text.
    /// </summary>
    public string Difficulty
    {
        get
        {
            char type;
            type = id[0];
            switch (type)
            {
                case '2':
                    return TextClientInfo.GetIns.GetText("110017");//"困难";
                case '3':
                    return TextClientInfo.GetIns.GetText("110018");//"噩梦";
                default:
                    return TextClientInfo.GetIns.GetText("110019");//"普通";
            }
        }
    }
}
