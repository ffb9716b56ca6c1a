/*
 * timeTillPop seconds after Start (1.1 by default), it deactivates Gablum and its children and
 * activates poof and guy along with theirs.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class gablum_end_pop : MonoBehaviour {
	
	public GameObject Gablum;
	public GameObject guy;
	public GameObject poof;
	public float timeTillPop;
	
	public gablum_end_pop()
	{
	 timeTillPop = 1.1f;
	}
	
	// Use this for initialization
	public virtual IEnumerator Start(){
	yield return new WaitForSeconds (timeTillPop);
		Gablum.SetActiveRecursively(false);
		poof.SetActiveRecursively(true);
		guy.SetActiveRecursively(true);
	}
	
	public virtual void Main() {}
}
