/*
 * Spawns level segments in a repeating cycle of four prefab groups, each new segment placed 120
 * units further along x than the last. Each accepted spawn call starts the coroutine chosen by
 * state. That coroutine blocks further spawns through canSpawn, places a random prefab from its
 * group, advances state to the next group, reopens spawning and later destroys its segment.
 * RandomThing can move the cycle straight to the second or third group.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class runnerController : MonoBehaviour
{
    public Transform[] entrance1;
    public Transform[] cave2;
    public Transform[] exit3;
    public Transform[] sun4;
    /// <summary>
    /// Chooses the next group: 1 entrance1, 2 cave2, 3 exit3, 4 sun4; each coroutine sets the one
    /// after it, and 4 leads back to 1.
    /// </summary>
    public int state;
    public GameObject dude;
    public bool canSpawn;
    public int positionOfX;
    public runnerController()
    {
        state = 4;
        canSpawn = true;
    }

    public virtual void Start()
    {
        dude = GameObject.Find("dude");
        // Resetting to 4 here makes the first segment come from sun4 whatever value the inspector
        // held.
        state = 4;
    }

    public virtual void spawn()
    {
        if (canSpawn)
        {
            // Example: from 0 the first accepted call gives 120 and the second 240; calls made
            // while canSpawn is false leave it unchanged.
            positionOfX += 120;
            if (state == 1) StartCoroutine(entrance());
            if (state == 2) StartCoroutine(cave());
            if (state == 3) StartCoroutine(exit());
            if (state == 4) StartCoroutine(sun());
        }
    }

    public virtual IEnumerator entrance()
    {
        canSpawn = false;
        yield return new WaitForSeconds(1);
        // Integer Random.Range excludes the upper bound, so every element can be picked; each
        // array needs at least one element or this index fails.
        Transform segment = (Transform)Instantiate(entrance1[UnityEngine.Random.Range(0, entrance1.Length)], transform.position, transform.rotation);
        segment.position = new Vector3(positionOfX, 57, segment.position.z);
        state = 2;
        yield return new WaitForSeconds(1);
        canSpawn = true;
        // The segment lives about 22 seconds from the coroutine's start before it is removed.
        yield return new WaitForSeconds(20);
        Destroy(segment.gameObject);
    }

    public virtual IEnumerator cave()
    {
        canSpawn = false;
        yield return new WaitForSeconds(1);
        Transform segment = (Transform)Instantiate(cave2[UnityEngine.Random.Range(0, cave2.Length)], transform.position, transform.rotation);
        segment.position = new Vector3(positionOfX, 57, segment.position.z);
        state = 3;
        yield return new WaitForSeconds(1);
        canSpawn = true;
        yield return new WaitForSeconds(20);
        Destroy(segment.gameObject);
    }

    public virtual IEnumerator exit()
    {
        canSpawn = false;
        yield return new WaitForSeconds(1);
        Transform segment = (Transform)Instantiate(exit3[UnityEngine.Random.Range(0, exit3.Length)], transform.position, transform.rotation);
        segment.position = new Vector3(positionOfX, 57, segment.position.z);
        state = 4;
        yield return new WaitForSeconds(1);
        canSpawn = true;
        yield return new WaitForSeconds(20);
        Destroy(segment.gameObject);
    }

    public virtual IEnumerator sun()
    {
        canSpawn = false;
        yield return new WaitForSeconds(1);
        Transform segment = (Transform)Instantiate(sun4[UnityEngine.Random.Range(0, sun4.Length)], transform.position, transform.rotation);
        segment.position = new Vector3(positionOfX, 57, segment.position.z);
        state = 1;
        yield return new WaitForSeconds(1);
        canSpawn = true;
        yield return new WaitForSeconds(20);
        Destroy(segment.gameObject);
    }

    public virtual void RandomThing()
    {
        // Integer Range(0, 2) yields only 0 or 1, so state becomes 2 or 3 with equal chance.
        int pick = UnityEngine.Random.Range(0, 2);
        if (pick == 0) state = 2;
        if (pick >= 1) state = 3;
    }

    public virtual void Main()
    {
    }
}
