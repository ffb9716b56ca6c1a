/*
 * A crate that reacts only to triggers tagged "badBolt". It plays the shared sound object found by
 * name in Start, spawns an explosion, plays the "pop" tween and destroys itself 0.15 s later.
 */
using UnityEngine;
using System.Collections;

public class badCrate : MonoBehaviour {

	public int health = 10;
	public GameObject explosion;
	public bool shot;
	public GameObject target;
	public GameObject[] orb;
	public GameObject soundObject;
	
	public virtual void Start () {
		soundObject = GameObject.Find("boomSound");
	}

 	public virtual IEnumerator OnTriggerEnter(Collider other)
	{	
		if (other.gameObject.CompareTag("badBolt"))
		{
		AudioSource sound = (AudioSource)soundObject.GetComponent(typeof(AudioSource));
			sound.Play();
			shot = true;
			GameObject cratePoof = (GameObject)Instantiate(explosion, transform.position, transform.rotation);
			iTweenEvent.GetEvent(gameObject, "pop").Play();
			// Setting shot and starting the tween before this short wait lets the pop effect play
			// before the object is removed.
			yield return new WaitForSeconds(.15f);
			Destroy (gameObject);
			
		}
		
	}

 
}
