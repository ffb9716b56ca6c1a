/*
 * Responds to the player entering the trigger based on three separate flags. key opens the door
 * and turns off the blocker. spaceKey raises three steps with "moveUp" tweens. close shuts the
 * door and ends the level half a second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bossDoor : MonoBehaviour
{
	public Animation myDoorAnimation;
	public bool key;
	public bool spaceKey;
	public bool close;
	public GameObject blocker;
	public GameObject keyPoof;
	public GameObject appearingStuff;
	public GameObject step1;
	public GameObject step2;
	public GameObject step3;
	
	public virtual IEnumerator  OnTriggerEnter ( Collider other  )
	{
		if(other.gameObject.CompareTag("Player")){
			if(key){
				Instantiate(keyPoof, transform.position, transform.rotation);
				myDoorAnimation.CrossFade("open");
				blocker.gameObject.SetActiveRecursively(false);
				Destroy (gameObject);
			}
			
			if(spaceKey){
				other.gameObject.SendMessage("cutscenebeat2");
				Instantiate(keyPoof, transform.position, transform.rotation);
				iTweenEvent.GetEvent( step1, "moveUp" ).Play ();
				iTweenEvent.GetEvent( step2, "moveUp" ).Play ();
				iTweenEvent.GetEvent( step3, "moveUp" ).Play ();
				Destroy (gameObject);
			}
			if(close){
				GameObject dude = GameObject.Find("dude");
				myDoorAnimation.CrossFade("close");
				// The pause gives the close animation time to play before the level-end messages
				// are sent.
				yield return new WaitForSeconds(0.5f);
				// The scoreKeeper comes from the object named "dude", while the messages go to
				// whichever Player collider entered.
				var endScript = dude.GetComponent(typeof(scoreKeeper)) as scoreKeeper;
				other.gameObject.SendMessage("beatLevel");
				other.gameObject.SendMessage("removeSpeed");
				endScript.endLevel();
			}	
				
		}
	}
	
}
