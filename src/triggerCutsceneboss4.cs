/*
 * Plays a one-shot boss cutscene when the player enters this trigger. It finds the object named
 * dude and makes its PlatformController play a left or right cutscene for cutTime seconds. The
 * right-hand case can also start the boss intro and music. The cinematic flag arms the trigger and
 * is cleared on first use.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class triggerCutsceneboss4 : MonoBehaviour{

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
	public AudioSource soundBossIntro;
	public boss4 bossScript;
	
	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator. Clearing cinematic before the
	/// wait makes re-entry do nothing, and with both cut1 and cut2 set only the cut1 branch plays.
	/// </summary>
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
				var jumpScript = (PlatformController)target.GetComponent(typeof(PlatformController));
				jumpScript.cutsceneRight();
				target.SendMessage("isFinalBoss");
				if(needsMusic) StartCoroutine(bossMusicStart());
				cinematic = false;
				yield return new WaitForSeconds(cutTime);
				jumpScript.cutsceneEnd();
			}
		}
	}
	
	/// <summary>
	/// cutTime also sets how long the intro sound plays before the boss music replaces it.
	/// </summary>
	public virtual IEnumerator bossMusicStart() {
		var bossScriptCall = (boss4)bossScript.GetComponent(typeof(boss4));
		StartCoroutine(bossScript.introScene());
		StartCoroutine(bossScript.startHealth());
		GameObject gameMusic = GameObject.Find("gameMusic");
		if (gameMusic) Destroy(gameMusic);
		soundBossIntro.Play();
		yield return new WaitForSeconds(cutTime);
		soundBossIntro.Stop();
		bossMusic.Play();
	}
	
	public virtual void Main() {
	}
}
