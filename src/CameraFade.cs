/*
 * Defines a MonoBehaviour whose Start and Update are empty.
 */
using UnityEngine;

public class CameraFade : MonoBehaviour {
	void Start () {}
	void Update () {}
}
