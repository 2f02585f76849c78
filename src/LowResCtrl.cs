/*
 * Deactivates its GameObject on Awake whenever the game is not in high-quality mode.
 */
using UnityEngine;

public class LowResCtrl : MonoBehaviour 
{
	void Awake () 
    {
        if (!GameData.isHighQuality)
        {
            gameObject.SetActive(false);
        }
	}
	
}
