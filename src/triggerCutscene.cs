/*
 * On the player's first entry, starts a short scripted move on the object named dude and ends it
 * after cutTime seconds. cut1 moves it left; cut2 moves it right, flags a boss fight and can start
 * the boss intro and music.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class triggerCutscene: MonoBehaviour
{
        
    //this checks if the player is inside the trigger
    
    public bool cut1;

    public bool cut2;
    
    public bool needsMusic;
    
    public bool insideElevTrigger;
    
    public bool isUp;
    
    public bool isDown;
    
    /// <summary>
    /// Seconds between starting the cutscene move and calling cutsceneEnd; 1.1 unless set in the
    /// inspector.
    /// </summary>
    public float cutTime;
    
    public bool cinematic;

    public GameObject target;
    
    public AudioSource bossMusic;

    // this is for boss super 2
    public boss2 bossScript;
    
    public GameObject babySpawner;

    public triggerCutscene(){

        cutTime=1.1f;

    }

    public virtual IEnumerator OnTriggerEnter ( Collider other    ){

    if(other.gameObject.CompareTag ("Player")){

    if(cut1&&cinematic){

    target=GameObject.Find("dude");
          
    PlatformController jumpScript=(PlatformController)target.GetComponent(typeof(PlatformController));

    jumpScript.cutsceneLeft();

    // cinematic is cleared before the wait so the cutscene runs once; if cut1 and cut2 are both
    // set, only cut1 plays.
    cinematic=false;

    yield return new WaitForSeconds(cutTime);

    jumpScript.cutsceneEnd();
    
    }

    if(cut2&&cinematic){

    target=GameObject.Find("dude");
          
    target.SendMessage("isBossFight",SendMessageOptions.RequireReceiver);

    PlatformController jumpScript=(PlatformController)target.GetComponent(typeof(PlatformController));

    jumpScript.cutsceneRight();

    if(needsMusic){

    StartCoroutine(bossMusicStart());

    }

    cinematic=false;

    yield return new WaitForSeconds(cutTime);

    jumpScript.cutsceneEnd();
    
    }

    }

    }
  
    public virtual IEnumerator bossMusicStart (){
    boss2 bossScriptCall=(boss2)bossScript.GetComponent(typeof(boss2));

    babySpawner.SetActiveRecursively(true);

    bossScript.introScene();

    StartCoroutine(bossScript.startHealth());
           
    // The level's music object is destroyed if present, and the boss track starts 6 seconds later.
    GameObject gameMusic=GameObject.Find("gameMusic");

    if(gameMusic){

    Destroy(gameMusic);

    }

    yield return new WaitForSeconds(6);

    bossMusic.Play();

    }

}
