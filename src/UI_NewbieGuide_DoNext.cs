/*
 * Lets a UI object advance the tutorial: with type Click it reacts to NGUI's OnClick, with Enable
 * it reacts to becoming enabled, and with Custom it acts only through DoNext. The controller
 * advances only if its running module is in Modules, and an empty Modules sends nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_NewbieGuide_DoNext : MonoBehaviour
{
    enum ENewbieDoNextType
    {
        Click,
        Enable,
        Custom,
    }

    [SerializeField]
    private ENewbieDoNextType type;
    [SerializeField]
    private List<ENewbieModule> Modules = new List<ENewbieModule>();

    void OnEnable()
    {
        if (type == ENewbieDoNextType.Enable)
            DoGuideNext();
    }

    void OnClick()
    {
        if (type == ENewbieDoNextType.Click)
            DoGuideNext();
    }

    public void DoNext()
    {
        DoGuideNext();
    }

    private void DoGuideNext()
    {
        if (UI_NewbieGuide_Controller.getins && Modules.Count > 0)
            UI_NewbieGuide_Controller.getins.DoGuideNext(Modules);
    }
}
