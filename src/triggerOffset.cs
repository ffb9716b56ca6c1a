/*
 * Calls noOffset on the PlatformController of the object named dude when the player enters this
 * trigger, and Offset when the player leaves, so the effect lasts only while inside.
 */
using UnityEngine;

[System.Serializable]
public class triggerOffset : MonoBehaviour{

	public GameObject dude;

	public virtual void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			// The player is looked up by name on every event rather than cached.
			dude = GameObject.Find("dude");
			var jumpScript = (PlatformController)dude.GetComponent(typeof(PlatformController));
			jumpScript.noOffset();
		}
	}
	
	public virtual void OnTriggerExit(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			dude = GameObject.Find("dude");
			var jumpScript = (PlatformController)dude.GetComponent(typeof(PlatformController));
			jumpScript.Offset();
		}
	}
	
	public virtual void Main() {
	}
}
