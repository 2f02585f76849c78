/*
 * When this object is destroyed, passes it to BattleMsgCenter.GetAwardBox with a null second
 * argument.
 */
using UnityEngine;

public class DestroyAwardBox : MonoBehaviour
{
    #region unity function
    void OnDestroy()
    {
        BattleMsgCenter.GetAwardBox(gameObject, null);
    }
    #endregion
}
