/*
 * Drives the space boss encounter from a trigger. Armed by cinematic, it plays a left or right
 * player cutscene once. The right-hand case flags the player for the boss fight and can start the
 * boss intro and music. The startFight and endFight flags turn leftFaceTrigger on or off, and a
 * torpedo entering can also turn it on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class triggerSpaceBoss : MonoBehaviour{

	public bool cut1 = false;
	public bool cut2 = false;
	public bool needsMusic = false;
	public bool insideElevTrigger = false;
	public bool isUp = false;
	public bool isDown = false;
	public float cutTime = 1.1f;
	public bool cinematic = false;
	public GameObject target;
	public AudioSource bossMusic;
	public spaceBoss bossScript;
	public GameObject babySpawner;
	public bool startFight;
	public bool endFight;
	public GameObject leftFaceTrigger;
	
	public virtual IEnumerator OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			if(cut1 && cinematic){
				target = GameObject.Find("dude");
				var jumpScript = (PlatformController)target.GetComponent(typeof(PlatformController));
				jumpScript.cutsceneLeft();
				cinematic = false;
				yield return new WaitForSeconds(cutTime);
				jumpScript.cutsceneEnd();
			}
			if(cut2 && cinematic){
				target = GameObject.Find("dude");
				// DontRequireReceiver keeps the call quiet when nothing on the player handles
				// isBossFight.
				target.SendMessage("isBossFight", SendMessageOptions.DontRequireReceiver);
				var jumpScript = (PlatformController)target.GetComponent(typeof(PlatformController));
				jumpScript.cutsceneRight();
				if(needsMusic) StartCoroutine(bossMusicStart());
				cinematic = false;
				yield return new WaitForSeconds(cutTime);
				jumpScript.cutsceneEnd();
			}
			if(startFight) {				
				leftFaceTrigger.SetActive(true);
			}
			if(endFight) {				
				leftFaceTrigger.SetActive(false);
			}
		}
		// Only the startFight case applies to torpedoes, so a torpedo can never switch
		// leftFaceTrigger off.
		if(other.gameObject.CompareTag("torpedo")) {
			if(startFight) {				
				leftFaceTrigger.SetActive(true);
			}
		}
	}
	
	public virtual IEnumerator bossMusicStart() {
		bossScript.introJump();
		GameObject gameMusic = GameObject.Find("gameMusic");
		if (gameMusic) Destroy(gameMusic);
		// The music waits a fixed eight seconds after the intro jump, independent of cutTime.
		yield return new WaitForSeconds(8);
		bossMusic.Play();
	}
	
	public virtual void Main() {
	}
}
