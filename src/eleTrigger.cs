/*
 * Relays a Player entering the trigger to an elevatorcontrol according to flags: the up or down
 * switch pops its art and moves the elevator, an inside trigger toggles it, and the state triggers
 * record where it now is. Several flags may be set on one trigger, and each is checked in turn.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class eleTrigger : MonoBehaviour {
	public bool upTrigger;
	public bool downTrigger;
	public bool insideElevTrigger;
	public bool isUp;
	public bool isDown;
	public bool cinematic;
	
	public GameObject target;
	public GameObject switchArt;
	public elevatorcontrol elControl;
	
	public IEnumerator OnTriggerEnter(Collider other) {
	if (other.gameObject.CompareTag("Player")) {
		if (upTrigger){
		iTweenEvent.GetEvent(switchArt, "pop").Play();
		elControl.elevatorUp();
		// The flag is cleared before the wait, so the cutscene plays once even if the Player
		// re-enters during the five seconds.
		if (cinematic){
					target = GameObject.Find("dude");
			    PlatformController jumpScript =  (PlatformController) target.GetComponent(typeof(PlatformController));
				jumpScript.cutsceneLeft();
				cinematic = false;
				// Any inside or state flags on this trigger are checked only after this
				// five-second wait ends.
				yield return new WaitForSeconds(5);
				jumpScript.cutsceneEnd();
				}
			}
			
		if (downTrigger){
			iTweenEvent.GetEvent(switchArt, "pop").Play();
			elControl.elevatorDown();	
			if (cinematic){
					target = GameObject.Find("dude");
			    PlatformController jumpScript =  (PlatformController) target.GetComponent(typeof(PlatformController));
				jumpScript.cutsceneLeft();
				cinematic = false;
				yield return new WaitForSeconds(5);
				jumpScript.cutsceneEnd();
				}
			}
			
		// The direction comes from the state last recorded by the isUp or isDown triggers.
		if (insideElevTrigger)
		elControl.elevatorInside();
		
		if (isUp)
		elControl.setUp();
		
		if (isDown)
		elControl.setDown();		
		}	
	}
	
}
