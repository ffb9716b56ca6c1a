/*
 * Makes a breakable crate that explodes when the player touches it and leaves behind a pickup
 * chosen at random from orb.
 */
using System;

[Serializable]
public class buggyCrateTrigger : UnityEngine.MonoBehaviour
{
    public int health;
    public UnityEngine.GameObject explosion;
    public bool shot;
    public UnityEngine.GameObject target;
    public UnityEngine.GameObject[] orb;
    public int damage;


    public buggyCrateTrigger()
    {
        health = 10;
        damage = 3;
    }


    public virtual void Start()
    {
        // The player object must be named "dude" for this lookup to succeed.
        target = UnityEngine.GameObject.Find("dude");
    }


    /// <summary>
    /// Plays the shared boom sound found by name, spawns the explosion and starts the pop tween. It
    /// then waits 0.15 seconds before the pickup appears, so the pop can show.
    /// </summary>
    public virtual System.Collections.IEnumerator fireBreath()
    {
        scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
        UnityEngine.GameObject boomSound;
        boomSound = UnityEngine.GameObject.Find("boomSound");
        boomSound.audio.Play();
        damage = 0;
        shot = true;
        UnityEngine.GameObject boom;
        boom = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
        iTweenEvent.GetEvent(gameObject, "pop").Play();
        yield return new UnityEngine.WaitForSeconds(.15f);
        UnityEngine.GameObject pickup;
        // Random.Range with integer bounds excludes the maximum, so with three orbs the index is
        // 0, 1 or 2; orb needs at least one entry.
        pickup = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(orb[UnityEngine.Random.Range(0, orb.Length)], transform.position, transform.rotation);
        UnityEngine.Object.Destroy(gameObject);
    }


    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        // Once shot, a second player entry during the delay starts no other explosion or pickup.
        if (other.gameObject.CompareTag("Player") && !shot)
        {
            // SendMessage reaches only components on the player object itself, not its children,
            // and it expects a buggyHit receiver there.
            other.gameObject.SendMessage("buggyHit");
            UnityEngine.Debug.Log("hit box trigger with the buggy");
            StartCoroutine_Auto(fireBreath());
        }
    }


    public virtual void Main()
    {
    }
}
