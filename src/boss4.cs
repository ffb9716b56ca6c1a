/*
 * The intro clip plays once, and 3 seconds later idle takes over as a loop; startHealth, called on
 * its own, shows the health setup and fills the bar through its "fill" iTween event 2 seconds
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class boss4 : MonoBehaviour {

	public Animation animationTarget;
	public GameObject healthSetUp;
	public GameObject healthBar;

	/// <summary>
	/// The final boss rises in its intro, then idles.
	/// </summary>
	public virtual IEnumerator introScene () {
		animationTarget["intro"].wrapMode = WrapMode.Once;
		animationTarget.Play("intro");
		yield return new WaitForSeconds(3);
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		animationTarget.CrossFade("idle");
	}

	public virtual IEnumerator startHealth () {
		healthSetUp.SetActive(true);
		yield return new WaitForSeconds(2);
		iTweenEvent.GetEvent(healthBar, "fill").Play();
	}
}
