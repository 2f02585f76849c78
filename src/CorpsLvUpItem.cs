/*
 * Component on the level-up item prefab that CorpsBasePanel clones into its item grid.
 */
using UnityEngine;

public class CorpsLvUpItem : MonoBehaviour {

    public void RefreshUI() {
        
    }
}
