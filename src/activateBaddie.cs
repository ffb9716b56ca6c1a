/*
 * A trigger that activates the linked baddie when the player enters, sending it "shoot" if cannon
 * is set. Without canDeact the trigger destroys itself after the first entry. With canDeact, the
 * player leaving sends "dontShoot" and deactivates the baddie again.
 */
using UnityEngine;

[System.Serializable]
public class activateBaddie : MonoBehaviour
{
	public GameObject baddie;
	public bool canDeact = false;
	public bool cannon;
	public bool deactOnStart;
	
	
	public void Start()
	{
		if(deactOnStart)
		baddie.SetActiveRecursively(false);
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			baddie.SetActiveRecursively(true);
			if(cannon)
				baddie.BroadcastMessage("shoot");
			
			if(!canDeact)
				Destroy(gameObject);
		}
	}
	
	
	public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.CompareTag("Player") && canDeact)
		{
			if(cannon)
				baddie.BroadcastMessage("dontShoot");
			baddie.SetActiveRecursively(false);
		}
		
		// A collider tagged destroyer removes this trigger on exit, whatever canDeact is.
		if(other.gameObject.CompareTag("destroyer"))
		{
			Destroy(gameObject);
		}
	}
}
