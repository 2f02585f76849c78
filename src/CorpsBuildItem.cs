/*
 * Holds the icon and name widgets of one building entry in CorpsBasePanel's grid.
 */
using UnityEngine;

public class CorpsBuildItem : MonoBehaviour {
    [SerializeField]
    UISprite buildIcon;
    [SerializeField]
    UILabel buildName;

    public void ButtonEnter() {
    }
}
