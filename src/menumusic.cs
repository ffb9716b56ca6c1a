/*
 * Keeps its GameObject, and so its music, alive across scene loads by calling DontDestroyOnLoad in
 * Awake.
 */
using UnityEngine;

using System;

public class menumusic : MonoBehaviour
{

	public AudioSource music;
	public menumusic ()
	{
	}

	public virtual void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

}
