/*
 * Moves the object upward at scrollSpeed units per second while scroll is true; Start clears
 * scroll 104 s (4 + 100) after the object starts.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class introScroller : MonoBehaviour {
	
	public int scrollSpeed;
	public bool scroll;
	
	public introScroller()
	{
		scrollSpeed=5;
	}
	
	// Use this for initialization
	public virtual IEnumerator Start(){
			yield return new WaitForSeconds(4);
			yield return new WaitForSeconds(100);
			scroll=false;
	}
	
	public virtual void FixedUpdate () {
if(scroll){
	    transform.position+= Vector3.up * scrollSpeed * Time.deltaTime;
	}
	}
	public virtual void Main() {}
}
