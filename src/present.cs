/*
 * Acts as a box the player opens once for points and can also use as a bounce pad. On the first
 * player entry it pops and opens, adds ten points through scoreKeeper on the object named dude,
 * plays growSound and spawns particlePoof. isUsed opens it and marks it used without scoring.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class present : MonoBehaviour
{
    public GameObject itemToWiggle;
    public GameObject particlePoof;

    public bool used;

    public GameObject target;
    public AudioSource growSound;
    public bool bouncer;
    public bool checkPoint;
    public Animation animationTarget;
    public GameObject OpenParts;
    public GameObject buttonArt;
    public bool needsRotate;

    public virtual void isUsed()
    {
        animationTarget.Play("open");
        used = true;
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (!used)
            {
                iTweenEvent.GetEvent(itemToWiggle, "pop").Play();

                target = GameObject.Find("dude");

                animationTarget.Play("open");

                scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
                scoring.tenPoints();
                growSound.Play();

                UnityEngine.Object.Instantiate(particlePoof, transform.position, Quaternion.identity);

                if (needsRotate)
                    iTweenEvent.GetEvent(buttonArt, "rotate").Play();

                // used is set before the wait, so entering again during the 0.267 second pause
                // does not score twice.
                used = true;

                yield return new WaitForSeconds(0.267f);

                OpenParts.particleEmitter.emit = true;
            }

            // The bouncer block ignores used and runs on every entry; on the first entry it runs
            // only after the wait above.
            if (bouncer)
            {
                target = GameObject.Find("dude");
                PlatformController bounceScript = ((PlatformController)target.GetComponent(typeof(PlatformController)));
                bounceScript.makeJumpBig();
                growSound.Play();
            }
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
        }
    }
}
