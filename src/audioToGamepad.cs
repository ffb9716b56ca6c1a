/*
 * Sends game audio to the TV or the gamepad, keeping the choice under the PlayerPrefs key
 * audioGamepad. Awake reads the saved value, Start applies it, and switchAudio flips it, saves it
 * and applies the new mode.
 */
using UnityEngine;
using System;

[Serializable]
public class audioToGamepad : MonoBehaviour
	{
		public GameObject[] soundObjects;
		public int audioGamePad;
		public GameObject tvCam;
		public GameObject gamePadMessage;
		
		public virtual void Awake()
		{
			// GetInt returns 0 for a key that was never saved, so TV output is the default.
			audioGamePad = PlayerPrefs.GetInt("audioGamepad");
		}
		
		public virtual void Start()
		{
			setAudio();
		}
		
		public virtual void setAudio()
		{
			if(audioGamePad == 1)
			{
				switchToPad();
			}
			else
			{
				if(audioGamePad == 0)
				{
					switchToTV();
				}
			}
		}
		
		public virtual void switchToPad()
		{
			// Objects tagged sound are looked up again on every switch, so ones spawned since the
			// last switch are included, and any without the matching method are skipped.
			soundObjects = GameObject.FindGameObjectsWithTag("sound");
			foreach (var soundObject in soundObjects)
			{
				soundObject.SendMessage("changeToGamePad", SendMessageOptions.DontRequireReceiver);
			}
			gamePadMessage.SetActive(true);
		}
		
		public virtual void switchToTV()
		{
			soundObjects = GameObject.FindGameObjectsWithTag("sound");
			foreach (var soundObject in soundObjects)
			{
				soundObject.SendMessage("changeToTV", SendMessageOptions.DontRequireReceiver);
			}
			gamePadMessage.SetActive(false);
		}
		
		public virtual void switchAudio()
		{
			if(audioGamePad == 0)
			{
				audioGamePad = 1;
				PlayerPrefs.SetInt("audioGamepad", 1);
				switchToPad();
			}
			else
			{
				if(audioGamePad == 1)
				{
					audioGamePad = 0;
					PlayerPrefs.SetInt("audioGamepad", 0);
					switchToTV();
				}
			}
		}
	}
