/*
 * When an object tagged baddie enters, it sends that object flyRight, flyLeft or both, depending
 * on the flags; objects without a receiver ignore the messages.
 */
using UnityEngine;
using System;

[Serializable]
public class flightTrigger : MonoBehaviour {
	
	public bool flyRight;
	public bool flyLeft;
	
	public virtual void OnTriggerEnter(Collider other) {
	if (other.gameObject.CompareTag ("baddie")){
	
	if(flyRight) other.gameObject.SendMessage ("flyRight", SendMessageOptions.DontRequireReceiver);
	if(flyLeft) other.gameObject.SendMessage ("flyLeft", SendMessageOptions.DontRequireReceiver);
	
	}
	}
	

	public virtual void Main() {}
}
