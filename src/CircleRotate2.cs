/*
 * Spins the object about its local up axis at 2 degrees per second, since down times -2 equals up
 * times 2.
 */
using System;
using UnityEngine;

[Serializable]
public class CircleRotate2 : MonoBehaviour
{
    public CircleRotate2() {}
    public virtual void Update() => transform.Rotate(Vector3.down * Time.deltaTime * -2);
    public virtual void Main() {}
}
