/*
 * Lets the player push only inside this area: entering sets canPush on the player's push component
 * to true, and leaving sets it to false.
 */
using UnityEngine;

[System.Serializable]
public class triggerPushArea : MonoBehaviour{

	public GameObject target;
	public bool canPush = true;

	public virtual void Start() {
		// Looked up once, so an object named dude must exist when the scene starts.
		target = GameObject.Find("dude");
	}

	public virtual void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			var pushScript = (push)target.GetComponent(typeof(push));
			pushScript.canPush = true;
		}
	}
	
	public virtual void OnTriggerExit(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			var pushScript = (push)target.GetComponent(typeof(push));
			pushScript.canPush = false;
		}
	}
	
	public virtual void Main() {
	}
}
