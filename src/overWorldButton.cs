/*
 * Acts as a level-select pad in the overworld. On start it reads the player's saved clip total,
 * the clips and high score for this level from PlayerPrefs under keys prefixed with the player
 * name. It then shows the pad as locked or open by comparing that total with paperClipsRequired.
 * When the Player enters an open pad, it stores the level's load settings and sets canLoad; a
 * buttY press then loads the levelLoad scene, and leaving clears canLoad. The level just beaten
 * plays a delayed particle and fade effect before its clip art appears.
 */
using UnityEngine;
using System.Collections;

public class overWorldButton : MonoBehaviour {
	
   public string gotoLevel;
   public string levelName;
  
   //DISPLAY
   public GameObject levelText;
   public GameObject totalClipsGUI;
	public bool buttonDown;
	
	public TextMesh keysGUI;
	public TextMesh scoreGUI;
	public TextMesh clipsNeededGUI;
	
	public int paperClips;
	public int totalPaperClips;
	public int paperClipsRequired;
	public int stageHigh;
	
	public GameObject lightsAll;

	 
	
//keeping track of stuff
  public bool canLoad;
  /// <summary>
  /// Copy of gotoLevel used to build the per-level PlayerPrefs keys.
  /// </summary>
  public string level;
  public int bg = 1;
  public int lighting = 1;
  public int cutscene;
  public int currentWorld = 1;
  public levelControl levelControl;
  
  public GameObject paperClipsArt;
  public GameObject[] lockedDisable;
  
  public Texture lockedArt;
  public Texture paperclips0;
  public Texture paperclips01;
  public Texture paperclips02;
  public Texture paperclips03;
  
  public int vdayHud;
  public GameObject[] lights;
  
  public ParticleSystem particleClips;
  
  public string justBeat;
  public string thisButton;
  public int gotButton;
  
  public GameObject button;
  
  public GameObject UiTitleBar;
  
  public string player;
  
  public int setBonusMode;
  
  public AudioSource clickSound;

public void Start () {
	player = PlayerPrefs.GetString("player");
	loadCrap();
}

public void loadCrap (){
level = gotoLevel;
//show paperclip total
totalPaperClips = PlayerPrefs.GetInt(""+player+"totalClips");
totalClipsGUI = GameObject.Find("clipTotal");
UiTitleBar = GameObject.Find("levelBar");
totalClipsGUI.GetComponent<TextMesh>().text =("x " + totalPaperClips);

paperClips = PlayerPrefs.GetInt(""+player+"clipsLevel"+level);
stageHigh = PlayerPrefs.GetInt(""+player+"pointscore"+level);
totalClipsGUI.GetComponent<TextMesh>().text =("x " + totalPaperClips);


justBeat = PlayerPrefs.GetString(""+player+"justBeat");

// Key is BN plus the level; a stored 0, or no key at all, tints the button material to (0.5, 0.7,
// 1) at alpha 0.3.
thisButton = "BN"+level;
gotButton = PlayerPrefs.GetInt(""+player+thisButton);
if (gotButton == 0){Color buttonColor = button.transform.renderer.material.color;
buttonColor.r = 0.5f;
buttonColor.g = 0.7f;
buttonColor.b = 1;
buttonColor.a = 0.3f;
button.transform.renderer.material.color = buttonColor;}



// Example: with 12 total clips and 15 required, the pad shows the locked art and the required
// count. With 15 or more, the lockedDisable objects are hidden and the high score is shown.
if (totalPaperClips < paperClipsRequired){
	gameObject.renderer.material.mainTexture = lockedArt;
	lightsAll.SetActive(false);
	stageHigh = PlayerPrefs.GetInt("");
	
	
	clipsNeededGUI.text = "x" + paperClipsRequired;
	scoreGUI.text = "Locked";
	}
if (totalPaperClips >= paperClipsRequired){
	clipsNeededGUI.text ="";
	foreach (GameObject lockedPart in lockedDisable){lockedPart.SetActive(false);}
	scoreGUI.text = "" + stageHigh;
	}		

// Clip art is shown at once, except for the level just beaten, where beatLevelEffects shows it
// after two seconds.
if (justBeat != level){
showClips();
}


if (justBeat == level){
StartCoroutine(beatLevelEffects());
}
}

		

/// <summary>
/// Lamps and the title bar react to any Player entry, but only an unlocked pad writes the load
/// settings and enables loading.
/// </summary>
public void OnTriggerEnter (Collider other) {
   if (other.gameObject.CompareTag("Player")) {
   levelText = GameObject.Find("levelName");
   foreach (GameObject lamp in lights){lamp.SetActive(true);}
   iTweenEvent.GetEvent(UiTitleBar, "moveOn").Play();
 
 
   if (totalPaperClips >= paperClipsRequired){
   // The settings are written on entry, not on the button press, and leaving does not clear them,
   // so the last unlocked pad entered decides them.
   PlayerPrefs.SetString("gotoLevel", gotoLevel);
	PlayerPrefs.SetInt("cutscene", cutscene);
	PlayerPrefs.SetInt("background", bg);
	PlayerPrefs.SetInt("lighting", lighting);
	PlayerPrefs.SetInt("vdayHud", vdayHud);
	PlayerPrefs.SetInt("bonusMode", setBonusMode);

	PlayerPrefs.SetInt(""+player+"currentWorld", currentWorld);
   PlayerPrefs.SetString("onLevelName", levelName);
   
		canLoad = true;
		levelText.GetComponent<TextMesh>().text = ""+levelName + "\n Press Y to Enter!";
	 	clickSound.Play();
		}

	if (totalPaperClips < paperClipsRequired){	
	levelText.GetComponent<TextMesh>().text ="Locked: \n" + paperClipsRequired +" paper clips required!";
	}
   }
	
}
   
public void OnTriggerExit (Collider other) {
    if (!other.gameObject.CompareTag("Player")) return;
    foreach (GameObject lamp in lights){lamp.SetActive(false);}
    levelText = GameObject.Find("levelName");
    iTweenEvent.GetEvent(UiTitleBar, "moveOff").Play();
	canLoad = false;
	levelText.GetComponent<TextMesh>().text = "";
	// loadGameLevel sets this back to 0 on each buttY press, whether or not a level loads.
	PlayerPrefs.SetInt("overworld", 1);
	clickSound.Play();
}

public void loadGameLevel(){

PlayerPrefs.SetInt("overworld", 0);

	if (canLoad) {
	Application.LoadLevel("levelLoad");}
}

/// <summary>
/// Each pad polls buttY on its own; only a pad with canLoad set starts loading.
/// </summary>
public void Update () {

if (Input.GetButtonDown("buttY")){
loadGameLevel();
}

}


/// <summary>
/// Holds buttonDown true for half a second.
/// </summary>
public IEnumerator pressed(){
buttonDown = true;
yield return new WaitForSeconds(0.5f);
buttonDown = false;
}

public IEnumerator beatLevelEffects(){
Debug.Log(" just finfhed Beating Level" +level);
yield return new WaitForSeconds(2);
particleClips.Play();
iTweenEvent.GetEvent(paperClipsArt, "fadeIn").Play ();
showClips();
}

public void showClips(){
	// Counts above 3 use the three-clip art; a negative count leaves the texture unchanged.
	if (paperClips == 0)
	{
		paperClipsArt.gameObject.renderer.material.mainTexture = paperclips0;
	}
	
	if (paperClips == 1)
	{
		paperClipsArt.gameObject.renderer.material.mainTexture = paperclips01;
	}
	
	if (paperClips == 2){
		paperClipsArt.gameObject.renderer.material.mainTexture = paperclips02;
	}
	
	if (paperClips >= 3){
		paperClipsArt.gameObject.renderer.material.mainTexture = paperclips03;
	}

}

	
	
}
