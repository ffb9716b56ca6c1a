/*
 * Spawns one copy of enemyToActivate at this object's position and rotation when Start runs.
 */
using UnityEngine;
using System;

[Serializable]
public class badGuySpawnAuto : MonoBehaviour
	{
		public GameObject enemyToActivate;
		public Transform docPos;
		
		public virtual void Start()
		{
			var clone = (GameObject)UnityEngine.Object.Instantiate(enemyToActivate, transform.position, transform.rotation);
		}
	}
