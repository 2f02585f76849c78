using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The chapter map (layer Panel_LevelBack): the current chapter's level buttons, arrows to the
/// next and previous open chapter, and a button for each level type (ELEVELTYPE: normal, elite,
/// challenge) that has chapters, which shows that type's chapters. The chapter group is
/// AttributeData.iLevel_UseKey.
/// </summary>
public class CLevel_menu_C : MonoBehaviour
{
    public static CLevel_menu_C Instanse;

    public UILabel m_ChapterName;
    public CLevel_Btn_Item[] m_LevelItems;
    public UIButton m_RightClickBtn;
    public UIButton m_LeftClickBtn;
    public UIButton m_Common_Button;
    public UIButton m_Jy_Button;
    public UIButton m_Challenge_Button;
    /// <summary>
    /// Everything drawn over the map, hidden while a panel is open on top of it.
    /// </summary>
    public GameObject m_UIRoot;

    private GameChapter m_Chapter;

    void Awake()
    {
        Instanse = this;
    }

    void Start()
    {
        m_Common_Button.gameObject.SetActive(AttributeData.GetIns.chapter_List[(int)ELEVELTYPE.COMMON_LEVEL].Count > 0);
        m_Jy_Button.gameObject.SetActive(AttributeData.GetIns.chapter_List[(int)ELEVELTYPE.ELITE_LEVEL].Count > 0);
        m_Challenge_Button.gameObject.SetActive(AttributeData.GetIns.chapter_List[(int)ELEVELTYPE.CHALLENGE_LEVEL].Count > 0);
        ShowChapter(AttributeData.GetIns.getChapter_NumNameLR(AttributeData.GetIns.iLevel_UseKey));
    }

    void OnDestroy()
    {
        Instanse = null;
    }

    void ShowChapter(GameChapter chapter)
    {
        m_Chapter = chapter;
        CPermanentUI.getPerInstance.iGameChapterID = int.Parse(chapter.id);
        m_ChapterName.text = chapter.chapter_name;
        List<GameLevel> levels = AttributeData.GetIns.getList_GameLevel(chapter);
        for (int i = 0; i < m_LevelItems.Length; i++)
        {
            m_LevelItems[i].Init();
            m_LevelItems[i].gameObject.SetActive(i < levels.Count);
            if (i < levels.Count)
            {
                m_LevelItems[i].SetChapData((i + 1).ToString(), levels[i]);
            }
        }
        m_RightClickBtn.gameObject.SetActive(AttributeData.GetIns.sGameLevel_NextID(chapter.id, true) != null);
        m_LeftClickBtn.gameObject.SetActive(AttributeData.GetIns.sGameLevel_NextID(chapter.id, false) != null);
    }

    public void NextMapClick()
    {
        string id = AttributeData.GetIns.sGameLevel_NextID(m_Chapter.id, true);
        if (id != null)
        {
            ShowChapter(AttributeData.GetIns.getChapterPos_NameChapter(id));
        }
    }

    public void PreviousMapClick()
    {
        string id = AttributeData.GetIns.sGameLevel_NextID(m_Chapter.id, false);
        if (id != null)
        {
            ShowChapter(AttributeData.GetIns.getChapterPos_NameChapter(id));
        }
    }

    /// <summary>
    /// 普通: the normal chapters.
    /// </summary>
    public void CommonClick()
    {
        ShowLevelType(ELEVELTYPE.COMMON_LEVEL);
    }

    /// <summary>
    /// 精英: the elite chapters.
    /// </summary>
    public void JyClick()
    {
        ShowLevelType(ELEVELTYPE.ELITE_LEVEL);
    }

    /// <summary>
    /// 挑战: the challenge chapters, whose levels are cleared perfectly for an award.
    /// </summary>
    public void ChallengeClick()
    {
        ShowLevelType(ELEVELTYPE.CHALLENGE_LEVEL);
    }

    // The chapter of the type at the position of the chapter shown (AttributeData.getChapter_NumNameLR).
    void ShowLevelType(ELEVELTYPE type)
    {
        AttributeData.GetIns.iLevel_UseKey = (int)type;
        ShowChapter(AttributeData.GetIns.getChapter_NumNameLR(AttributeData.GetIns.iLevel_UseKey));
    }

    public void IsShowUI(bool isShow)
    {
        NGUITools.SetActive(m_UIRoot, isShow);
    }

    /// <summary>
    /// Back-menu handler: when the map is on top again its UI comes back.
    /// </summary>
    public bool ShowBackUI(string objName)
    {
        if (gameObject && objName == gameObject.name)
        {
            IsShowUI(true);
            return true;
        }
        return false;
    }
}
