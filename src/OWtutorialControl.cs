/*
 * Shows a tutorial helper while the player stands in this trigger. Entering stops any pending
 * coroutine and starts activate, which spawns helperPrefab at helperLoc after a short delay.
 * Leaving starts deactivate, which waits and then destroys every object tagged tutorialOW.
 * killbuttons hides the pop-ups and the close button.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class OWtutorialControl : MonoBehaviour
{
    public GameObject allPopUps;
    public GameObject helperPrefab;
    public AudioSource pushSound;
    public GameObject cam;
    public int zoomLength = 2;
    public GameObject cam2;
    public GameObject closeButton;
    public GameObject helperLoc;

    /// <summary>
    /// The pop-up spawns 0.1 seconds after the player enters; entering again cancels a deactivate
    /// still waiting from a quick exit.
    /// </summary>
    public virtual IEnumerator activate()
    {
        yield return new WaitForSeconds(0.1f);
        this.pushSound.Play();
        // The helper is spawned at helperLoc's position with no rotation. It must carry the
        // tutorialOW tag, or deactivate will not remove it.
        GameObject helper = (GameObject) UnityEngine.Object.Instantiate(this.helperPrefab, this.helperLoc.transform.position, Quaternion.identity);
        helper.SetActive(true);
    }

    public virtual IEnumerator deactivate()
    {
        // The 0.35 second wait is what leaves room for a quick re-entry to stop this coroutine
        // before anything is destroyed.
        yield return new WaitForSeconds(0.35f);
        // This destroys every tutorialOW object in the scene, not only the helper this trigger
        // spawned.
        GameObject[] helpers = GameObject.FindGameObjectsWithTag("tutorialOW");
        int index = 0;
        for (int length = helpers.Length; index < length; index++)
        {
            UnityEngine.Object.Destroy(helpers[index]);
        }
    }

    public virtual void killbuttons()
    {
        this.pushSound.Play();
        this.allPopUps.gameObject.SetActiveRecursively(false);
        this.closeButton.gameObject.SetActiveRecursively(false);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // This stops every coroutine on this component, including an activate that is still
            // waiting, so two quick entries spawn only one helper.
            this.StopAllCoroutines();
            this.StartCoroutine_Auto(this.activate());
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // No tag check is made here, so any collider leaving the trigger starts the removal.
        this.StartCoroutine_Auto(this.deactivate());
    }

    public virtual void Start()
    {
    }
}
