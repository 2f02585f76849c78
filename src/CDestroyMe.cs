/*
 * Destroys its own GameObject two seconds after each time the component is enabled.
 */
using UnityEngine;

public class CDestroyMe : MonoBehaviour {

    void OnEnable() {
        Invoke("resetUpgradeStyle",2);
    }
    void resetUpgradeStyle() {
        Destroy(gameObject);
    }
}
