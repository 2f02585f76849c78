/*
 * On click, calls backDeletLayer on the CPermanentUI instance.
 */
using UnityEngine;

public class CMenuBack : MonoBehaviour 
{
    void OnClick()
    { CPermanentUI.getPerInstance.backDeletLayer(); }
}
