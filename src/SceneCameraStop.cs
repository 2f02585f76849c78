/*
 * Declares no members, so it can serve only as a marker component.
 */
using UnityEngine;

public class SceneCameraStop : MonoBehaviour {
	
}
