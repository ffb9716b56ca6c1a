using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyAfterX : MonoBehaviour {

	// these are public variables that are going to appear in the Unity Inspector panel
	// for this script, so you can easily fine-tune values.
	public int seconds;
	public bool canpoof;
	public GameObject poof;

	public destroyAfterX() {
		seconds = 1;
	}

	// Use this for initialization
	public IEnumerator Start () {
	// Start runs as a coroutine, so the object lives for the given seconds before it is removed;
	// the poof, if enabled, spawns at its last position.
	yield return new WaitForSeconds(seconds);
	if (canpoof){
		GameObject clone = (GameObject)Instantiate(poof,transform.position,transform.rotation);
		}
		Destroy (gameObject);	
	}
}
