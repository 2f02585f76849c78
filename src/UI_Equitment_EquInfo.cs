/*
 * Fills an equipment info card from one EquipmentDataClass: icon, border, name, level out of
 * LevelMax, force and attributes. Labels are coloured through NGUI's inline [ffcd6c]...[-] markup.
 */
using UnityEngine;

public class UI_Equitment_EquInfo : MonoBehaviour {

    [SerializeField] private UILabel labName;
    [SerializeField] private UILabel labLv;
    [SerializeField] private UILabel labForce;
    [SerializeField] private UISprite sprIcon;
    [SerializeField] private UISprite sprBorder;
    [SerializeField] private UILabel[] labAttrs;

    public void RefreshUI(EquipmentDataClass equip)
    {
        sprIcon.spriteName = equip.Icon;
        sprBorder.spriteName = equip.Border;
        labName.text = equip.Name;
        labLv.text = string.Format("[ffcd6c]等級 [-]{0}/{1}", equip.Level, equip.LevelMax);
        labForce.text = string.Format("[ffcd6c]戰鬥力 [-]{0}", equip.Force);
        // Fills only as many labels as both lists allow, and extra labels keep their old text.
        // Values are rounded to the nearest whole number here, where the upgrade panels round up.
        for (int j = 0; j < equip.EquAttribute.Count && j < labAttrs.Length; j++)
        {
            labAttrs[j].text = string.Format("[ffcd6c]{0} [-]{1}", equip.EquAttribute[j].Name, Mathf.RoundToInt(equip.EquAttribute[j].Value));
        }
    }
}
