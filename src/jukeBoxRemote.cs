/*
 * On Awake, it finds the object named jukeBox and calls the sN method matching songNumber (default
 * 1). A value of 0 skips everything, and values other than 1 to 10 or 100 find the jukebox but
 * call nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class jukeBoxRemote : MonoBehaviour {

	public int songNumber;
	
	public jukeBoxRemote()
	{
	 songNumber=1;
	}
	
    public virtual void Awake(){
	if(songNumber!=0){
	GameObject jukeBoxObject = GameObject.Find("jukeBox");
	var jb = jukeBoxObject.GetComponent<jukeBox>();
	if (songNumber==1){jb.s1();}
	if (songNumber==2){jb.s2();}
	if (songNumber==3){jb.s3();}
	if (songNumber==4){jb.s4();}
	if (songNumber==5){jb.s5();}
	if (songNumber==6){jb.s6();}
	if (songNumber==7){jb.s7();}
	if (songNumber==8){jb.s8();}
	if (songNumber==9){jb.s9();}
	if (songNumber==10){jb.s10();}
	
	if (songNumber==100){jb.s100();}
		}
		}

	public virtual void Main() {}
}
