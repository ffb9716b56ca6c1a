using UnityEngine;
using System.Collections;

[System.Serializable]
public class vday_endDoor : MonoBehaviour {

	public Animation doorAnimation;
	public GameObject blocker;
	public AudioSource openSound;

	/// <summary>
	/// Opens the valentine level's end door: the blocker goes one second after the open animation
	/// starts.
	/// </summary>
	public virtual IEnumerator openDoor () {
		openSound.Play();
		doorAnimation.CrossFade("open");
		yield return new WaitForSeconds(1);
		blocker.SetActive(false);
	}
}
