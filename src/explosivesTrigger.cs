/*
 * When the Player enters, it plays the "pop" tween on switchArt and starts a timed blast. In
 * cinematic mode it also steers the object named dude through PlatformController calls. blast
 * spawns the explosives prefab twice at exPlacement, removes tntArt, then destroys this trigger.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class explosivesTrigger : MonoBehaviour {

	public GameObject exPlacement;
	public GameObject explosives;
	public bool cinematic;
	public GameObject target;
	public GameObject switchArt;
	public float timeToBoom;
	public bool tnt;
	public Animation animationTarget;
	public GameObject tntArt;
	
	public explosivesTrigger()
	{
	timeToBoom=2.5f;
	}
    public virtual void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.CompareTag("Player")){
			if (!cinematic){
			iTweenEvent.GetEvent(switchArt, "pop").Play();
         StartCoroutine(blast());
			}
		if (cinematic){
		StartCoroutine(cutscene());
		}
		
		}
		
		
		}

		/// <summary>
		/// With the default timeToBoom of 2.5, the first explosion appears at 2.5 s, the second at
		/// 2.7 s, and this object is destroyed at 7.2 s.
		/// </summary>
		public virtual IEnumerator blast(){
	    yield return new WaitForSeconds (timeToBoom);
		GameObject boom = (GameObject) Instantiate(explosives, exPlacement.transform.position, exPlacement.transform.rotation);
		Destroy(tntArt);
		yield return new WaitForSeconds (0.2f);
		GameObject boom2 = (GameObject) Instantiate(explosives, exPlacement.transform.position, exPlacement.transform.rotation);
		yield return new WaitForSeconds (4.5f);
		Destroy(gameObject);
		}
		
		/// <summary>
		/// cutsceneRight runs 0.5 s after the trigger and cutsceneEnd 4 s later, while blast keeps
		/// its own timer in parallel.
		/// </summary>
		public virtual IEnumerator cutscene(){
		iTweenEvent.GetEvent(switchArt, "pop").Play();
			StartCoroutine(blast());
			target = GameObject.Find("dude");			
		    var jumpScript = target.GetComponent(typeof(PlatformController)) as PlatformController;
			yield return new WaitForSeconds (0.5f);
			jumpScript.cutsceneRight();
			cinematic=false;
			yield return new WaitForSeconds (4);
		jumpScript.cutsceneEnd();
		
		}
		
		
	
	public virtual void Main() {}
}
