/*
 * Pushes non-kinematic rigidbodies that this character controller walks into, while canPush is
 * set.
 */
using System;
using UnityEngine;

[Serializable]
public class push : MonoBehaviour
{
    public bool canPush;
    public float pushPower;

    public push() => pushPower = 2f;

    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody body = hit.collider.attachedRigidbody;
        if (body == null || body.isKinematic)
            return;
        // Hits while moving down steeper than -0.3, such as landing on a box, push nothing.
        if (hit.moveDirection.y < -0.3f)
            return;
        Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);

        if (canPush)
        {
            // Velocity is replaced, so moving along x with power 2 gives (2,0,0).
            body.velocity = pushDir * pushPower;
        }
    }
}
