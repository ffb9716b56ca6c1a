/*
 * Breaks a crate when its fireBreath coroutine runs. It marks the crate as shot, spawns the
 * explosion prefab and plays the iTween "pop" event, waits 0.15 seconds, drops one random orb
 * prefab and then destroys the crate.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;

public class crate : MonoBehaviour
{

	public int health;
	public GameObject explosion;
	public bool shot;
	public GameObject target;
	public GameObject[] orb;
	public crate ()
	{
		this.health = 10;
	}

	public virtual void Start ()
	{
		this.target = GameObject.Find ("dude");
	}

	public virtual IEnumerator fireBreath ()
	{
		scoreKeeper scoring = (scoreKeeper)this.target.GetComponent (typeof(scoreKeeper));
		this.shot = true;
		GameObject boom = (GameObject)UnityEngine.Object.Instantiate (this.explosion, this.transform.position, this.transform.rotation);
		iTweenEvent.GetEvent (this.gameObject, "pop").Play ();
		yield return new WaitForSeconds (0.15f);

		// The integer Random.Range excludes its upper bound, so the index runs from 0 to
		// orb.Length - 1; the array needs at least one entry.
		GameObject dropped = (GameObject)UnityEngine.Object.Instantiate (this.orb [UnityEngine.Random.Range (0, this.orb.Length)], this.transform.position, this.transform.rotation);
		UnityEngine.Object.Destroy (this.gameObject);
	}
}
