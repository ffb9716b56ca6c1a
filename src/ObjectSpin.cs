/*
 * Resets the local rotation at start, then each frame turns the object by per-axis rates in
 * degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectSpin : MonoBehaviour
{
    public float DegreesX;
    public float DegreesY;
    public float DegreesZ;
    public ObjectSpin() {}
    public virtual void Start() => transform.localRotation = Quaternion.identity;
    /// <summary>
    /// Example: DegreesY 90 gives a quarter turn each second.
    /// </summary>
    public virtual void Update() => transform.Rotate(DegreesX * Time.deltaTime, DegreesY * Time.deltaTime, DegreesZ * Time.deltaTime);
    public virtual void Main() {}
}
