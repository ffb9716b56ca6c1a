/*
 * Shows its scene for 0.2 seconds, then loads the titleLogos scene.
 */
using UnityEngine;
using System.Collections;

public class opener : MonoBehaviour {
	public IEnumerator Start () {
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("titleLogos");
	}

}
