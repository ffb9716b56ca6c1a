/*
 * Plays the object's moveIn iTween event each time the object is enabled.
 */
using UnityEngine;

[System.Serializable]
public class menuMover : MonoBehaviour
{
    public virtual void OnEnable()
    {
        iTweenEvent.GetEvent(gameObject, "moveIn").Play();
    }
}
