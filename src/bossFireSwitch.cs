/*
 * Handles a player switch. Every player entry replays the mushpop wiggle tween on itemToWiggle.
 * Only the first entry starts the fire cutscene on the bossRockBlock held by actionScript and
 * plays growSound.
 */
using UnityEngine;

[System.Serializable]
public class bossFireSwitch : MonoBehaviour
{

	public bossFireSwitch ()
	{
		zoomLength = 2;
	}

	public GameObject itemToWiggle;

	public GameObject particlePoof;


	public bool used = false;
	public GameObject target;

	public AudioSource growSound;
	public bool bouncer ;
	public bool checkPoint ;
	public GameObject actionScript ;
	public bool needsZoom ;
	public GameObject cam;
	public int zoomLength ;

	
	public bool pushed ;

	public virtual  void  OnTriggerEnter (Collider other){

		if (other.gameObject.CompareTag("Player")) {

			iTweenEvent.GetEvent(itemToWiggle, "mushpop").Play();
			// pushed is never cleared, so later entries only replay the wiggle.
			if (!pushed) {

				
				target = GameObject.Find("dude");					
				
				bossRockBlock bossRockBlockScript = (bossRockBlock) actionScript.GetComponent(typeof(bossRockBlock));
				// The coroutine is owned by this switch, so it stops early if this object is
				// disabled or destroyed mid-cutscene.
				StartCoroutine(bossRockBlockScript.ActionFire());
				
				growSound.Play();
				pushed = true;
			}
		}
	}

	public virtual  void  OnTriggerExit (Collider other){


		if (other.gameObject.CompareTag("Player")) {
			
		}	
		
	}

}
