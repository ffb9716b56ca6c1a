/*
 * Scripted sequence run from Start: runs 3 s, cross-fades to armed, 1.5 s later puffs and hides
 * the bomb, and destroys itself 0.5 s after, 5 s in total.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bombGuyBoss : MonoBehaviour
{
public GameObject particlePoof;
public GameObject bombHide;
	public GameObject cam2;

	    public IEnumerator Start()
		{
		

		animation.Play("run");
		yield return new WaitForSeconds(3);
		animation.CrossFade("armed");
		yield return new WaitForSeconds(1.5f);
		GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
		bombHide.renderer.enabled = false;
		yield return new WaitForSeconds(0.5f);
	        Destroy(gameObject);
		}

}
