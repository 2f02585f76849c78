/*
 * Copies a tier's icon name, title and description into one row's sprite and two labels.
 */
using UnityEngine;

public class UI_Achieve_Info_Item : MonoBehaviour
{

    [SerializeField] private UISprite sprIcon;
    [SerializeField] private UILabel sprTitle;
    [SerializeField] private UILabel sprInfo;

    public void UpdateUI(string icon, string title, string info)
    {
        sprIcon.spriteName = icon;
        sprTitle.text = title;
        sprInfo.text = info;
    }
}
