/*
 * Re-arms the effect object's InitHaogan countdown by reloading timeInterval from TimeInterval and
 * setting showSys, then activates the object so it shows again.
 */
using UnityEngine;

public class DragonFeelController : MonoBehaviour {

    /// <summary>
    /// 特效物体
    /// </summary>
    public GameObject DragonFeelPre;

    public void ShowDragonFeel()
    {
        DragonFeelPre.GetComponent<InitHaogan>().showSys = true;
        DragonFeelPre.GetComponent<InitHaogan>().timeInterval = DragonFeelPre.GetComponent<InitHaogan>().TimeInterval;
        DragonFeelPre.SetActive(true);
    }
}
