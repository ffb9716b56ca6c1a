using UnityEngine;

[System.Serializable]
public class dpad_DeviceScale : MonoBehaviour {

	public string gotoLevel;
	// Use this for initialization
	
	public void OnEnable () {
	
		  // Only a 1024-pixel-wide screen gets the smaller pad and the fixed position; other
		  // widths keep the scene layout.
		  if (Screen.width == 1024) {
		   		transform.localScale = new Vector3(0.6f,0.6f,1.0f);
		    float tempFloat = -370.1f;
			float tempItem;
            Vector3 tempTransform;
                tempTransform = transform.position;
                    tempItem = tempFloat;    
	            // Position is set one axis at a time, keeping z as it was.
	            tempTransform.x = tempItem;
            transform.position = tempTransform;
            		tempItem = 4.3f;
                    tempTransform = transform.position;
                    tempTransform.y = tempItem;
            transform.position = tempTransform;           
            }	
	}
	
}
