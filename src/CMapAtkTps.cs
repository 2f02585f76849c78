using UnityEngine;

/// <summary>
/// Low-power warning opened over the formation when the team is too weak for the stage. The
/// player may close it, or, while bKeyOn, launch the stage anyway.
/// </summary>
public class CMapAtkTps : MonoBehaviour
{
    [HideInInspector]
    public bool bKeyOn;

    public void upMenu_Back()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }

    /// <summary>
    /// Closes the warning and has the formation below it start the stage.
    /// </summary>
    public void upMenu_Go()
    {
        if (!bKeyOn)
        {
            return;
        }
        bKeyOn = false;
        CPermanentUI.getPerInstance.backDeletLayer();
        GameObject formation = CPermanentUI.getPerInstance.getObj_Layer();
        if (formation)
        {
            formation.SendMessage("upAtkan", SendMessageOptions.DontRequireReceiver);
        }
    }
}
