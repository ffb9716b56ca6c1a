/*
 * Sets the assigned Animation's "idle" clip to loop and plays it when the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimBasic : MonoBehaviour
{
    public Animation animationGuy;
    public AnimBasic() {}
    public virtual void Start()
    {
        animationGuy["idle"].wrapMode = WrapMode.Loop;
        animationGuy.Play("idle");
    }
    public virtual void Main() {}
}
