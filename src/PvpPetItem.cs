/*
 * Holds inspector references to an icon, a frame and three labels, plus a petId; RefreshUI has an
 * empty body, so calling it changes nothing.
 */
using UnityEngine;

public class PvpPetItem : MonoBehaviour
{
    [SerializeField]
    private UISprite petIcon;
    [SerializeField]
    private UISprite petFrame;
    [SerializeField]
    private UILabel nameLevel;
    [SerializeField]
    private UILabel abilityVal;
    [SerializeField]
    private UILabel elementType;
    [HideInInspector]
    public string petId;

    public void RefreshUI()
    {

    }

}
