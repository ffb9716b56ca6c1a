/*
 * Drives one enemy: OnEnable picks its looping animations and repeating shots from the boolean
 * type flags, and the hit handlers lower health and remove the enemy once health falls below 1.
 * Start hides the baddie object unless test is set. OnEnable also looks up the object named
 * "dude", whose scoreKeeper the death paths credit, so snowball and fireBreath need OnEnable to
 * have run first. Repeating invokes started in OnEnable are cancelled in OnDisable, after the
 * overridable stopAll hook runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Gablum : MonoBehaviour
{
    /// <summary>
    /// Root object of the enemy: Start deactivates it, and snowball and OnDeath destroy it, while
    /// fireBreath and mine destroy this component's own GameObject instead.
    /// </summary>
    public GameObject baddie;
    public bool follows = false;
    public bool bomb = false;
    public bool oneWayLeft = false;
    public bool oneWayRight = false;
    public bool flightPath = false;
    public bool boss = false;
    public bool mount = false;
    /// <summary>
    /// snowball and fireBreath subtract their damage argument and kill at any value below 1, so the
    /// default of 1 dies to one hit of damage 1.
    /// </summary>
    public int health = 1;
    public GameObject particlePoof;
    public GameObject armedBomb;
    public GameObject targetA;
    public GameObject targetB;
    public float speed = 0.1f;
    public bool canDie = true;
    public Rigidbody mover;
    public Animation animationTarget;
    public bool shot;
    public AudioSource baddieHitSound;
    public GameObject self;
    public GameObject flatPoof;
    public GameObject baddieTrigger;
    public GameObject PartBurned;
    public bool test;
    public bool ismine;
    public bool animates = true;
    public bool draccordion;
    public GameObject child;
    /// <summary>
    /// Fires through shooting() for dragonShoot and attack, so it must be set when dragon with
    /// canShoot, or justShoot, is on.
    /// </summary>
    public projectileTurret shooter;
    public bool scissors;
    public bool xl;
    public bool GablumShort;
    public bool dragon;
    public bool babim;
    public bool canShoot = true;
    public bool snake;
    public bool justShoot;
    public float walkSpeed = 1.0f;
    public bool stopAnim;
    /// <summary>
    /// Overwritten in OnEnable by the object named "dude"; its scoreKeeper receives the kill
    /// points.
    /// </summary>
    public GameObject target;
    public int smoothTime = 2;
    public float xOffset = 1.0f;
    public float yOffset = 1.0f;

    private Transform thisTransform;
    private Vector2 velocity;

    public virtual void Start()
    {
        if (!test)
            baddie.SetActiveRecursively(false);

    }

    public virtual void OnEnable()
    {
        thisTransform = transform;
        target = GameObject.Find("dude");

        if (flightPath || draccordion)
        {
            if (animates)
                if (flightPath)
                {
                    animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
                    transform.eulerAngles = new Vector3(0, 270, 0);
                }

            if (animates)
            {
                if (draccordion)
                {
                    animationTarget.animation["flyright"].wrapMode = WrapMode.Loop;
                    animationTarget.animation["flyleft"].wrapMode = WrapMode.Loop;
                    animationTarget.animation["turnright"].wrapMode = WrapMode.Once;
                    animationTarget.animation["turnleft"].wrapMode = WrapMode.Once;
                    // Attack on layer 4 overrides the turns on layer 3, which override the looping
                    // flights; turns play once, so when one ends the flight beneath shows again.
                    animationTarget["attack"].layer = 4;
                    animationTarget.animation["turnright"].layer = 3;
                    animationTarget.animation["turnleft"].layer = 3;
                    animationTarget.Blend("flyright");
                }
            }
        }

        if (scissors)
        {
            animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
            animationTarget.Play("Take 001");
        }
        if (xl)
        {
            animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
            animationTarget.Play("Take 001");
        }
        if (GablumShort)
        {
            animationTarget.animation["shortloop"].wrapMode = WrapMode.Loop;
            // walkSpeed scales playback, e.g. 2 plays the walk loop at double rate.
            animationTarget.animation["shortloop"].speed = walkSpeed;
            animationTarget.Play("shortloop");
        }

        if (dragon)
        {
            if (canShoot)
            {
                // Two invokes share a 6.667 s period offset by 3.3 s, giving shots at 1.34, 4.64,
                // 8.007, 11.307 s and so on.
                InvokeRepeating("dragonShoot", 1.34f, 6.667f);
                InvokeRepeating("dragonShoot", 4.64f, 6.667f);
            }

            animationTarget.animation["flyloop"].wrapMode = WrapMode.Loop;
            animationTarget.Play("flyloop");
        }
        if (babim)
        {
            animationTarget.animation["flyloop"].wrapMode = WrapMode.Loop;
            animationTarget.Play("flyloop");
        }
        if (snake)
        {
            // Every 3 s from 1 s after enabling; attack sits on layer 3 so each blend plays over
            // the looping Take 001.
            InvokeRepeating("snakeAttack", 1, 3);
            animationTarget.animation["attack"].layer = 3;
            animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
            animationTarget.Play("Take 001");
        }
        if (justShoot)
            InvokeRepeating("dragonShoot", 1, 3);
    }

    /// <summary>
    /// Empty here; being virtual, an override runs at the start of OnDisable.
    /// </summary>
    public virtual void stopAll()
    {
    }

    public virtual void OnDisable()
    {
        stopAll();
        if (dragon)
            CancelInvoke("dragonShoot");
        if (snake)
            CancelInvoke("snakeAttack");
        if (justShoot)
            CancelInvoke("dragonShoot");

    }

    public virtual void dragonShoot()
    {
        shooter.shooting();
    }

    public virtual void snakeAttack()
    {
        animationTarget.Blend("attack");
    }

    /// <summary>
    /// Blends the attack clip, then fires one second later; it must be started with StartCoroutine.
    /// </summary>
    public virtual IEnumerator attack()
    {
        animationTarget.Blend("attack");
        yield return new WaitForSeconds(1);
        shooter.shooting();
    }

    /// <summary>
    /// Example: health 3 and damage 1 leaves 2 and only plays the hit sound; health 1 and damage 1
    /// reaches 0 and starts the death sequence.
    /// </summary>
    public virtual IEnumerator snowball(int damage)
    {
        if (canDie)
        {
            scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
            baddieHitSound.Play();
            health -= damage;
            if (health < 1)
            {
                shot = true;
                if (stopAnim)
                    animationTarget.animation.Stop();

                // The trigger goes before any wait, so it is already gone while the death effects
                // play.
                Destroy(baddieTrigger);
                if (bomb)
                {
                    GameObject bombSpawn = (GameObject)Instantiate(armedBomb, transform.position, Quaternion.identity);
                }

                if (!bomb)
                {
                    // Timeline after death: shrink and flat poof at 0.1 s, particle poof at 0.6 s,
                    // then scoring and removal.
                    yield return new WaitForSeconds(0.1f);
                    iTweenEvent.GetEvent(baddie, "shrink").Play();
                    var poof = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
                    yield return new WaitForSeconds(0.5f);
                    var poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
                }
                scoring.baddiePointBoss();
                Destroy(baddie);
            }
        }
    }

    /// <summary>
    /// Like snowball but ignores canDie, has no bomb branch and spawns both poofs together.
    /// </summary>
    public virtual IEnumerator fireBreath(int damage)
    {
        scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
        baddieHitSound.Play();
        health -= damage;
        if (health < 1)
        {
            shot = true;
            Destroy(baddieTrigger);
            yield return new WaitForSeconds(0.1f);
            var poof = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
            var poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
            scoring.baddiePointBoss();
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Shrinks baddie and removes it one second later, with no effects or scoring.
    /// </summary>
    public virtual IEnumerator OnDeath()
    {
        iTweenEvent.GetEvent(baddie, "shrink").Play();
        yield return new WaitForSeconds(1);
        Destroy(baddie);
    }

    /// <summary>
    /// Instant kill with no health check or score; a bomb enemy still leaves its armed bomb.
    /// </summary>
    public virtual void mine()
    {
        baddieHitSound.Play();
        shot = true;
        if (bomb)
        {
            GameObject bombSpawn = (GameObject)Instantiate(armedBomb, transform.position, Quaternion.identity);
        }
        Destroy(gameObject);
    }
}
