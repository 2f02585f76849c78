/*
 * Switches the mall between two tab pages, one panel per toggle. Each handler shows one panel and
 * hides the other. The toggle handlers act only while their own toggle is on, and ShowLimit
 * selects the limited tab from code.
 */
using UnityEngine;

public class MallsPanel :MonoBehaviour
{
     [SerializeField]
     GameObject mysticPanel;
     [SerializeField]
     GameObject limitPanel;
     [SerializeField]
     UIToggle uiTogMystic;
     [SerializeField]
     UIToggle uiTogLimit;
    /// <summary>
    /// “特价”页面显示
    /// </summary>
    public void ButtonLimit()
    {
        // Nothing changes while this toggle is off, so switching it off leaves the panels as they
        // are.
        if (uiTogLimit.value == true)
        {
            NGUITools.SetActive(limitPanel.gameObject, true);

            NGUITools.SetActive(mysticPanel.gameObject, false);
        }
        
    }
    /// <summary>
    /// “神秘“页面显示
    /// </summary>
    public void ButtonMystic()
    {
        if (uiTogMystic.value == true)
        {
            NGUITools.SetActive(limitPanel.gameObject, false);

            NGUITools.SetActive(mysticPanel.gameObject, true);
        }
    }

    /// <summary>
    /// 限时打折panel刷新要调用此函数
    /// </summary>
    public void ShowLimit()
    {
         // Both toggle values are set directly before the panels switch, so the selected tab
         // matches the page shown.
         uiTogLimit.value = true;
         uiTogMystic.value = false;
         NGUITools.SetActive(limitPanel.gameObject, true);

         NGUITools.SetActive(mysticPanel.gameObject, false);
    }

    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
