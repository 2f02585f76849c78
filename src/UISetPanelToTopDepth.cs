/*
 * Raises its listed panels above every other active panel each time it is enabled, then runs the
 * onFinish delegates.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISetPanelToTopDepth : MonoBehaviour
{
    public List<EventDelegate> onFinish = new List<EventDelegate>();

    [SerializeField]
    List<UIPanel> panels = new List<UIPanel>();

    public List<UIPanel> Panels
    {
        get { return panels; }
        set { panels = value; }
    }

    void ResetPanelDepth()
    {
        int nDepth = -1;
        UIPanel[] allPanels = GameObject.FindObjectsOfType<UIPanel>();

        // Find the maximum depth
        for (int i = 0; i < allPanels.Length; ++i)
        {
            // Panels tagged UI_Top do not count toward the maximum depth.
            if (allPanels[i].tag == "UI_Top")
                continue;
            nDepth = Mathf.Max(nDepth, allPanels[i].depth);
        }

        // Set all panel depth to top
        ++nDepth;
        // Listed panels get consecutive depths in list order; if the maximum is 12 they get 13, 14
        // and 15, and null entries are skipped without using a number. The listed panels also
        // count toward the maximum, so each enable lifts them higher still.
        for (int i = 0; i < panels.Count; ++i)
        {
            if (panels[i] == null)
                continue;
            panels[i].depth = nDepth++;
        }

        if (EventDelegate.IsValid(onFinish))
            EventDelegate.Execute(onFinish);
    }

    void OnEnable()
    {
        ResetPanelDepth();
    }
}
