/*
 * Ends the level when the player enters the trigger: it plays a clip for 2 s, tells the player
 * beatLevel, then endLevel starts the player's levelComplete, ends scoring and shows fireworks 5 s
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class beatLevel : MonoBehaviour
	{
		public Animation animationTarget;
		public bool curtains;
		public GameObject endButton;
		public GameObject fireworks;
		public GameObject cam2;
		public GameObject letterbox;
		public GameObject controls;
		public GameObject padRight;
		public GameObject padLeft;
		
	public IEnumerator OnTriggerEnter(Collider other)
		{		if (other.gameObject.CompareTag ("Player"))
			{
			animationTarget.Play("Take 001");
			yield return new WaitForSeconds (2);
			animationTarget.Stop("Take 001");
				// SendMessage with default options requires a receiver, so Unity reports an error
				// if the player has no beatLevel method.
				other.gameObject.SendMessage( "beatLevel");
				StartCoroutine(endLevel());
	}
		}
		public IEnumerator endLevel()
		
			{
				cam2 = GameObject.Find("cam2");
				GameObject dude = GameObject.Find("dude");
				PlatformController PlatformScript = (PlatformController)dude.GetComponent(typeof(PlatformController));
				scoreKeeper scoreKeepScript = (scoreKeeper)dude.GetComponent(typeof(scoreKeeper));
				StartCoroutine(PlatformScript.levelComplete());
				scoreKeepScript.endLevel();
				yield return new WaitForSeconds(5);
				this.fireworks.SetActive (true);
			}

	}
