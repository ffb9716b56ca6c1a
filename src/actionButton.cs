/*
 * Shows the tutorial parent while an object tagged Player stands in this trigger and hides it when
 * that object leaves. openTut activates the tutorial and its close button and pauses the game, and
 * closeTut hides the object named tutSwipe and resumes.
 */
using UnityEngine;
using System;

[Serializable]
public class actionButton : MonoBehaviour
	{
		public GameObject tut1;
		public GameObject swipeTut;
		public GameObject currentTutParent;
		public GameObject currentTut;
		public GameObject closeButton;
		
		public virtual void Start()
		{
		}
		
		public virtual void OnTriggerEnter( Collider other)
		{
			if(other.gameObject.CompareTag("Player")) 
			{
				currentTutParent.active = true;
			}
		}
		
		public virtual void OnTriggerExit( Collider other)
		{
			if(other.gameObject.CompareTag("Player")) 
			{
				currentTutParent.active = false;
			}
		}
		
		public virtual void openTut()
		{
			currentTutParent = GameObject.Find("currentTutParent");
			currentTutParent.SetActiveRecursively(true);
			closeButton.SetActiveRecursively(true);
			// Zero timeScale stalls all time-scaled updates until closeTut sets it back to 1.
			Time.timeScale = 0;
		}
		
		public virtual void closeTut()
		{
			currentTut = GameObject.Find("tutSwipe");
			currentTut.SetActiveRecursively(false);
			Time.timeScale = 1;
			closeButton.SetActiveRecursively(false);
		}
	}
