/*
 * Fills a scrollable grid with one link button per LinkInfo and sets the title; the one-argument
 * Init uses an empty title.
 */
using UnityEngine;

public class UIWindowGoToLV : MonoBehaviour
{
    public GameObject buttonPrefab;

    [SerializeField] UILabel title;
    [SerializeField] UIGrid uiGrid;
    [SerializeField] UIScrollView scrollview;

    public void Init(UIButtonLink.LinkInfo[] levelArr)
    {
        Init(string.Empty, levelArr);
    }

    public void Init(string title, UIButtonLink.LinkInfo[] levelArr)
    {
        this.title.text = title;
        for (int i = 0; i < levelArr.Length; i++)
        {
            var go = NGUITools.AddChild(uiGrid.gameObject, buttonPrefab);
            go.GetComponent<UIButtonLink>().Init(levelArr[i]);
            NGUITools.SetActive(go, true);
        }
        uiGrid.repositionNow = true;
        scrollview.ResetPosition();
        // Scrolling is enabled only when there are more than three entries: four links scroll,
        // three stay fixed.
        scrollview.enabled = levelArr.Length > 3;
    }

    void ButtonReturn()
    {
        Destroy(gameObject);
    }
}
