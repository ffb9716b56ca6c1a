/*
 * Copies the target camera's field of view onto this camera every frame.
 */
using UnityEngine;

public class partCamera : MonoBehaviour {
	public Camera targetCam;
	public void Start () {
	
	}
	
	public void Update () {
	camera.fieldOfView = targetCam.fieldOfView;
	}
}
