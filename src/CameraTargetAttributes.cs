/*
 * Holds per-target camera tuning values set in the inspector; it has no behaviour of its own.
 */
using System;
using UnityEngine;
[Serializable]
public class CameraTargetAttributes : MonoBehaviour
{
	public float heightOffset;
	public float distanceModifier = 1f;
	public float velocityLookAhead = 0.15f;
	public Vector2 maxLookAhead = new Vector2(3f, 3f);

	public virtual void Main()
	{
	}
}
