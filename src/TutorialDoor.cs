using UnityEngine;

//used for editor levels
[System.Serializable]
public class TutorialDoor : MonoBehaviour {
	
	//set in inspector
	public GameObject tut1;
	public GameObject tut2;
	public GameObject tut3;
	public GameObject tut4;
	
	//sound to play
	public AudioSource tutSound;
		
	/// <summary>
	/// Entering shows only the first prompt. The others are expected to be brought up from
	/// elsewhere.
	/// </summary>
	void  OnTriggerEnter ( Collider  other  ){ 
		if(other.gameObject.CompareTag("Player")){
		//bring up first tutorial
		tut1.SetActiveRecursively(true);
		// tut1 needs an iTweenEvent named "pop" for this pop-in to play.
		iTweenEvent.GetEvent (tut1,  "pop"). Play();
		tutSound.Play();
		
		}
	
	}
	
	//get rid of entire tutorial on exit
	void  OnTriggerExit ( Collider  other  ){ 
		if(other.gameObject.CompareTag("Player")){
			tut1.SetActiveRecursively(false);
			tut2.SetActiveRecursively(false);
			tut3.SetActiveRecursively(false);
			tut4.SetActiveRecursively(false);
		
		}
	
	}
}
