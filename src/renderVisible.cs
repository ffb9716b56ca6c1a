/*
 * Plays itemToActivate's pop tween whenever this renderer becomes visible to a camera.
 */
using System;
using UnityEngine;

[Serializable]
public class renderVisible : MonoBehaviour
{
    public GameObject itemToActivate;

    public virtual void OnBecameVisible() => iTweenEvent.GetEvent(itemToActivate, "pop").Play();
}
