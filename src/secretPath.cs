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
            // A scene object named "doorsound" with an AudioSource must exist, or this throws.
            GameObject s = GameObject.Find("doorsound");
            s.audio.Play();
            foreach (GameObject secret in secretBlock)
            {
                secret.SetActive(false);
                GameObject Effect;
                // One twinkle effect is spawned per block, and nothing here ever destroys it.
                Effect = (GameObject)Instantiate(twinkle, secret.transform.position, secret.transform.rotation);
            }
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GameObject s = GameObject.Find("uiPop");
            s.audio.Play();
            // Blocks come back on every exit, so the path stays open only while the player is
            // inside.
            foreach (GameObject secret in secretBlock)
                secret.SetActive(true);
        }
    }

    public virtual void Main()
    {
    }
}
