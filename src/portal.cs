/*
 * Sends the player elsewhere by calling transport methods on the PlatformController of the object
 * named dude, after an optional fade. Both objects are found by name in Start, so they must exist
 * and be active when the scene starts.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class portal : MonoBehaviour
{
    public bool needsFade;
    public GameObject target;
    public AudioSource trasnportSound;
    public bool port1;
    public bool port2;
    public bool port3;
    public bool port4;
    public bool port5;
    public bool port6;
    public GameObject fader;

    public portal() => needsFade = true;

    public virtual void Start()
    {
        target = GameObject.Find("dude");
        fader = GameObject.Find("Fader");
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            PlatformController controller = ((PlatformController)target.GetComponent(typeof(PlatformController)));

            if (needsFade)
            {
                // Both fade tweens start in the same frame, and their own timings decide how they
                // overlap.
                iTweenEvent.GetEvent(fader, "quickFadeOut").Play();
                iTweenEvent.GetEvent(fader, "quickFadeIn").Play();
            }

            yield return new WaitForSeconds(0.5f);

            // Every set flag is acted on, in order 1 to 6, so two set flags call two transports
            // after the same 0.5 second wait.
            if (port1)
                controller.transport1();

            if (port2)
                controller.transport2();

            if (port3)
                controller.transport3();

            if (port4)
                controller.transport4();

            if (port5)
                controller.transport5();

            if (port6)
                controller.transport6();
        }
    }
}
