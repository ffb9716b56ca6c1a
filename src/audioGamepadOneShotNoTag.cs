/*
 * Awake reads the saved "audioGamepad" preference and sends 0 to changeToTV and 1 to
 * changeToGamePad. A missing key reads as 0, so it selects the TV path.
 */
using UnityEngine;

[System.Serializable]
public class audioGamepadOneShotNoTag : MonoBehaviour
{
	public int audioGamePad = 0;
	
	void Awake()
	{
		audioGamePad = PlayerPrefs.GetInt("audioGamepad");
		setAudio();	
	}
	
	public void setAudio()
	{
		// Values other than 0 or 1 call neither handler.
		if(audioGamePad == 0)
			changeToTV();
		else if(audioGamePad == 1)
			changeToGamePad();
	}
	
	public void changeToGamePad()
	{
		AudioSource audioSource = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
	}
	
	
	public void changeToTV()
	{
		AudioSource audioSource = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
	}
}
