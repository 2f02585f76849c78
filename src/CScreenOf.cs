/*
 * Widens the UISprite once by 2*(getWidth()-5); for example, getWidth 15 adds 20.
 */
using UnityEngine;

public class CScreenOf : MonoBehaviour 
{
    // Use this for initialization
    void Start()
    {
        UISprite ui = this.gameObject.GetComponent<UISprite>();
        ui.width = ui.width + (CPermanentUI.getPerInstance.getWidth() - 5) * 2;
    }
}
