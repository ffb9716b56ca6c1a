/*
 * An empty component whose Update and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class BlastBlock : MonoBehaviour
{
    public BlastBlock() {}
    public virtual void Update() {}
    public virtual void Main() {}
}
