/*
 * Displays one entry parsed from fromString, a '|'-separated string whose first part is a numeric
 * type. RefreshUI either shows a level entry (chapter, level name, daily tries and an enabled or
 * disabled go button) or a single explanation line looked up by the type. It also records
 * isJumpLevels and m_StartNum, which OnClick reads later: it copies m_StartNum into AttributeData
 * and then passes the whole fromString to upLayerUp. GetModuleText keeps its lookup table in a
 * static field that is built on first use and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public class FromItem : MonoBehaviour
{
    [SerializeField]
    private UILabel explain;

    [SerializeField]
    private GameObject jumpChapter;

    [SerializeField]
    private UILabel chapterName;

    [SerializeField]
    private UILabel sectionId;

    [SerializeField]
    private UILabel sectionTxt;

    [SerializeField]
    private GameObject btnGo;

    [SerializeField]
    private GameObject btnDisable;
    /// <summary>
    /// Must be set before RefreshUI is called; for example "2|10305" is type 2 with level id 10305.
    /// </summary>
    [HideInInspector]
    public string fromString;
    private bool hadOpen;
    private bool isJumpLevels;
    /// <summary>
    /// Chosen from the level's Grade when the level is open, and handed to AttributeData on click.
    /// </summary>
    private int m_StartNum;
    /// <summary>
    /// Maps a type string to a switch index in GetModuleText; built on the first call and shared by
    /// all instances.
    /// </summary>
    private static Dictionary<string, int> my;

    private void Start()
    {
        this.m_StartNum = 0;
    }

    public void RefreshUI()
    {
        NGUITools.SetActive(this.explain.gameObject, false);
        NGUITools.SetActive(this.jumpChapter, false);
        // int.Parse on the first part throws FormatException when it isn't numeric, for example
        // for an empty fromString.
        string[] strArray = this.fromString.Split(new char[] { '|' });
        GameLevel level = null;
        int num = int.Parse(strArray[0]);
        // Only types below 4, or exactly 7, that also have a second part take the level path. Any
        // other type, or a type with no second part, falls through to the explanation text.
        if (strArray.Length > 1)
        {
            if ((num < 4) || (num == 7))
            {
                GameChapter chapter;
                this.isJumpLevels = true;
                NGUITools.SetActive(this.jumpChapter, true);
                level = new GameLevel(strArray[1]);
                // Only the last two digits of the level id reach the section label: 10305 % 100 =
                // 5.
                this.sectionId.text = this.GetGrowText(Convert.ToInt32(strArray[1]) % 100);
                chapter = AttributeData.GetIns.getChapterPos_NameChapter(level.chapter_id);
                // Whether the level is open decides the branch: a locked level shows only its name
                // and the disabled button.
                this.hadOpen = AttributeData.GetIns.bOutGameLevelS(level.id);
                if (this.hadOpen)
                {
                    // Grade to m_StartNum: grades 3, 5 and 9 give 1; grades 7, 11 and 13 give 2;
                    // grade 15 gives 3; any other grade, such as 4, gives 0.
                    switch (level.Grade)
                    {
                        case 3:
                        case 5:
                        case 9:
                            this.m_StartNum = 1;
                            break;

                        case 7:
                        case 11:
                        case 13:
                            this.m_StartNum = 2;
                            break;

                        case 15:
                            this.m_StartNum = 3;
                            break;

                        default:
                            this.m_StartNum = 0;
                            break;
                    }
                    int times = CPermanentUI.getPerInstance.getMapSeLevel(level.id).times;
                    int daily_num = level.daily_num;
                    // A daily limit above 100 shows the name alone; otherwise times 2 and
                    // daily_num 5 give "name (2/5)".
                    if (daily_num > 100)
                    {
                        this.sectionTxt.text = level.name;
                    }
                    else
                    {
                        this.sectionTxt.text = level.name + " (" + times + "/" + daily_num + ")";
                    }
                    // NGUI colour markup puts the chapter name and the difficulty in different
                    // colours; each [-] closes one colour.
                    this.chapterName.text = "[402f20]" + chapter.chapter_name + " [f30b0b]" + chapter.Difficulty + "[-][-]";
                    NGUITools.SetActive(this.btnGo, true);
                    NGUITools.SetActive(this.btnDisable, false);
                }
                else
                {
                    this.sectionTxt.text = level.name;
                    this.chapterName.text = "[402f20]" + chapter.chapter_name + " [f30b0b]" + chapter.Difficulty + "[-][-]";
                    NGUITools.SetActive(this.btnGo, false);
                    NGUITools.SetActive(this.btnDisable, true);
                }
                // Returns here so the level entry is not overwritten by the explanation setup
                // below.
                return;
            }
        }
        // Fallback for non-level types: shows the explanation text with the go button enabled.
        this.isJumpLevels = true;
        NGUITools.SetActive(this.explain.gameObject, true);
        NGUITools.SetActive(this.btnGo, true);
        NGUITools.SetActive(this.btnDisable, false);
        this.explain.text = this.GetModuleText(this.fromString);
    }

    private void OnClick()
    {
        if (this.isJumpLevels)
        {
            // Copied to the shared AttributeData just before the jump so that the opened layer can
            // read it.
            AttributeData.GetIns.m_StartNum = this.m_StartNum;
            CPermanentUI.getPerInstance.upLayerUp(this.fromString);
        }
        else if (this.fromString == "8")
        {
            CPermanentUI.getPerInstance.newDynamicLayer("UI_Wish_Panel", false, null, null);
        }
    }

    private string GetGrowText(int val)
    {
        StringBuilder builder = new StringBuilder();
        // The text for key "100032" is used as a format string, with val filling {0}.
        builder.AppendFormat(TextClientInfo.GetIns.GetText("100032"), val);
        return builder.ToString();
    }

    private string GetModuleText(string val)
    {
        // Only the part before the first '|' is used, so "8|x" and "8" give the same text.
        val = val.Split(new char[] { '|' })[0];
        string key = val;
        if (key != null)
        {
            Dictionary<string, int> dictionary;
            if (my == null)
            {
                dictionary = new Dictionary<string, int>(11);
                dictionary.Add("8", 0);
                dictionary.Add("12", 1);
                dictionary.Add("14", 2);
                dictionary.Add("15", 3);
                dictionary.Add("16", 4);
                dictionary.Add("21", 5);
                dictionary.Add("22", 6);
                dictionary.Add("24", 7);
                dictionary.Add("27", 8);
                dictionary.Add("30", 9);
                dictionary.Add("31", 10);
                my = dictionary;
            }
            int num;
            // Keys not in the table, such as "9", skip the switch and reach the final return.
            if (my.TryGetValue(key, out num))
            {
                switch (num)
                {
                    case 0:
                        return TextClientInfo.GetIns.GetText("110115");

                    case 1:
                        return TextClientInfo.GetIns.GetText("110116");

                    case 2:
                        return TextClientInfo.GetIns.GetText("110117");

                    case 3:
                        return TextClientInfo.GetIns.GetText("110118");

                    case 4:
                        return TextClientInfo.GetIns.GetText("110119");

                    case 5:
                        return TextClientInfo.GetIns.GetText("110120");

                    case 6:
                        return TextClientInfo.GetIns.GetText("110121");

                    case 7:
                        return TextClientInfo.GetIns.GetText("110122");

                    case 8:
                        return TextClientInfo.GetIns.GetText("110123");

                    case 9:
                        return TextClientInfo.GetIns.GetText("110124");

                    case 10:
                        return TextClientInfo.GetIns.GetText("110125");
                }
            }
        }
        // An unknown type returns a fixed prefix followed by the raw key.
        return ("未知模块:" + val);
    }
}
