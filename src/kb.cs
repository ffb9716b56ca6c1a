/*
 * Backs a level-select button. It reads saved progress from PlayerPrefs to show the level as
 * locked or open, with its best score and paperclip count. When pressed, it stores the chosen
 * level's settings and asks levelControl to load it. levelButton checks the highestBeat and
 * jigTotal values cached by the last loadCrap.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class kb : MonoBehaviour {
	
	public string gotoLevel;
	public int required;
	public GameObject enterButton;
	public GameObject enterButton2;
	public GameObject enterButton3;
	public GameObject enterButton4;
	public GameObject enterButton5;
	public bool oct;
	public GameObject sorry;
	public TextMesh keysGUI;
	public TextMesh scoreGUI;
		
	public int blueDScore;
	public int blueCloud;
	public int stageHigh;
	public string lastLevel;
	
	public int requirement;
	public int jigTotal;
	public bool complete;
	public int unlokced;
	public GameObject lockart;
	public string level;
	
	public int bg;
	public int controls;
	public int cutscene;
	public levelControl levelControl;
	public int levelBeat;
	public int highestBeat;
	public int highestLocal;
	public int highestCloud;
	
	public GameObject paperClips;
	
	public Texture lockedArt;
	
	public Texture paperclips0;
	public Texture paperclips01;
	public Texture paperclips02;
	public Texture paperclips03;
	
	public GameObject PissingMeOff;
	public int vdayHud;
	public kb()
	{
		bg=1;
		controls=1;
	}
	
	//Use this for initialization
	public virtual IEnumerator Start(){
	// Loads once at start and again 2 s later, so PlayerPrefs values written in between also show.
	loadCrap();
	yield return new WaitForSeconds(2);
	loadCrap();
	}
	
	public virtual void OnDestroy () {
	
	}
	public virtual void loadCrap(){
	highestBeat=PlayerPrefs.GetInt("highestBeat");
	highestLocal=PlayerPrefs.GetInt("highestLocal");
	highestCloud=PlayerPrefs.GetInt("highestCloud");
    // The cloud value replaces the beat count when it is equal or higher, so the larger of the two
    // decides the lock.
    if(highestCloud>=highestBeat){
    highestBeat=highestCloud;
       }

	if(highestBeat<required){
	gameObject.renderer.material.mainTexture = lockedArt;
	paperClips.gameObject.SetActiveRecursively(false);
	}	
	level=gotoLevel;
	jigTotal = PlayerPrefs.GetInt("jigTotal");
	blueCloud = PlayerPrefs.GetInt("jigCloud");
	// This is a per-level key, so a gotoLevel of "forest" reads jigscoreforest; the cloud count
	// wins when it is equal or higher, and the total shows as e.g. "2/3".
	blueDScore = PlayerPrefs.GetInt("jigscore"+level);
		if(blueCloud>=blueDScore){
        blueDScore=blueCloud;
            }
	stageHigh = PlayerPrefs.GetInt(PlayerPrefs.GetString("player")+"pointscore"+level, stageHigh);
	scoreGUI.text= ""+stageHigh;
	keysGUI.text= blueDScore +"/3";
	unlokced = PlayerPrefs.GetInt("complete"+lastLevel);
	
	// Counts 0, 1 and 2 each pick their own texture, 3 or more share the last one, and a negative
	// count leaves the texture unchanged.
	if(blueDScore==0){
	paperClips.gameObject.renderer.material.mainTexture = paperclips0;
	}
	if(blueDScore==1){
	paperClips.gameObject.renderer.material.mainTexture = paperclips01;
	}
	if(blueDScore==2){
	paperClips.gameObject.renderer.material.mainTexture = paperclips02;
	}
	if(blueDScore>=3){
	paperClips.gameObject.renderer.material.mainTexture = paperclips03;
	}
	}

    public virtual void levelButton () {
    	// Settings are saved whenever highestBeat reaches required, even if jigTotal is below
    	// requirement and no load follows.
    	if(highestBeat >= required){
    		PlayerPrefs.SetString("gotoLevel", gotoLevel);
    		PlayerPrefs.SetInt("cutscene", cutscene);
    		PlayerPrefs.SetInt("background", bg);
    		PlayerPrefs.SetInt("controls", controls);
    		PlayerPrefs.SetInt("vdayHud", vdayHud);
    		if(jigTotal >= requirement){
    			this.levelControl.levelLoad();
    			}
    		}
    	}
	public virtual void Main() {}
	}
