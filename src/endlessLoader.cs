/*
 * When the Player first enters this trigger, it calls spawn on spawner once; canSpawn then stays
 * false, so later entries spawn nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class endlessLoader : MonoBehaviour {

  public runnerController spawner;
		    public bool canSpawn;
			
	public endlessLoader()
	{
		canSpawn = true;
	}
	
	
	// Use this for initialization
	public virtual void Start(){
	
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
	    if (other.gameObject.CompareTag("Player"))
	    {
			
			if(canSpawn)
			{
	        spawner.spawn();
	        canSpawn = false;
			}
			
		}
	}

	public virtual void Main() {}
}
