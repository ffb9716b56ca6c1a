/*
 * When pressKey is called in a frame with a new key press, it stores and logs the typed
 * characters.
 */
using UnityEngine;
using System;

[Serializable]
public class ketKeyNames : MonoBehaviour {

	public string keyName;
	
	public virtual void pressKey () {
	if(Input.anyKeyDown){
	keyName = Input.inputString;
	Debug.Log("You have pressed "+ keyName);
	}
	}
	public virtual void Main() {}
}
