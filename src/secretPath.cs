/*
 * While the player stands in this trigger, the listed blocks are removed: entry plays the
 * doorsound object's audio, deactivates each secretBlock and spawns a twinkle at each block's
 * position. Exit plays uiPop's audio and reactivates every block.
 */
using UnityEngine;

[System.Serializable]
public class secretPath : MonoBehaviour
{
    public GameObject[] secretBlock;

    public GameObject twinkle;

    public secretPath()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Looked up by name on each entry, so an object named doorsound with an AudioSource
            // must exist in the scene.
            GameObject doorSound = GameObject.Find("doorsound");
            doorSound.audio.Play();
            foreach (GameObject secret in secretBlock)
            {
                secret.SetActive(false);
                GameObject spawnedTwinkle;
                // The twinkle copies are neither kept nor destroyed by this class.
                spawnedTwinkle = (GameObject)Instantiate(twinkle, secret.transform.position, secret.transform.rotation);
            }
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GameObject popSound = GameObject.Find("uiPop");
            popSound.audio.Play();
            foreach (GameObject secret in secretBlock)
                secret.SetActive(true);
        }
    }

    public virtual void Main()
    {
    }
}
