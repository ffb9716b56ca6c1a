/*
 * Opens a boss door when the scene starts, playing boss-win effects and a cutscene if the level
 * was just beaten, or opening quietly if it has a saved score. Start reads the saved values, waits
 * 1.5 s so the trigger can report the Player, then picks a branch; every opening path ends in
 * open.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class doorHeadTrigger : MonoBehaviour {
	public string level;
	public Animation bossDoor;
	public GameObject blocker;
	public GameObject walkerBlock;
	public string gotoLevel;
	public int stageHigh;
	public AudioSource openSound;
	public AudioSource crumble;
	public int zoomOutInt;
	public string justBeat;
	public bool canDo;
	public string player;

	public doorHeadTrigger () {
		zoomOutInt = 70;
	}
	

	// Use this for initialization
	public IEnumerator Start () {
	    player = PlayerPrefs.GetString("player");
	
	    // The key joins the player name, "pointscore" and level; player "A" on level "105" reads
	    // "Apointscore105".
	    stageHigh = PlayerPrefs.GetInt(""+player+"pointscore"+level);

		justBeat = PlayerPrefs.GetString(""+player+"justBeat");
		yield return new WaitForSeconds(1.5f);
		
		// The door opens with the boss-win effects only when this level was the one just beaten
		// and the player is inside the trigger.
		if (justBeat == level & canDo){
	 	StartCoroutine(justBeatBoss());
		}
		
		if (justBeat == level & !canDo){
	 	alreadyBeat();
		}
		
		if (justBeat != level){		
	 	alreadyBeat(); 	
		}
	}
	
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("Player"))
		{
			canDo = true;
		}
	}
	
	public void OnTriggerExit(Collider other) {
		if (other.gameObject.CompareTag("Player"))
		{
			canDo = false;
		}
	}
	/// <summary>
	/// Plays crumble and the cutscene first, then waits 1.5 s before the open sound and the door
	/// animation.
	/// </summary>
	public IEnumerator justBeatBoss(){
		crumble.Play();
		camEffects();
		yield return new WaitForSeconds(1.5f);
		openSound.Play();
		StartCoroutine(open());
		}
		
	public void camEffects(){
		GameObject dude = GameObject.Find("dude");
		PlatformController jumpScript = dude.GetComponent<PlatformController>();
		// Only these four level values start a cutscene; any other level gets the sound and door
		// without one.
		if (level == "105")
		StartCoroutine(jumpScript.cutscenebeat1());
		if (level == "205")
		StartCoroutine(jumpScript.cutscenebeat2());
		if (level == "404")
		StartCoroutine(jumpScript.cutscenebeat3());
		if (level == "705")
		StartCoroutine(jumpScript.cutscenebeat4());
		}
		
	/// <summary>
	/// A level with no saved score above zero leaves the door shut.
	/// </summary>
	public void alreadyBeat(){
		if (stageHigh > 0){
		StartCoroutine(open());
		}
		}
		
	/// <summary>
	/// The blockers swap only after the one-second wait, once the door animation is under way.
	/// </summary>
	public IEnumerator open(){
	bossDoor.CrossFade("open");
	yield return new WaitForSeconds(1f);
	blocker.gameObject.SetActiveRecursively(false);	
	walkerBlock.gameObject.SetActiveRecursively(true);
	}
}
