/*
 * Shrinks and moves the pad each time it is enabled, only when the screen is exactly 1024 pixels
 * wide.
 */
using UnityEngine;

[System.Serializable]
public class dpad_DeviceScale : MonoBehaviour {

	public string gotoLevel;
	// Use this for initialization
	
	public void OnEnable () {
	
		  if (Screen.width == 1024) {
		   		transform.localScale = new Vector3(0.6f,0.6f,1.0f);
            // Position is a struct copy, so each axis is changed on a copy and assigned back.
            Vector3 position;
                position = transform.position;
	            position.x = -370.1f;
            transform.position = position;
                    position = transform.position;
                    position.y = 4.3f;
            transform.position = position;           
            }	
	}
	
}
