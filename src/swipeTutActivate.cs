/*
 * Shows a tutorial prompt and the action button while the player stands in this trigger and hides
 * them on leaving; openTut shows the tutorial and pauses the game by setting the time scale to 0.
 */
using UnityEngine;

[System.Serializable]
public class swipeTutActivate: MonoBehaviour
{
    public GameObject tut1;

    public GameObject actionButtonParent;
    public GameObject actionButton;

    public GameObject currentTutParent;
    public GameObject currentTut;


    public GameObject swipeTut;



    public virtual void  Start (){

    	tut1.SetActiveRecursively(false);

		swipeTut.SetActiveRecursively(false);

    }

	

    public virtual void  OnTriggerEnter (  Collider  other   ){

        if (other.gameObject.CompareTag ("Player")) {



        // currentTutParent must already be assigned, in the inspector or by an earlier openTut
        // call.
        currentTutParent.active = true;

		actionButtonParent=GameObject.Find("actionButtonParent");

        actionButtonParent.SetActiveRecursively(true);
    
        iTweenEvent.GetEvent(actionButtonParent,"pop").Play();

        }

    }

    public virtual void  OnTriggerExit (  Collider  other   ){

        if (other.gameObject.CompareTag ("Player")) {
        
        currentTutParent.active = false;

		actionButton=GameObject.Find("ButtonAction");

		actionButton.SetActiveRecursively(false);

        }

    }

	

	public virtual void  openTut (){

		currentTutParent=GameObject.Find("currentTutParent");

        currentTutParent.SetActiveRecursively(true);

        Time.timeScale=0;

	}



}
