/*
 * Spawns one snowBall prefab at spawnLocation when a Player-tagged collider enters this trigger,
 * then destroys this trigger object so the spawn happens only once.
 */
using UnityEngine;

[System.Serializable]
public class snowballTrigger : MonoBehaviour
{
    public GameObject snowBall;

    public GameObject spawnLocation;

    public snowballTrigger()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Debug.Log("Debug - snowball time :)");
            GameObject ball;
            ball = (GameObject)Instantiate(snowBall, spawnLocation.transform.position, spawnLocation.transform.rotation);
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
