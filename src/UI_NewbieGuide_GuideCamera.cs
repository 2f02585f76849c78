/*
 * Marks an object rendered by currentCamera, so the tutorial hand projects its position through
 * that camera.
 */
using UnityEngine;

public class UI_NewbieGuide_GuideCamera : MonoBehaviour 
{
	public Camera currentCamera;
}
