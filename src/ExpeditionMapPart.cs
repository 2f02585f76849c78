/*
 * Passes its stage index and open flag to its level node, and its open flag to its station node,
 * refreshing whichever of the two is assigned.
 */
using UnityEngine;

public class ExpeditionMapPart : MonoBehaviour {
	[SerializeField]
	private ExpeditionLevelItem level;
	[SerializeField]
	private ExpeditionStationItem station;

	[HideInInspector]
	public int levelNum;
	[HideInInspector]
	public bool isLevelOpen;

	public void RefreshUI () {
		if ( level != null ) {
			level.levelNum = levelNum;
			level.isLevelOpen = isLevelOpen;
			level.RefreshUI();
		}
		if ( station != null ) {
			station.isLevelOpen = isLevelOpen;
			station.RefreshUI();
		}
	}
}
