/*
 * Drives a character's face: a PackedSprite shows expressions while the head Animation plays
 * matching motions and sounds. Start fixes the clip wrap modes and loops idle, then blinks at 3 s
 * and plays oooh at 4 s.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class faceAnimations : MonoBehaviour {
	
	public PackedSprite faceSprite;
	public Animation animationTarget;
	
	public AudioSource frownSound;
	public AudioSource ooohSound;
	
	// Use this for initialization
	public virtual IEnumerator Start(){
	
	//Set up an queue to handle all head animations
	animationTarget.wrapMode = WrapMode.Loop;
        // Once-clips play a single time and stop, and Blend mixes them in without stopping the
        // looping idle.
        animationTarget["land"].wrapMode = WrapMode.Once;
        animationTarget["nodhead"].wrapMode = WrapMode.Once;
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		animationTarget["shakehead"].wrapMode = WrapMode.Once;
		animationTarget["sleepstand"].wrapMode = WrapMode.Loop;
		animationTarget["jump"].wrapMode = WrapMode.Once;

//Start the Idle Handling
animationTarget.Play("idle");
yield return new WaitForSeconds (3.0f);
blink();
yield return new WaitForSeconds (1.0f);
oooh();
	}
	
	public virtual void blink(){
	faceSprite.DoAnim("blink");
	}
	

	
	public virtual void wink(){
	faceSprite.DoAnim("wink");
	}
	
	/// <summary>
	/// Only frown schedules beNormal, which switches the sprite to "New Animation" 2 s later; oooh
	/// leaves its expression showing.
	/// </summary>
	public virtual void frown(){
	faceSprite.DoAnim("frown");
	animationTarget.Blend("shakehead");
	frownSound.Play();
		StartCoroutine(beNormal());
	}
	
	public virtual void oooh(){
	faceSprite.DoAnim("oooh");
	animationTarget.Blend("nodhead");
	ooohSound.Play();
	}
	
	public virtual IEnumerator beNormal(){
	yield return new WaitForSeconds (2.0f);
	faceSprite.DoAnim("New Animation");
	}
	public virtual void Main() {}
}
