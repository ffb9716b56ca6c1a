using UnityEngine;
using System.Collections;

[System.Serializable]
public class boogers : MonoBehaviour {

	public int health = 3;
	public AudioSource baddieHitSound;
	public GameObject particlePoof;

	/// <summary>
	/// Each snowball takes one health; the last one shrinks it away, with points to the player.
	/// </summary>
	public virtual IEnumerator snowball () {
		baddieHitSound.Play();
		health -= 1;
		if (health == 0) {
			iTweenEvent.GetEvent(gameObject, "shrink").Play();
			yield return new WaitForSeconds(0.5f);
			Instantiate(particlePoof, transform.position, Quaternion.identity);
			scoreKeeper scoring = (scoreKeeper)GameObject.Find("dude").GetComponent(typeof(scoreKeeper));
			scoring.baddiePointBoss();
			Destroy(gameObject);
		}
	}
}
