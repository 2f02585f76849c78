/*
 * Holds particle scale values that child CPariticleUpSize components read by iTypeID.
 */
using System.Collections.Generic;
using UnityEngine;

public class CPariticleSize : MonoBehaviour
{
    public List<float> fSize_List = new List<float>();
}
