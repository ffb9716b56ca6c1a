/*
 * Toggles global audio between volume 0.7 and mute. The choice is stored in the "sound"
 * preference, 0 for on and 1 for off, and ghostBars is shown only while muted.
 */
using System;
using UnityEngine;

[Serializable]
public class audioToggle : MonoBehaviour
{
	public int sound;
	public GameObject ghostBars;
	public Boolean soundIsOn;
	
	public audioToggle()
	{
		this.soundIsOn = true;
	}
	
	public virtual void Start()
	{
		sound = PlayerPrefs.GetInt("sound");
		// Stored values other than 0 or 1 leave the volume unchanged and soundIsOn true.
		if (sound == 0)
		{
			AudioListener.volume = 0.7f;
			ghostBars.renderer.enabled = false;
		}
		if (sound == 1)
		{
			soundIsOn = false;
			AudioListener.volume = 0;
			ghostBars.renderer.enabled = true;
		}
	}
	
	public virtual void soundOn()
	{
		soundIsOn = true;
		AudioListener.volume = 0.7f;
		PlayerPrefs.SetInt("sound", 0);
		ghostBars.renderer.enabled = false;
	}
	
	public virtual void soundOff()
	{
		soundIsOn = false;
		AudioListener.volume = 0;
		PlayerPrefs.SetInt("sound", 1);
		ghostBars.renderer.enabled = true;
	}
	
	public virtual void push()
	{
		// Flips based on soundIsOn rather than rereading the preference.
		if (soundIsOn)
			soundOff();
		else
			soundOn();
	}
	
	public virtual void Main()
	{
	}
}
