/*
 * On Start, detaches the object from its parent and places it at world position pos.
 */
using UnityEngine;

public class ResetPosition : MonoBehaviour
{
    public Vector3 pos = new Vector3(0,20,0);
	
    void Start ()
    {
        transform.parent = null;
        transform.position = pos;
    }
}
