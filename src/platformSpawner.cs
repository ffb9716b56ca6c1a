/*
 * Spawns one copy of platform at this position and rotation on start, and another copy timeToSpawn
 * seconds after the player enters the trigger.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class platformSpawner : MonoBehaviour
{
    public GameObject platform;
    public bool canSpawn;
    public int timeToSpawn;

    public platformSpawner()
    {
        canSpawn = true;
        timeToSpawn = 4;
    }

    public virtual void Start()
    {
        GameObject platformSpawned;
        platformSpawned = (GameObject)UnityEngine.Object.Instantiate(platform, this.transform.position, this.transform.rotation);
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && canSpawn)
        {
            // Clearing canSpawn before the wait keeps at most one respawn pending: with the
            // default of 4, entering again within 4 seconds spawns nothing extra.
            canSpawn = false;
            yield return new WaitForSeconds(timeToSpawn);
            GameObject platformRespawned;
            platformRespawned = (GameObject)UnityEngine.Object.Instantiate(platform, this.transform.position, this.transform.rotation);
            canSpawn = true;

        }
    }
}
