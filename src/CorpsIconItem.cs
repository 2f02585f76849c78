/*
 * One corps icon picker entry: a click copies id into CorpsNoPanel's or CorpsSetPanel's static
 * icon choice and calls that panel's RefreshIcon.
 */
using UnityEngine;

public class CorpsIconItem : MonoBehaviour {
    [HideInInspector]
    public int id;

    public void ButtonChooseIcon() {
        CorpsNoPanel.corpsIconId = id;
        CorpsNoPanel.RefreshIcon();
    }

    public void ButtonSetIcon() {
        CorpsSetPanel.corpsIconId = id;
        CorpsSetPanel.RefreshIcon();
    }
}
