/*
 * Plays the block's "move" iTween event whenever any collider enters this trigger, with no tag
 * filter.
 */
using System;
using UnityEngine;
[Serializable]
public class movingBlock : MonoBehaviour
{
	public GameObject block;

	public virtual void OnTriggerEnter(Collider other)
	{
		iTweenEvent.GetEvent(block, "move").Play();
	}

	public virtual void Main()
	{
	}
}
