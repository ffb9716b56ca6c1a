using UnityEngine;
using System.Collections;

public class bolt : MonoBehaviour {

	public int damage = 1;
	public GameObject particlePoof;
	public GameObject bubbles;
	public GameObject boom;
	private Transform thisTransform; 
	public float done;
	
	public virtual void Start () {
		thisTransform = (Transform)GetComponent(typeof(Transform)); 
		// The scene must contain an object named "boomSound2" with an AudioSource.
		boom = GameObject.Find("boomSound2");
	}
	
 	public virtual IEnumerator OnTriggerEnter(Collider other)
	{	

			// A poof spawns on every trigger contact, whatever the tag.
			GameObject poofHitBlock = (GameObject)Instantiate(particlePoof, transform.transform.position, transform.rotation);
			
		if (other.gameObject.CompareTag("baddie")||other.gameObject.CompareTag("destroyall")||other.gameObject.CompareTag("miniBoss"))
		{
			// DontRequireReceiver means a target without snowball causes no error.
			other.gameObject.SendMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);
			GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.transform.position, transform.rotation);
			boom.audio.Play();
			Destroy (gameObject);
			
		}
		if (other.gameObject.CompareTag("breakBlock"))
		{
			other.gameObject.SendMessage("fireBreath", SendMessageOptions.DontRequireReceiver);
			boom.audio.Play();
			Destroy (gameObject);
			
		}
		// A bolt not removed by a hit expires after done seconds with the sound and a poof.
		yield return new WaitForSeconds(done);
		boom.audio.Play();
		GameObject poofFadedAway =  (GameObject)Instantiate(particlePoof, transform.transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
