/*
 * Runs a settings menu. Vertical input moves the cursor through the selectedObject rows, and
 * horizontal input changes the setting of the current row: 0 resolution, 1 full screen, 2
 * anti-aliasing, 3 shadows, 4 depth of field. The toggles are 0 or 1 flags, and the resolution is
 * an index into Screen.resolutions. Values load from PlayerPrefs whenever the object is enabled.
 * They are saved and handed to qualityScript only when startEnter is pressed. Axis flags make a
 * held stick count as one step.
 */
using UnityEngine;
using System.Collections;

public class optionsSelect : MonoBehaviour {
	
	public GameObject[] selectedObject;
	public GameObject Selected;
	/// <summary>
	/// Index into both selectedObject and method; its value also picks which setting left and right
	/// change.
	/// </summary>
	public int state = 1;
	
	public string[] method;
	public string methodToCall;
	public GameObject control2;
	public bool NeedsScript2;
	public GameObject script2;
	public int startState;
	
	public GameObject objectWithScript;
	public GameObject hudParent;
	
	//GUI STUFF
	public bool axisInUse;
	public bool axisInUseX;
	public bool wiiAxisInUse; 
	
	public GameObject uiUp;
	public GameObject uiDown;	
	
	
	//SETTINGS
	public TextMesh resolution;
	/// <summary>
	/// Kept between 0 and the last index of Screen.resolutions by resUp and resDown.
	/// </summary>
	public int resSet;
	/// <summary>
	/// Set by a resolution step and cleared in Update once either axis reads 0; while it is set,
	/// left and right do nothing.
	/// </summary>
	public bool pushed;
	public int setX = 500;
	public int setY = 500;
	
	public int AA;
	public TextMesh AAText;
	
	public int fullS;
	public TextMesh fullScreenText;
	
	public int depth;
	public TextMesh DOFText;
	
	
	public int shadows;
	public TextMesh ShadText;
	
	public qualitySettings qualityScript;
	
	public ezButtonsInGame pauseScript;
	public bool inGameMenu = true;
public void showRes(){
	setX = PlayerPrefs.GetInt("setX");
	setY = PlayerPrefs.GetInt("setY");
	
	// PlayerPrefs returns 0 for a key that was never stored, so a setX of 0 means no resolution
	// was chosen, and the current screen size is shown instead.
	if (setX == 0){
		resolution.text = "" + Screen.currentResolution.width + "x" + Screen.currentResolution.height;
	}
	else if (setX > 0){
	resolution.text = "" + setX + "x" + setY;
	}
	
	
	
	
	}

public void OnEnable() {

fullS = PlayerPrefs.GetInt("fullS");
	depth = PlayerPrefs.GetInt("depth");
	shadows = PlayerPrefs.GetInt("shadows");
	AA = PlayerPrefs.GetInt("AA");
	showRes();

	// Each flag label is only rewritten for 0 or 1; any other saved value leaves the text as it
	// was.
	if (fullS == 0 ){
		fullScreenText.text = "yes";
	}
	if ( fullS == 1 ){
		fullScreenText.text = "No";
	}

	if (AA == 0){
		AAText.text = "On";
 	}
	if (AA ==1){
		AAText.text = "Off";
	}



	if (shadows == 0){
		ShadText.text = "On";
	}
	if (shadows ==1){
		ShadText.text = "Off";
	}
	 

	if (depth == 0){
		DOFText.text = "On";
	}
	if (depth == 1){
		DOFText.text = "Off";
	}


	uiUp = GameObject.Find("uiUp");
	uiDown = GameObject.Find("uiDown");	
	// The cursor is placed on the start row now and again after 0.3 seconds through callMove.
	state = startState;
	StartCoroutine(callMove());
	move();
}

public void OnDisable() {

}

public IEnumerator callMove(){
yield return new WaitForSeconds(0.3f); move();}


/// <summary>
/// Nothing reaches PlayerPrefs until this runs; changing rows only updates the fields and labels.
/// </summary>
public void applySettings(){

	PlayerPrefs.SetInt("fullS", fullS);
	PlayerPrefs.SetInt("depth", depth);
	PlayerPrefs.SetInt("shadows", shadows);
	PlayerPrefs.SetInt("AA", AA);

	PlayerPrefs.SetInt("setX",setX);
	PlayerPrefs.SetInt("setY",setY);
	qualityScript.applySettings();

	
}

public void moveUp(){
// At either end the press is ignored and no sound plays, so state stays within 0 to Length-1.
if (state < selectedObject.Length-1){
state++;
move();
uiUp.audio.Play();
}
}

public void moveDown(){
if (state > 0){
state--;
move();

uiDown.audio.Play();
}
}



/// <summary>
/// Rows 1 to 4 flip the same way in both directions, so right and left differ only for resolution
/// and for the sound played.
/// </summary>
public void moveRight(){
if (!pushed){
uiUp.audio.Play();

	if (state == 0){
	resUp();	
	}
	if (state == 1){
	fullScreen();
	}

	if (state == 2){
	setAA();	
	}

	
	if (state == 3){
	setShadows();
	}


	if (state == 4){
	setDOF();
	}
}
}

public void moveLeft(){

if (!pushed){
uiDown.audio.Play();

	if (state == 0){
	resDown();	
	}
	if (state == 1){
	fullScreen();
	}

	if (state == 2){
	setAA();	
	}

	
	if (state == 3){
	setShadows();
	}


	if (state == 4){
	setDOF();
	}

}




}



public void resUp(){

Resolution[] res = Screen.resolutions;
foreach (Resolution r in res) {
	Debug.Log(r.width + "x" + r.height);
	Debug.Log(res.Length);
}
	// Example: with 5 resolutions and resSet at 4, resSet stays 4 and the last entry is shown
	// again.
	if (resSet < res.Length-1){
	resSet++;
	}
	resolution.text = "" + res[resSet].width + "x" + res[resSet].height;
	setX = res[resSet].width ;
	setY = res[resSet].height;
	pushed =true;
}


public void resDown(){

Resolution[] res = Screen.resolutions;
foreach (Resolution r in res) {
	Debug.Log(r.width + "x" + r.height);
	Debug.Log(res.Length);
}
	if (resSet > 0){
	resSet += -1;
	Debug.Log("DOWN DOWN DOWN DOWIN");
	}
	resolution.text = "" + res[resSet].width + "x" + res[resSet].height;
	setX = res[resSet].width ;
	setY = res[resSet].height;
	pushed =true;

}


public void fullScreen(){
if (fullS == 0){
fullS = 1;
fullScreenText.text = "Off";

}
else if	(fullS == 1){
fullS = 0;
fullScreenText.text = "On";

}


}
public void setAA(){
if (AA == 0){
AA = 1;
AAText.text = "Off";
}
	
else if	(AA == 1){
AA = 0;
AAText.text = "On";
}


}
public void setShadows(){
	
if (shadows == 0){
shadows = 1;
ShadText.text = "Off";
}
	
else if	(shadows == 1){
shadows = 0;
ShadText.text = "On";
}


}

public void setDOF(){
if (depth == 0){
depth = 1;
DOFText.text = "Off";
}
	
else if	(depth == 1){
depth = 0;
DOFText.text = "On";
}


}

/// <summary>
/// method needs an entry at every index selectedObject has, since both are read with state.
/// </summary>
public void move(){Selected = selectedObject[state]; 
		methodToCall = method[state];
	transform.position = selectedObject[state].transform.position;}	
	
	
	
	
public void Update () {



// A stick push up gives a positive Vertical and calls moveDown, lowering state; the axis must
// return to exactly 0 before the next step counts.
if (Input.GetAxisRaw("Vertical") != 0 && !axisInUse){

if (Input.GetAxisRaw("Vertical") > 0.5f){

moveDown();
axisInUse = true; 
}

if (Input.GetAxisRaw("Vertical") < -0.5f){


moveUp();
axisInUse = true; 
}

}


if (Input.GetAxisRaw("Horizontal") != 0 && !axisInUseX){

if (Input.GetAxisRaw("Horizontal") > 0.5f){

moveRight();
axisInUseX = true; 
}

if (Input.GetAxisRaw("Horizontal") < -0.5f){


moveLeft();
axisInUseX = true; 
}

}	


	
	if (Input.GetAxisRaw("Vertical") == 0){
	axisInUse = false;
	pushed =false;
	}

		if (Input.GetAxisRaw("Horizontal") == 0){
	axisInUseX = false;
	pushed =false;
	}
	

	if (Input.GetButtonDown("startEnter")){applySettings();}
	if (Input.GetButtonDown("startBack") && inGameMenu){pauseScript.pauseGame();}
}

/// <summary>
/// Sends the current row's method name to objectWithScript and its children; a missing receiver
/// raises no error.
/// </summary>
public void callMethod(){
if (state > -1){
Debug.Log("call method from tv UI");
objectWithScript.BroadcastMessage(""+methodToCall,SendMessageOptions.DontRequireReceiver);
}
}

public void camControls(){
control2.BroadcastMessage(""+methodToCall, SendMessageOptions.DontRequireReceiver);
}
}
