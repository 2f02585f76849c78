/*
 * Forwards a call to mod_Key's upKeyAnimator with this component's iNumAct.
 */
using UnityEngine;

public class CAutoGetAnimator: MonoBehaviour
{
    public int iNumAct;
    [HideInInspector]
    public CMod_KeyMove mod_Key;

    public void upKeyAn()
    { mod_Key.upKeyAnimator(iNumAct); }
}
