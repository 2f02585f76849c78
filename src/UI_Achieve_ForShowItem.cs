/*
 * Sets one achievement popup's name, point text and icon, raises its widget depths so later popups
 * draw over earlier ones, and destroys itself in OnShowItemOver.
 */
using UnityEngine;

public class UI_Achieve_ForShowItem : MonoBehaviour
{
    [SerializeField] private UILabel labName;
    [SerializeField] private UILabel labCount;
    [SerializeField] private UISprite achSpr;

    [SerializeField]
    private UIWidget[] widgets;

    /// <summary>
    /// Adds depth*10 to each widget's current depth, so depth 3 lifts every widget by 30.
    /// </summary>
    public void UpdateUI(string sname, string sicon, string point,int depth)
    {
        labName.text = sname;
        labCount.text = point;
        achSpr.spriteName = sicon;
        //ui depth
        for (int i = 0; i < widgets.Length; i++)
        {
            //depth as start
            //lastdepth as current
            widgets[i].depth += depth * 10;
        }
    }

    /// <summary>
    /// Removes the whole popup object, not just this component.
    /// </summary>
    public void OnShowItemOver()
    {
        Destroy(gameObject);
    }
}
