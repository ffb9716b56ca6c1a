/*
 * When a Player-tagged collider enters this trigger, plays the moveUp iTween event on moverUpper
 * and calls forcedScroll directly on the camera found at Start.
 */
using UnityEngine;

[System.Serializable]
public class scrollerTrigger : MonoBehaviour
{
    public GameObject cam;

    public GameObject moverUpper;

    public scrollerTrigger()
    {
    }

    public virtual void Start()
    {
        cam = GameObject.Find("cam2");
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            iTweenEvent.GetEvent(moverUpper, "moveUp").Play();
            // The cast result is used directly, so cam2 must carry a cameraWithYoffset component.
            cameraWithYoffset cameraWithY = (cameraWithYoffset)cam.GetComponent(typeof(cameraWithYoffset));
            cameraWithY.forcedScroll();
        }
    }

    public virtual void Main()
    {
    }
}
