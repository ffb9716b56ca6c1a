/*
 * Teleports the player object found by name to a named location when buttY is pressed while the
 * Player is inside this trigger. Warp freezes its PlatformController, plays a sound and starts the
 * HUD and fader tweens. It then waits half a second, moves the player and re-enables movement.
 */
using UnityEngine;
using System.Collections;

public class overworldWarpButton : MonoBehaviour {
public GameObject warpLocation;
public string locName;
public GameObject target;
public GameObject fader;
public GameObject hudParent;
// True while the player stands in this button's trigger.
public bool canWarp;
	public void Start () {
		// Scene objects are looked up by name once at start, so each name must be present when
		// this starts.
		warpLocation = GameObject.Find("" + locName);
		target = GameObject.Find("dude");
		fader = GameObject.Find("Fader"); 
		hudParent = GameObject.Find("hudPARENT");
	}
	
public void Update () {

// A buttY press starts a warp from the button the player stands on.
if(Input.GetButtonDown("buttY") && canWarp){
StartCoroutine(Warp());
}
}

	public IEnumerator Warp () {
			PlatformController dude = target.GetComponent<PlatformController>();
			dude.cantMove();
			GameObject sound = GameObject.Find("warpSound");
			sound.audio.Play();
			iTweenEvent.GetEvent(hudParent, "moveOut").Play();
			iTweenEvent.GetEvent(fader, "quickFadeOut").Play();
			iTweenEvent.GetEvent(fader, "quickFadeIn").Play();
			yield return new WaitForSeconds(0.5f);
		target.transform.position = warpLocation.transform.position;
		dude.canMove();
		Debug.Log("done");
	} 
	
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			canWarp = true;
		}
	}

	public void OnTriggerExit (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			canWarp = false;
		}
	}
}
