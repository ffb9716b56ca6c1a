/*
 * When the player enters this trigger, it plays the "pop" tween on switchArt and runs blast, which
 * spawns the explosives twice at exPlacement and later destroys this object. In cinematic mode,
 * cutscene does the same and also drives the PlatformController on "dude" through cutsceneRight
 * and cutsceneEnd.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bossBoomTrigger : MonoBehaviour
{
	public GameObject exPlacement;
	public GameObject explosives;
	public bool cinematic;
	public GameObject target;
	public GameObject switchArt;
	public float timeToBoom = 2.5f;
	public bool tnt;
	public Animation animationTarget;
	public GameObject tntArt;
	
	public virtual void  OnTriggerEnter ( Collider other  )
	{
		if(other.gameObject.CompareTag("Player")){
			if(!cinematic){
				iTweenEvent.GetEvent( switchArt, "pop" ).Play ();
				StartCoroutine ( blast () );
			}
			if(cinematic)
				StartCoroutine ( cutscene () );
		}
		
	}

	public virtual IEnumerator  blast (  )
	{
		yield return new WaitForSeconds(timeToBoom);
		GameObject boom = (GameObject)Instantiate(explosives, exPlacement.transform.position, exPlacement.transform.rotation);
		Destroy(tntArt);
		yield return new WaitForSeconds(0.2f);
		GameObject boom2 = (GameObject)Instantiate(explosives, exPlacement.transform.position, exPlacement.transform.rotation);
		yield return new WaitForSeconds(4.5f);
		// With the default timeToBoom of 2.5, this runs 7.2 seconds after blast starts, which is
		// later than the cutsceneEnd call that cutscene makes 4.5 seconds in.
		Destroy (gameObject);
	}

	public virtual IEnumerator  cutscene (  )
	{
		iTweenEvent.GetEvent( switchArt, "pop" ).Play ();
		StartCoroutine ( blast () );
		target = GameObject.Find("dude");
		var jumpScript = target.GetComponent(typeof(PlatformController)) as PlatformController;
		
		yield return new WaitForSeconds(0.5f);
		jumpScript.cutsceneRight();
		// Clearing the flag makes any later player entry take the non-cinematic branch instead of
		// replaying the cutscene.
		cinematic=false;

		yield return new WaitForSeconds(4);
		jumpScript.cutsceneEnd();
	}
	
}
