/*
 * When the Player enters, sends "triggered" to the baddie object and its children, then destroys
 * this trigger so it fires only once.
 */
using UnityEngine;

[System.Serializable]
public class rockTrigger : MonoBehaviour {
	public GameObject baddie;
	public bool canDeact;
	public bool cannon;
	public bool deactOnStart;
	public bool genTrigger;
	
	
	public void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			baddie.BroadcastMessage("triggered");
			Destroy(gameObject);
		}
	}
	
	
	
	
	
	
	
	public void Main() {}
}
