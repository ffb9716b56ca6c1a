using UnityEngine;
using System.Collections;

[System.Serializable]
public class TitleControl : MonoBehaviour {
	//intro anim
	public Animation  stageAnim;
	
	//bring back these guys
	public GameObject pmlogo;
	public GameObject pmlogoArt;
	public GameObject stageParts;
	public GameObject story;
	
	
	// Use this for initialization
	IEnumerator  Start () {
	
	//wait a sec before starting this loop
	yield return new WaitForSeconds(1.0f);
	//start clicker
	start();
	//wait three seconds until allowing any other control input
	yield return new WaitForSeconds(3.0f);
	
	//extra wait before allowing control on "story"
	yield return new WaitForSeconds(3.0f);
	//start clicker
	start();
	//wait six seconds in case they are using for console capture
	yield return new WaitForSeconds(6.0f);
	
	}
	
	//go to next level
	 public void  start (){
		//unload title menu
		Application.LoadLevel("loadHub");
		
	}
}
