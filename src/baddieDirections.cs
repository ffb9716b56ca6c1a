/*
 * A trigger zone that steers objects tagged baddie by sending them the movement messages switched
 * on in the Inspector.
 */
using UnityEngine;
using System;

[Serializable]
public class baddieDirections : MonoBehaviour
	{
		public bool makeRight = false;
		public bool makeLeft = false;
		public bool attack = false;
		public bool flyRight = false;
		public bool flyLeft = false;
		
		public virtual void OnTriggerEnter( Collider other)
		{
			if(other.gameObject.CompareTag("baddie"))
			{
				// The flags are checked independently, so several set flags send several messages
				// in this order, and receivers lacking a method ignore it.
				if(makeRight)
				{
					other.gameObject.SendMessage("walkRight", SendMessageOptions.DontRequireReceiver);
				}
				if(makeLeft)
				{
					other.gameObject.SendMessage("walkLeft", SendMessageOptions.DontRequireReceiver);
				}
				if(attack)
				{
					other.gameObject.SendMessage("attack", SendMessageOptions.DontRequireReceiver);
				}
				if(flyRight)
				{
					other.gameObject.SendMessage("dragonRight", SendMessageOptions.DontRequireReceiver);
				}
				if(flyLeft)
				{
					other.gameObject.SendMessage("dragonLeft", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
