using UnityEngine;
using TBCore;

public class SceneCameraStop : MonoBehaviour {
	
}
