/*
 * Runs a cooldown for objects tagged "baddie" entering the trigger. After Delay seconds canPlay
 * becomes false, and Playable restores it two seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class baddieSoundTrigger : MonoBehaviour
{
	public Boolean canPlay;
	
	public Boolean hasDealy;
	public float Delay;
	public baddieSoundTrigger()
	{
		this.canPlay = true;
		this.Delay = 1f;
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		// Entries during the Delay wait still find canPlay true.
		if (other.gameObject.CompareTag("baddie") && canPlay)
		{
			yield return new WaitForSeconds(Delay);
			canPlay = false;
			StartCoroutine(Playable());
		}
	}
	
	public virtual IEnumerator Playable()
	{
		yield return new WaitForSeconds(2);
		canPlay = true;
	}
	
	public virtual void Main()
	{
	}
}
