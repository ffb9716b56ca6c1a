/*
 * Reacts to the Player or a torpedo entering this trigger by playing the mushpop iTween event on
 * itemToWiggle.
 */
using UnityEngine;
using System;

[Serializable]
public class activateWep : MonoBehaviour
	{
		public GameObject itemToWiggle;
		public GameObject particlePoof;
		public bool used = false;
		public GameObject target;
		public AudioSource growSound;
		public bool bouncer = false;
		public bool checkPoint = false;
		public GameObject shooter;
		public bool needsZoom = false;
		public GameObject cam;
		public int zoomLength = 2;
		
		public virtual void OnTriggerEnter( Collider other)
		{
			if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("torpedo"))
			{
				iTweenEvent.GetEvent(itemToWiggle, "mushpop").Play();
				// With bouncer set, each qualifying entry also fires shooter's projectileTurret
				// once and plays growSound, so shooter must carry that component and growSound
				// must be assigned.
				if(bouncer)
				{
					target = GameObject.Find("dude");
					((projectileTurret)(shooter.GetComponent(typeof(projectileTurret)))).Action();
					growSound.Play();
				}
				if(needsZoom)
				{
				}
			}
		}
		
		public virtual void OnTriggerExit( Collider other)
		{
			if(other.gameObject.CompareTag("Player")) 
			{
			}
		}
	}
