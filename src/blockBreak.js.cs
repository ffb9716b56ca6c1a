/*
 * A breakable block that tags itself "breakBlock" in Start, which is the tag bolts check before
 * sending fireBreath. fireBreath awards points through the scoreKeeper on "dude" and removes the
 * block after 0.1 s. breakBlock removes it after 4.2 s with a poof and no points.
 */
using UnityEngine;
using System.Collections;

public class blockBreak : MonoBehaviour {

	public GameObject particlePoof;
	public GameObject blockSpawn;
	public Transform thisTransform;
	public  GameObject target;

 public virtual void Start(){
		thisTransform = transform;
		target = GameObject.Find("dude");
 		gameObject.tag = "breakBlock";
  }
	
	public virtual IEnumerator fireBreath() {
		// target is set in Start, so this depends on Start having run before the message arrives.
		scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
		GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
		scoring.blockPoint20();
		
		yield return new WaitForSeconds(.1f);
		Destroy(gameObject);
	
	}
	 
	public virtual IEnumerator breakBlock() {
		yield return new WaitForSeconds(4);
		GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
		yield return new WaitForSeconds(.2f);
		Destroy(gameObject);
	
	}
}
