/*
 * On Awake, tags its object "sound", destroys any object named "menuMusic" so that music stops,
 * then starts its own AudioSource.
 */
using UnityEngine;

using System;

public class gamemusic : MonoBehaviour
{

	public AudioSource music;
	public gamemusic ()
	{
	}

	public virtual void Awake ()
	{
		this.gameObject.tag = "sound";
		GameObject menuMusic = GameObject.Find ("menuMusic");
		if (menuMusic) {
			UnityEngine.Object.Destroy (menuMusic);
		}

		this.music.Play ();
	}
}
