/*
 * Plays the "armed" clip, and after 1.3 s spawns a poof and hides bombHide's renderer. The object
 * destroys itself 0.5 s later, about 1.8 s after spawning.
 */
using UnityEngine;
using System.Collections;

public class armedBomb : MonoBehaviour {


	public GameObject particlePoof;
	public GameObject bombHide;
	public GameObject cam2;
	
	public virtual IEnumerator Start () {

	animation.Play ("armed");
	yield return new WaitForSeconds(1.3f);
	GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
	bombHide.renderer.enabled = false;
	yield return new WaitForSeconds(.5f);
	Destroy (gameObject);
		
	}
	 
	}
