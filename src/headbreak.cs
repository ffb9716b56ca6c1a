/*
 * Handles trigger contacts for a collider whose head, foot and buggyFront flags decide the
 * reaction. Head contacts break blocks and end the jump of the PlatformController on "dude", or
 * spawn leaves at trees. Foot and buggyFront contacts damage baddies, and foot contacts also make
 * the controller jump.
 */
using UnityEngine;

using System;

public class headbreak : MonoBehaviour
{

	public int damage;
	public bool head;
	public bool foot;
	public GameObject target;
	public bool buggyFront;
	public GameObject leafParts;
	public headbreak ()
	{
		this.damage = 2;
	}

	public virtual void Start ()
	{
		this.target = GameObject.Find ("dude");
	}

	/// <summary>
	/// The checks are independent, so a collider with several flags set can run more than one
	/// branch for the same contact.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.CompareTag ("breakBlock") && this.head) {
			// DontRequireReceiver lets a tagged object without a headBreak method ignore the
			// message instead of raising an error.
			other.gameObject.SendMessage ("headBreak", SendMessageOptions.DontRequireReceiver);
			PlatformController controller = (PlatformController)this.target.GetComponent (typeof(PlatformController));
			this.StartCoroutine (controller.stopJump ());
		}

		if (other.gameObject.CompareTag ("baddie") && this.foot) {
			other.gameObject.SendMessage ("snowball", this.damage, SendMessageOptions.DontRequireReceiver);
			PlatformController controller = (PlatformController)this.target.GetComponent (typeof(PlatformController));
			controller.makeJump ();
		}

		if (other.gameObject.CompareTag ("baddie") && this.buggyFront) {
			other.gameObject.SendMessage ("snowball", this.damage, SendMessageOptions.DontRequireReceiver);
		}

		if (other.gameObject.CompareTag ("tree") && this.head) {
			Debug.Log ("trees");
			GameObject leaves = (GameObject)Instantiate (this.leafParts, this.transform.position, this.transform.rotation);
		}
	}
}
