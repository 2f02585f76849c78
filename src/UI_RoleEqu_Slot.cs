/*
 * Shows one equipment of a role in a slot and opens an info card for it on click. UpdateUI stores
 * the equipment and draws its stars, icon, border and level. When the equipment is not unlocked,
 * UpdateUI hides these and shows the locked label.
 */
using UnityEngine;

public class UI_RoleEqu_Slot : MonoBehaviour {

    [SerializeField] private GameObject[] stars;
    [SerializeField] private UISprite sprIcon;
    [SerializeField] private UISprite sprBorder;
    [SerializeField] private UILabel lablv;

    private EquipmentDataClass _equ;
    [SerializeField] public EquipmentPartName part;

    public void UpdateUI(EquipmentDataClass equip)
    {
        _equ = equip;
        if (equip.Unlock)
        {
            for (int i = 0; i < stars.Length; i++)
            {
                if (i < equip.Star)
                {
                    stars[i].SetActive(true);
                }
                else
                {
                    stars[i].SetActive(false);
                }
            }
            sprIcon.alpha = 1;
            sprIcon.spriteName = equip.Icon;
            sprBorder.spriteName = equip.Border;
            sprBorder.alpha = 1;
            lablv.text = "lv " + equip.Level;
        }
        else
        {
            sprIcon.alpha = 0;
            sprBorder.alpha = 0;
            lablv.text = "未開啟";
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].SetActive(false);

            }
        }
    }

    void OnClick()
    {
        // _equ comes from the last UpdateUI call, which must happen before a click, and locked
        // equipment opens nothing. The layer created under that name must carry a
        // UI_Equitment_EquInfo component, which receives the equipment.
        if (_equ.Unlock)
        {
            GameObject layer = CPermanentUI.getPerInstance.newDynamicLayer("UI_Equipment_EquInfo", false);
            layer.GetComponent<UI_Equitment_EquInfo>().RefreshUI(_equ);
        }
    }

}
