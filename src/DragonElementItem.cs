/*
 * Shows one element's icon and name for the id set beforehand. The id is 1-based, so id 1 takes
 * the first entry of the configured icon list.
 */
using UnityEngine;

public class DragonElementItem : MonoBehaviour
{
    [SerializeField]
    private UISprite elementIcon;
    [SerializeField]
    private UILabel elementTxt;

    [HideInInspector]
    public int id;

    public void RefreshUI()
    {
        elementIcon.spriteName = GameLogic.GetList(BaseConfig.GetIns.element_icon)[id-1];
        elementTxt.text = GameLogic.GetElementTxt(id);
    }
}
