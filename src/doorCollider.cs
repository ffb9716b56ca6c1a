/*
 * Offers a level door: when a Player enters and the saved total meets requires, it stores this
 * door's number and pops up the enter button.
 */
using UnityEngine;

[System.Serializable]
public class doorCollider : MonoBehaviour {
	public GameObject enterButton;
	public int doorNumber;
	public int requires;
	public int jigTotal;
	public AudioSource doorSound;
	// Use this for initialization
	public void Start () {
	// Read once here, so changes to the saved total later in the scene are not seen; with requires
	// 5 and a total of 4 the door stays shut.
	jigTotal = PlayerPrefs.GetInt("jigTotal");
	enterButton.SetActiveRecursively(false);	
	}
	
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag ("Player") ){
			if (jigTotal >= requires){
			PlayerPrefs.SetString("gotoLevel",""+doorNumber);
			enterButton.SetActiveRecursively(true);
			iTweenEvent.GetEvent(enterButton, "pop").Play();
			doorSound.Play();
			}
		}
	}
	/// <summary>
	/// Hides the button and plays the sound on every Player exit, even when entry was refused.
	/// </summary>
	public void OnTriggerExit(Collider other) {
		if (other.gameObject.CompareTag ("Player") ){
			enterButton.SetActiveRecursively(false);
			doorSound.Play();
		}
	}
	
}
