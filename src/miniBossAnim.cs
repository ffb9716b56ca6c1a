/*
 * Drives the mini-boss with named iTween events on its own object and a looping idle animation.
 * Start and Buzz play buzz, and far plays facePlayer and far. reset plays reset, waits 0.2
 * seconds, then plays faceRight and buzz again, so it must run as a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class miniBossAnim : MonoBehaviour
{
    public Animation animationTarget;
    public Transform thisTransform;

    public virtual void Start()
    {
        iTweenEvent.GetEvent(gameObject, "buzz").Play();
        thisTransform = transform;
        // animationTarget must contain a clip named idle.
        animationTarget["idle"].wrapMode = WrapMode.Loop;
        animationTarget.Play("idle");
    }

    public virtual void Buzz()
    {
        iTweenEvent.GetEvent(gameObject, "buzz").Play();
    }

    public virtual void far()
    {
        iTweenEvent.GetEvent(gameObject, "facePlayer").Play();
        iTweenEvent.GetEvent(gameObject, "far").Play();
    }

    public virtual IEnumerator reset()
    {
        iTweenEvent.GetEvent(gameObject, "reset").Play();
        yield return new WaitForSeconds(0.2f);
        iTweenEvent.GetEvent(gameObject, "faceRight").Play();
        iTweenEvent.GetEvent(gameObject, "buzz").Play();
    }
}
