/*
 * Holds the id set by the QTE controller and passes it to onQteButtonClick when NGUI sends
 * OnClick.
 */
using UnityEngine;

public class UI_Battle_Qte_Button : MonoBehaviour
{
    private int _bid;
    private GameObject obj_this;

    public UI_Battle_Qte.QtebuttonHandler onQteButtonClick;

    public int ButtonId
    {
        set { _bid = value; }
    }


    void OnClick()
    {
        onQteButtonClick(_bid);
    }
}
