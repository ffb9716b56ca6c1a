/*
 * Plays Sound1 on a repeat while this component is enabled, first after start1 seconds and then
 * every every1 seconds.
 */
using UnityEngine;
using System;

[Serializable]
public class baddieSound : MonoBehaviour
	{
		public AudioSource Sound1;
		public AudioSource Sound2;
		public AudioSource Sound3;
		public bool plays1 = false;
		public float start1 = 0.1f;
		public float every1 = 0.1f;
		public bool plays2 = false;
		public float start2 = 0.1f;
		public float every2 = 0.1f;
		public bool plays3 = false;
		public float start3 = 0.1f;
		public float every3 = 0.1f;
		
		public virtual void OnEnable()
		{
			// Only plays1 is checked, so Sound2 and Sound3 are never scheduled from here.
			if(plays1)
			{
				InvokeRepeating("play1", start1, every1);
				Debug.Log("gablum jumping sound");
			}
		}
		
		public virtual void OnDisable()
		{
			if(plays1)
			{
				// Cancelling here keeps the next OnEnable from stacking a second repeat on top of
				// this one.
				CancelInvoke("play1");
			}
		}
		
		public virtual void play1()
		{
			Sound1.Play();
		}
		
		public virtual void play2()
		{
			Sound2.Play();
		}
		
		public virtual void play3()
		{
			Sound3.Play();
		}
	}
