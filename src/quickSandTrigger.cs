/*
 * Plays quickSand's sink tween when the player enters this trigger and its reset tween when the
 * player leaves it.
 */
using System;
using UnityEngine;

[Serializable]
public class quickSandTrigger : MonoBehaviour
{
    public GameObject quickSand;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            iTweenEvent.GetEvent(quickSand, "sink").Play();
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            iTweenEvent.GetEvent(quickSand, "reset").Play();
    }
}
