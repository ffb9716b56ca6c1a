/*
 * Starts music only if no object named menuMusic exists, then keeps this object alive across scene
 * loads.
 */
using System;
using UnityEngine;
[Serializable]
public class musicLevelSelect : MonoBehaviour
{
	public AudioSource music;

	public virtual void Awake()
	{
		GameObject menuMusic = GameObject.Find("menuMusic");
		if (!menuMusic)
		{
			music.Play();
		}
		DontDestroyOnLoad(gameObject);
	}

	public virtual void Main()
	{
	}
}
