/*
 * A projectile that expires done seconds after it is fired if it never touches anything. On
 * trigger contact it spawns a poof. Baddie, destroyall and miniBoss tags are sent
 * snowball(damage), breakBlock is sent fireBreath, and the bolt is destroyed.
 */
using UnityEngine;
using System.Collections;

public class bolt : MonoBehaviour {

	public int damage = 1;
	public GameObject particlePoof;
	public GameObject bubbles;
	public GameObject boom;
	private Transform thisTransform; 
	public float done;
	private bool touched;
	
	public virtual IEnumerator Start () {
		thisTransform = transform; 
		boom = GameObject.Find("boomSound2");
		// A bolt that touches nothing expires done seconds after it is fired.
		yield return new WaitForSeconds(done);
		if (!touched) {
			boom.audio.Play();
			GameObject poofFadedAway =  (GameObject)Instantiate(particlePoof, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
	
 	public virtual IEnumerator OnTriggerEnter(Collider other)
	{	
			// Setting touched keeps the Start timer from playing a second sound and poof for a
			// bolt that already hit something.
			touched = true;
			GameObject poofOnContact = (GameObject)Instantiate(particlePoof, transform.position, transform.rotation);
			
		if (other.gameObject.CompareTag("baddie")||other.gameObject.CompareTag("destroyall")||other.gameObject.CompareTag("miniBoss"))
		{
			// DontRequireReceiver means a target with no snowball method takes no damage and
			// raises no error.
			other.gameObject.SendMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);
			GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, transform.rotation);
			boom.audio.Play();
			Destroy (gameObject);
			
		}
		if (other.gameObject.CompareTag("breakBlock"))
		{
			other.gameObject.SendMessage("fireBreath", SendMessageOptions.DontRequireReceiver);
			boom.audio.Play();
			Destroy (gameObject);
			
		}
		// A contact with any other tag does not destroy the bolt right away. It lingers another
		// done seconds, and each such contact starts its own wait.
		yield return new WaitForSeconds(done);
		boom.audio.Play();
		GameObject poofFadedAway =  (GameObject)Instantiate(particlePoof, transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
