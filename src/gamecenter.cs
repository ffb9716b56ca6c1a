/*
 * Declares Start, getScores, getACH, resetACH and getScoresDD with empty bodies, so calling any of
 * them has no effect.
 */
using System;
using UnityEngine;

[Serializable]
public class gamecenter : MonoBehaviour {

	public gamecenter()
	{
	}

	
	// Use this for initialization
	public virtual void Start(){
	}
	
	public virtual void getScores() {
	}
	
	public virtual void getACH() {
	}
	
	public virtual void resetACH() {
	}
	
	public virtual void getScoresDD() {
	}
	public virtual void Main() {}
}
