/*
 * Runs two timed boss-room cutscenes as coroutines. Action shakes the camera, raises the pipe,
 * drops the rock and emits poofs over six seconds. ActionFire stops the boss, shows fire, then
 * restarts it three seconds later. Unless test is set, both first find the player by name and lock
 * its control, then release it at the end.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bossRockBlock : MonoBehaviour
{

	public GameObject Poofs;
	public GameObject BoomPoof;
	public bool test;
	public GameObject pipe;
	public GameObject cam;
	public GameObject dude;
	public GameObject fire;	
	public GameObject boss;
	public GameObject rockRigid;



	public virtual  void  Start (){
		// In test mode Action plays on its own at startup, using the inspector references instead
		// of the name lookups.
		if(test)  StartCoroutine(Action());
	}


	public virtual  IEnumerator  Action () {
		

		PlatformController dudeScript = null;
		
		// With test set, dudeScript stays null, so each later use of it is guarded by the same
		// check.
		if(!test){
			cam = GameObject.Find("cam2");
			dude = GameObject.Find("dude");
			dudeScript = (PlatformController) dude.GetComponent(typeof(PlatformController));
			dudeScript.cutsceneRight() ;
			
			
			
		}



		
		iTweenEvent.GetEvent(cam,"pipeShake").Play();
		iTweenEvent.GetEvent(pipe,"pipeUp").Play();
		rockRigid.SetActiveRecursively(true);

		yield return new WaitForSeconds(1);
		BoomPoof.SetActiveRecursively(true);

		yield return new WaitForSeconds(2);


		
		// Timeline: BoomPoof appears at 1 s, the emitter turns on at 3 s and off at 6 s.
		Poofs.particleEmitter.emit = true;
		
		yield return new WaitForSeconds(3);
		Poofs.particleEmitter.emit = false;
		if(!test)	dudeScript.cutsceneEnd();
		

	}

	public virtual  IEnumerator  ActionFire () {
		
		
		PlatformController dudeScript = null;
		
		if(!test){
			cam = GameObject.Find("cam2");
			dude = GameObject.Find("dude");
			dudeScript = (PlatformController) dude.GetComponent(typeof(PlatformController));
			dudeScript.cutsceneLeft() ;
			
			
			
		}
		
		
		
		
		// boss must carry BossMiniC1; makeStop holds it for the 3 s until makeMove.
		BossMiniC1 bossScript = (BossMiniC1) boss.GetComponent(typeof(BossMiniC1));
		bossScript.makeStop();
		

		yield return new WaitForSeconds(0.5f);
		fire.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(2.5f);
		if(!test)	dudeScript.cutsceneEnd();
		bossScript.makeMove();
		
	}

}
