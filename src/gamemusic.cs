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
		// The menu music persists across scenes and is found by name. It is removed so that the
		// two tracks never overlap.
		GameObject follow = GameObject.Find ("menuMusic");
		if (follow) {
			UnityEngine.Object.Destroy (follow);
		}

		this.music.Play ();
	}
}
