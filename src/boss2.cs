using UnityEngine;
using System.Collections;

[System.Serializable]
public class boss2 : MonoBehaviour {

	public Animation animationTarget;
	public AudioSource introSound;
	public GameObject healthSetUp;
	public GameObject healthBar;

	public virtual void introScene () {
		introSound.Play();
		animationTarget["intro"].wrapMode = WrapMode.Once;
		animationTarget.Play("intro");
	}

	/// <summary>
	/// The health bar shows at the start of the fight and fills once the 2-second intro is over.
	/// </summary>
	public virtual IEnumerator startHealth () {
		healthSetUp.SetActive(true);
		yield return new WaitForSeconds(2);
		iTweenEvent.GetEvent(healthBar, "fill").Play();
	}
}
