/*
 * Removes the object after a delay of seconds, started either by Start when manaulDestruction is
 * set, by a Player entering the trigger, or by a caller running manualDestroy. The Player path
 * shakes block, can spawn crumble parts at once, and can spawn a poof just before removal.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyTriggerAfterX : MonoBehaviour {

	public float seconds;
	public bool canpoof;
	public bool canCrumble;
	public GameObject poof;
	public GameObject block;
	public GameObject crumbleParts;
	public bool manaulDestruction;

	public destroyTriggerAfterX() {
		seconds = 1.0f;
	}

	public IEnumerator Start() {
	// Without this flag Start does nothing, and only the trigger or manualDestroy removes the
	// object.
	if (manaulDestruction){
		yield return new WaitForSeconds (seconds);
		Destroy (gameObject);
		}
	}

	public IEnumerator OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			iTweenEvent.GetEvent(block, "shake").Play ();
			if (canCrumble){
			// The crumble parts appear right away, before the delay, so they show while the block
			// shakes.
			GameObject crumbs = (GameObject)Instantiate(crumbleParts,transform.position,transform.rotation);
			crumbs.transform.parent = null;
				}
			yield return new WaitForSeconds(seconds);
			if (canpoof){
				GameObject clone = (GameObject)Instantiate(poof,transform.position,transform.rotation);
				}
			Destroy (gameObject);		
		}	
	}
	
	/// <summary>
	/// Runs the same delay, optional poof and removal as the Player path, without the shake or
	/// crumble; it is a coroutine, so a caller must run it through StartCoroutine.
	/// </summary>
	public IEnumerator manualDestroy(){
	yield return new WaitForSeconds(seconds);
	if (canpoof){
		GameObject clone = (GameObject)Instantiate(poof,transform.position,transform.rotation);
		}
		Destroy (gameObject);	
	}
}
