/*
 * Handles trigger contacts: a head collider breaks blocks and stops the player's jump, and a foot
 * collider sends damage to enemies.
 */
using System;
using UnityEngine;

[Serializable]
public class cartBreak : MonoBehaviour
{
	public cartBreak()
	{
		damage = 2;
	}

	public int damage;

	public bool head;

	public bool foot;

	public GameObject target;

	public virtual void Start()
	{
		target = GameObject.Find("dude");
	}

	/// <summary>
	/// The two checks are independent, so a component with both flags set reacts to either tag; the
	/// stopJump coroutine runs on this component, not on the controller.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("breakBlock") && head)
		{
			other.gameObject.SendMessage("headBreak", SendMessageOptions.DontRequireReceiver);
			PlatformController controller = (PlatformController)target.GetComponent(typeof(PlatformController));
			StartCoroutine(controller.stopJump());
		}
		if (other.gameObject.CompareTag("baddie") && foot)
		{
			// Passes damage, 2 by default, as the message argument.
			other.gameObject.SendMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
