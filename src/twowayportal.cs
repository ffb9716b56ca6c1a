/*
 * Teleports the object found as dude between pointA and pointB. portDude freezes the player and,
 * by needsFade and space, picks a sequence that may fade out the HUD and screen or play the warp
 * effect before the move. portGuy and portGuySpace move the player, set its zpos and close the
 * portal, then restore movement after 1 or 1.5 seconds, and resetPorts reopens it and slides the
 * HUD back in.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Twowayportal : MonoBehaviour
	{
		public bool space = false;
		public bool needsFade = true;
		public GameObject target;
		public AudioSource trasnportSound;
		public GameObject pointA;
		public GameObject pointB;
		public GameObject fader;
		public bool canPort = true;
		public bool twoWay = false;
		public GameObject hudParent;
		public PlatformController dude;
		public int port = 0;
		public int localPort = 0;
		public ParticleSystem spaceParts;
		public float additionalTtime = 0;
		
		public virtual IEnumerator Start()
		{
			hudParent = GameObject.Find("hudPARENT");
			if(!twoWay)
			{
				pointB.SetActive(false);
			}
			// target, fader and dude are looked up only after this one-second wait, and portDude
			// uses them.
			yield return new WaitForSeconds(1);
			target = GameObject.Find("dude");
			fader = GameObject.Find("Fader");
			dude = ((PlatformController)(target.GetComponent(typeof(PlatformController))));
		}
		
		public virtual IEnumerator portDude(int enteredPort)
		{
			if(canPort)
			{
				// 1 sends the player to pointB and 2 to pointA; any other value moves nothing yet
				// still freezes and later frees the player.
				localPort = enteredPort;
				if(!needsFade && !space)
				{
					dude.cantMove();
					StartCoroutine_Auto(portGuy());
				}
				if(needsFade && !space)
				{
					dude.cantMove();
					iTweenEvent.GetEvent(hudParent, "moveOut").Play();
					iTweenEvent.GetEvent(fader, "quickFadeOut").Play();
					// fadeIn runs alongside, waiting additionalTtime seconds before fading back
					// in, while this coroutine moves the player after one second.
					StartCoroutine_Auto(fadeIn());
					yield return new WaitForSeconds(1);
					StartCoroutine_Auto(portGuy());
				}
				if(needsFade && space)
				{
					dude.cantMove();
					dude.warpPlay();
					yield return new WaitForSeconds(1);
					iTweenEvent.GetEvent(hudParent, "moveOut").Play();
					iTweenEvent.GetEvent(fader, "quickFadeOut").Play();
					StartCoroutine_Auto(fadeIn());
					yield return new WaitForSeconds(0.3f);
					StartCoroutine_Auto(portGuySpace());
				}
				if(space && !needsFade)
				{
					dude.cantMove();
					dude.warpPlay();
					yield return new WaitForSeconds(1.5f);
					StartCoroutine_Auto(portGuySpace());
				}
			}
		}
		
		public virtual IEnumerator portGuy()
		{
			if(localPort == 1)
			{
				target.transform.position = pointB.transform.position;
				// The z position is truncated to int, so z = 3.7 gives zpos 3.
				dude.zpos = ((int)pointB.transform.position.z);
			}
			if(localPort == 2)
			{
				target.transform.position = pointA.transform.position;
				dude.zpos = ((int)pointA.transform.position.z);
			}
			// canPort stays false until resetPorts runs, so later portDude calls do nothing.
			canPort = false;
			yield return new WaitForSeconds(1);
			dude.canMove();
			dude.warpStop();
		}
		
		public virtual IEnumerator portGuySpace()
		{
			if(localPort == 1)
			{
				target.transform.position = pointB.transform.position;
				dude.zpos = ((int)pointB.transform.position.z);
			}
			if(localPort == 2)
			{
				target.transform.position = pointA.transform.position;
				dude.zpos = ((int)pointA.transform.position.z);
			}
			canPort = false;
			yield return new WaitForSeconds(1.5f);
			dude.canMove();
			dude.warpStop();
		}
		
		public virtual IEnumerator fadeIn()
		{
			yield return new WaitForSeconds(additionalTtime);
			iTweenEvent.GetEvent(fader, "quickFadeIn").Play();
		}
		
		public virtual IEnumerator resetPorts()
		{
			yield return new WaitForSeconds(1);
			iTweenEvent.GetEvent(hudParent, "moveIn").Play();
			canPort = true;
		}
	}
