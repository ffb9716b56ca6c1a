/*
 * Serializable pair of 2D corner points, both zero by default, with no behaviour.
 */
using System;
using UnityEngine;
[Serializable]
public class Boundary
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
