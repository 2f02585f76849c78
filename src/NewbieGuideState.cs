/*
 * Holds the showNewbie switch that the guide controller checks, reachable through the static
 * getins set in Awake.
 */
using UnityEngine;

public class NewbieGuideState : MonoBehaviour
{

    public bool showNewbie;

    public static NewbieGuideState getins;

    void Awake()
    {
        getins = this;
    }
}
