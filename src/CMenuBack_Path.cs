/*
 * On click, passes this object to deletBack_Path on the CPermanentUI instance.
 */
using UnityEngine;

public class CMenuBack_Path : MonoBehaviour
{
    void OnClick()
    { CPermanentUI.getPerInstance.deletBack_Path(gameObject); }
}
