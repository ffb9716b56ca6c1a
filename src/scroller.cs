/*
 * Starts a forced scroll: startMoving broadcasts noOffset to the dude object and forcedScroll to
 * the cam2 camera, then plays this object's move1 iTween event. Start must have found both objects
 * first.
 */
using UnityEngine;

[System.Serializable]
public class scroller : MonoBehaviour
{
    public GameObject cam;

    public GameObject dude;

    public scroller()
    {
    }

    public virtual void Start()
    {
        cam = GameObject.Find("cam2");
        dude = GameObject.Find("dude");
    }

    public virtual void startMoving()
    {
        dude.BroadcastMessage("noOffset", SendMessageOptions.DontRequireReceiver);
        cam.BroadcastMessage("forcedScroll", SendMessageOptions.DontRequireReceiver);
        iTweenEvent.GetEvent(gameObject, "move1").Play();
    }

    public virtual void Main()
    {
    }
}
