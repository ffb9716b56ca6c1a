/*
 * Toggles the audioGamepad preference between 0 and 1 and stores it. Then it calls switchToPad or
 * switchToTV to match.
 */
using UnityEngine;

[System.Serializable]
public class cameraManagerWii : MonoBehaviour
{

	public Camera camGamePlay;

	public GameObject[] camGameGamePad;

	public int audioGamePad ;

	public virtual  void  Start (){
	}

	public virtual  void  switchToPad (){
		
	}


	public virtual  void  switchToTV (){
		
	}

	public virtual  void  switchAudio (){
		// A value other than 0 or 1 matches neither branch, so nothing changes.
		if(audioGamePad == 0){ 
			audioGamePad = 1;
			PlayerPrefs.SetInt("audioGamepad", 1);
			switchToPad();
		} else if (audioGamePad == 1){
			audioGamePad = 0;
			PlayerPrefs.SetInt("audioGamepad", 0);
			switchToTV();
			
		}
		
		
	}
	
}
