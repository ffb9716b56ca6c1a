/*
 * Shows the elevator object and its children only while a collider tagged Player is inside this
 * trigger, and hides them on exit. posA and posB play named iTween events on the elevator.
 */
using System;
using UnityEngine;
[Serializable]
public class movingPlatformAB : MonoBehaviour
{
	public bool elevOn;
	public bool elevOff;
	public GameObject elevator;
	public bool pushed;
	public bool disable;

	public virtual void Start()
	{
		// With disable set, the elevator starts hidden until the player enters.
		if (disable)
		{
			elevator.SetActiveRecursively(false);
		}
	}

	public virtual void posA()
	{
		iTweenEvent.GetEvent(elevator, "posA").Play();
		iTweenEvent.GetEvent(elevator, "posA").Play();
	}

	public virtual void posB()
	{
		iTweenEvent.GetEvent(elevator, "posB").Play();
		iTweenEvent.GetEvent(elevator, "back2a").Play();
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			elevator.SetActiveRecursively(true);
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			elevator.SetActiveRecursively(false);
		}
	}

	public virtual void Main()
	{
	}
}
