/*
 * Shows or hides an elevator when a Player enters, and plays its position tweens on request.
 */
using UnityEngine;

[System.Serializable]
public class elevatorOLD : MonoBehaviour {
	public bool elevOn;
	public bool elevOff;
	public GameObject elevator;
	public bool pushed;
	public bool disable;


	// Use this for initialization
	public void Start () {
	// With disable set the elevator starts hidden until a trigger with elevOn shows it.
	if (disable)
	elevator.SetActiveRecursively(false);
	}
	public void posA () {

		iTweenEvent.GetEvent(elevator, "posA").Play();
		iTweenEvent.GetEvent(elevator, "posA").Play();
	}
	public void posB () {

		iTweenEvent.GetEvent(elevator, "posB").Play();
		iTweenEvent.GetEvent(elevator, "back2a").Play();
	}
	
	
	
	public void OnTriggerEnter(Collider other) {
	if (other.gameObject.CompareTag("Player")) {
	  if (elevOn)
			elevator.SetActiveRecursively(true);
	  // When both flags are set this runs second, so the elevator ends hidden.
	  if (elevOff)
			elevator.SetActiveRecursively(false);
			
		}
	}

}
