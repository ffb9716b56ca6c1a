/*
 * Swaps which of two objects is active each time headBreak runs, and sets the linked Rotater's
 * speed to match the object that is now active.
 */
using UnityEngine;

public class onOff : MonoBehaviour {
	
	
	public int onSpeed = 1;
	public int offSpeed= 1;
	public GameObject on;
	public GameObject off;
	public Rotater SwitchTarget;
	
		
	public GameObject target;
	public Transform thisTransform;
	public void Start () {
		
	thisTransform = transform; 
	target = GameObject.Find ("Santa");
		
	
	
		gameObject.tag="breakBlock";		
	}
	
	
	
	public void headBreak(){
	// With neither object active, the call does nothing.
	if (on.active){
	on.SetActiveRecursively(false);
	off.SetActiveRecursively(true);
	SwitchTarget.rotateSpeed = offSpeed;
	}
	else if (off.active){
	on.SetActiveRecursively(true);
	off.SetActiveRecursively(false);
	SwitchTarget.rotateSpeed = onSpeed;
	}
}
	
	
}
