/*
 * Holds a button's label text and link string, both copied from a LinkInfo by Init.
 */
using UnityEngine;

public class UIButtonLink : MonoBehaviour
{
    public UILabel label;

    [HideInInspector]
    public string link;


    public class LinkInfo
    {
        public string buttoninfo;
        public string link;
    }

    public void Init(LinkInfo info)
    {
        label.text = info.buttoninfo;
        link = info.link;
    }

    void Button()
    {

    }
}
