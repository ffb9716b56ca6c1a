/*
 * When the player enters the trigger, the cameraWithYoffset on cam2 zooms out by zoomOutInt. When
 * the player leaves, it zooms back in.
 */
using UnityEngine;

[System.Serializable]
public class camZoomtrigger : MonoBehaviour
{

	public camZoomtrigger ()
	{
		zoomOutInt = 50;
	}
	
	public GameObject cam;

	public int zoomOutInt;

	public virtual  void  OnTriggerEnter (Collider other){

		if (other.gameObject.CompareTag("Player")) {
			
			// cam is found by name on every event, which overwrites any inspector value.
			cam = GameObject.Find("cam2");
			cameraWithYoffset camZoomScript = (cameraWithYoffset) cam.GetComponent(typeof(cameraWithYoffset));
			camZoomScript.ZoomOut(zoomOutInt);
			
		}


	}

	public virtual  void  OnTriggerExit (Collider other){
		
		if (other.gameObject.CompareTag("Player")) {
			cam = GameObject.Find("cam2");
			cameraWithYoffset camZoomScript = (cameraWithYoffset) cam.GetComponent(typeof(cameraWithYoffset));
			camZoomScript.ZoomIn();
			
		}

		
	}

}
