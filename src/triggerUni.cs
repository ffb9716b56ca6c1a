/*
 * Plays or stops the Take 001 clip on one or two Animation components when the player enters, as
 * set by the start, stop and animTwo flags. It can also stop the first clip when the player
 * leaves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class triggerUni : MonoBehaviour{

	public Animation thingToAnimate;
	public Animation thingToAnimate2;
	public float playSpeed = 1;
	public bool resetsOnExit = false;
	public bool stop = false;
	public bool start = false;
	public bool animTwo = false;
	
	public virtual void Start() {
		thingToAnimate["Take 001"].speed = playSpeed;
		// The second clip always runs at double speed, e.g. playSpeed 1.5 gives 3. thingToAnimate2
		// must be assigned even when animTwo is false.
		thingToAnimate2["Take 001"].speed = playSpeed*2;	
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			if (start){
				thingToAnimate.Play("Take 001");
				if(animTwo) {
					Debug.Log("started number 2");
					thingToAnimate2.Play("Take 001");
				}
			}
			// This is checked after start, so with both flags set the clip is started and then
			// stopped at once.
			if (stop) {
				thingToAnimate.Stop("Take 001");
				if(animTwo) thingToAnimate2.Stop("Take 001");
			}
		}
	}
	
	public virtual void OnTriggerExit(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			if (resetsOnExit) thingToAnimate.Stop("Take 001");
		}
	}
	
	public virtual IEnumerator resetAnimation() {
		// Play then Rewind sets the clip back to time zero. After 0.1 seconds both clips are
		// stopped.
		thingToAnimate.Play("Take 001");
		thingToAnimate.Rewind("Take 001");
		yield return new WaitForSeconds(.1f);
		thingToAnimate.Stop("Take 001");
		thingToAnimate2.Stop("Take 001");
	}
	
	public virtual void Main() {
	}
}
