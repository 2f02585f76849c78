/*
 * Holds one float, mValue, which SetValue overwrites.
 */
using UnityEngine;

public class AnyValue : MonoBehaviour {

    public float mValue ;
    public void SetValue(float value)
    {
        mValue = value;
    }
}
