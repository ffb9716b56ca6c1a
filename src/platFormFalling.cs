/*
 * Starts fallPlat's shake and fall tweens the first time the player enters the trigger; canTrigger
 * is cleared first, so later entries do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class platFormFalling : MonoBehaviour
{
    public GameObject fallPlat;
    public bool destroyAfter;
    public destroyTriggerAfterX destroyScript;
    public AudioSource shakeSound;
    public bool needsSound;
    public bool canTrigger;

    public platFormFalling() => canTrigger = true;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && canTrigger)
        {
            canTrigger = false;
            iTweenEvent.GetEvent(fallPlat, "shake").Play();

            if (needsSound)
                shakeSound.Play();

            iTweenEvent.GetEvent(fallPlat, "fall").Play();

            if (destroyAfter)
                StartCoroutine_Auto(destroyScript.manualDestroy());
        }
    }
}
