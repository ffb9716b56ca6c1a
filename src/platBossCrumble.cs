/*
 * Destroys its game object a set number of seconds after a collider tagged destroyer enters its
 * trigger or after manualDestroy is started, and can spawn the poof prefab at its spot first. The
 * trigger path also shakes block and can release crumbleParts. When manaulDestruction is set,
 * Start destroys it after the same delay.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class platBossCrumble : MonoBehaviour
{
    public float seconds;
    public bool canpoof;
    public bool canCrumble;
    public GameObject poof;
    public GameObject block;
    public GameObject crumbleParts;
    public bool manaulDestruction;

    public platBossCrumble() => seconds = 1f;

    public virtual System.Collections.IEnumerator Start()
    {
        if (manaulDestruction)
        {
            yield return new WaitForSeconds(seconds);
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("destroyer"))
        {
            iTweenEvent.GetEvent(block, "shake").Play();

            if (canCrumble)
            {
                crumbleParts.SetActiveRecursively(true);
                // Detaching crumbleParts keeps the pieces alive when this object is destroyed
                // after the wait.
                crumbleParts.transform.parent = null;
            }

            // The delay defaults to 1 second, set in the constructor.
            yield return new WaitForSeconds(seconds);

            if (canpoof)
            {
                GameObject clone;
                clone = (GameObject)UnityEngine.Object.Instantiate(poof, this.transform.position, this.transform.rotation);
            }

            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual System.Collections.IEnumerator manualDestroy()
    {
        yield return new WaitForSeconds(seconds);

        if (canpoof)
        {
            GameObject clone;
            clone = (GameObject)UnityEngine.Object.Instantiate(poof, this.transform.position, this.transform.rotation);
        }

        UnityEngine.Object.Destroy(this.gameObject);
    }
}
