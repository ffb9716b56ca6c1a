/*
 * Drives a boss or baddie whose movement mode is chosen by inspector flags, and which dies when
 * hits bring its health below one. Start finds the player object named "dude" and sets up looping
 * and layered animations for the flight, dragon-style, scissors and Gablum variants. Unless test
 * is set, Start also deactivates the whole object. Update then moves it each frame until shot
 * becomes true: it chases the player along x, walks one way, or swings between two targets. The
 * snowball and fireBreath coroutines subtract health, and mine removes the object at once. The
 * shot flag these set is what freezes movement while the death effects play.
 */
using System;

[Serializable]
public class bossThatFollows : UnityEngine.MonoBehaviour
{
    public bool follows;
    public bool bomb;
    public int health;
    public UnityEngine.GameObject particlePoof;
    public UnityEngine.GameObject armedBomb;
    public bool oneWayLeft;
    public bool oneWayRight;
    public bool flightPath;
    public UnityEngine.GameObject targetA;
    public UnityEngine.GameObject targetB;
    public float speed;
    public UnityEngine.Rigidbody mover;
    public UnityEngine.Animation animationTarget;
    public bool shot;
    public UnityEngine.AudioSource baddieHitSound;
    public UnityEngine.GameObject self;
    public UnityEngine.GameObject flatPoof;
    public UnityEngine.GameObject baddieTrigger;
    public UnityEngine.GameObject PartBurned;
    public bool test;
    public bool ismine;
    public bool boss;
    public bool animates;
    public bool mount;
    public bool draccordion;
    public UnityEngine.GameObject child;
    public projectileTurret shooter;
    public bool scissors;
    public bool Gablum;
    public float xOffset;
    public float yOffset;

    public bossThatFollows()
    {
        // The default health of 1 means a single hit of damage 1 kills it: 1 - 1 = 0, which is
        // below 1.
        health = 1;
        speed = 0.1f;
        animates = true;
        xOffset = 1f;
        yOffset = 1f;
    }


    public virtual void Start()
    {
        // Deactivating also fires OnDisable, which stops the animation, and nothing in this class
        // activates the object again.
        if (!test)
            gameObject.SetActiveRecursively(false);
        thisTransform = transform;
        // The player must exist under this exact name when Start runs, because Update and the
        // damage coroutines read this reference for position and scoring.
        target = UnityEngine.GameObject.Find("dude");
        if(flightPath || draccordion)
            if (animates && flightPath)
            {
                animationTarget.animation["Take 001"].wrapMode = UnityEngine.WrapMode.Loop;
                transform.eulerAngles = new UnityEngine.Vector3(0, 270, 0);
            }
        if (animates && draccordion)
        {
            animationTarget.animation["flyright"].wrapMode = UnityEngine.WrapMode.Loop;
            animationTarget.animation["flyleft"].wrapMode = UnityEngine.WrapMode.Loop;
            animationTarget.animation["turnright"].wrapMode = UnityEngine.WrapMode.Once;
            animationTarget.animation["turnleft"].wrapMode = UnityEngine.WrapMode.Once;
            // Higher animation layers take precedence, so attack on layer 4 plays over the turn
            // clips on layer 3, and both play over the looping fly clips on the default layer.
            animationTarget["attack"].layer = 4;
            animationTarget.animation["turnright"].layer = 3;
            animationTarget.animation["turnleft"].layer = 3;
            animationTarget.Blend("flyright");
        }
        if (scissors)
        {
            animationTarget.animation["Take 001"].wrapMode = UnityEngine.WrapMode.Loop;
            animationTarget.Play("Take 001");
        }

        if(Gablum)
        {
            animationTarget.animation["Take 001"].wrapMode = UnityEngine.WrapMode.Loop;
            animationTarget.Play("Take 001");
        }
    }


    public virtual void OnDisable()
    {
        animationTarget.Stop();
    }


    /// <summary>
    /// Used as horizontal speed in units per second; Update scales it by deltaTime.
    /// </summary>
    public int smoothTime = 2;
    private UnityEngine.Transform thisTransform;
    private UnityEngine.Vector2 velocity;
    public UnityEngine.GameObject target;

    public virtual void Update()
    {
        // Once a death path sets shot, every movement mode stops, so the death effects play in
        // place.
        if (!shot)
        {
            // The modes are exclusive by priority: follows wins over oneWayLeft, then oneWayRight,
            // then the two-target swing, so walkLeft and walkRight change nothing while follows is
            // true.
            if (follows)
            {
                // If the player is at exactly the same x, neither branch runs and the boss stays
                // still.
                if (target.transform.position.x > thisTransform.position.x)
                {
                    if (animates)
                        animationTarget.Play("run");
                    transform.position = transform.position + new UnityEngine.Vector3(smoothTime, 0, 0) * UnityEngine.Time.deltaTime;
                    transform.eulerAngles = new UnityEngine.Vector3(0, 90, 0);
                }
                if (target.transform.position.x < thisTransform.position.x)
                {
                    transform.position = transform.position + new UnityEngine.Vector3(-smoothTime, 0, 0) * UnityEngine.Time.deltaTime;
                    animationTarget.Play("run");
                    transform.eulerAngles = new UnityEngine.Vector3(0, 270, 0);
                }
            }
            else if (oneWayLeft)
            {
                transform.position = transform.position + new UnityEngine.Vector3(-smoothTime, 0, 0) * UnityEngine.Time.deltaTime;
                if (animates)
                animationTarget.Play("run");
                // The facing tween is started again on every frame while the boss walks left.
                iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
            }
            else if (oneWayRight)
            {
                transform.position = transform.position + new UnityEngine.Vector3(smoothTime, 0, 0) * UnityEngine.Time.deltaTime;
                if (animates)
                animationTarget.Play("run");
                iTweenEvent.GetEvent(gameObject, "faceRight").Play();
            }
            else if ((flightPath) || (draccordion))
            {
                // This is a cosine-eased swing in which mixer runs from 1 to 0 and back once every
                // 1/speed seconds. With speed 0.1, mixer is 1 at time 0 and the boss sits on
                // targetA. At time 5 the cosine is -1, so mixer is 0 and the boss sits on targetB.
                float mixer = UnityEngine.Mathf.Cos(UnityEngine.Time.time * speed * 2 * UnityEngine.Mathf.PI) * 0.5f + 0.5f;
                transform.position = targetA.transform.position * mixer + targetB.transform.position * (1 - mixer);
            }
        }
    }


    public virtual void flyRight()
    {
        if (animates)
            animationTarget.Play("Take 001");
        transform.eulerAngles = new UnityEngine.Vector3(0, 270, 0);
    }


    public virtual void flyLeft()
    {
        if (animates)
            animationTarget.Play("Take 001");
        transform.eulerAngles = new UnityEngine.Vector3(0, 90, 0);
    }


    public virtual void dragonRight()
    {
        // Turns the child through its iTween event named turn0, so the child must carry that
        // event.
        iTweenEvent.GetEvent(child, "turn0").Play();
    }


    public virtual void dragonLeft()
    {
        iTweenEvent.GetEvent(child, "turn180").Play();
    }


    public virtual System.Collections.IEnumerator attack()
    {
        // Blending on layer 4 lets the attack clip play over the flight loop, and the projectile
        // fires one second later through shooter.
        animationTarget.Blend("attack");
        yield return new UnityEngine.WaitForSeconds(1);
        shooter.shooting();
    }


    public virtual void walkRight()
    {
        // Clearing the opposite flag matters because Update checks oneWayLeft before oneWayRight.
        oneWayRight = true;
        oneWayLeft = false;
    }


    public virtual void walkLeft()
    {
        oneWayLeft = true;
        oneWayRight = false;
    }


    public virtual System.Collections.IEnumerator snowball(int damage)
    {
        scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
        baddieHitSound.Play();
        // Health below 1 kills. With health 3, hits of 1 leave 2, 1 and then 0, so the third hit
        // runs the death path; surviving hits only play the sound.
        health -= damage;
        if (health < 1)
        {
            // shot freezes Update movement during the delays below.
            shot = true;
            UnityEngine.Object.Destroy(baddieTrigger);
            // The bomb variant spawns armedBomb at once and skips the shrink and poof effects,
            // while the non-bomb path takes about 0.6 seconds before scoring.
            if (bomb)
            {
                UnityEngine.GameObject bombSpawn;
                bombSpawn = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(armedBomb, transform.position, UnityEngine.Quaternion.identity);
            }
            if (!bomb)
            {
                yield return new UnityEngine.WaitForSeconds(.1f);
                iTweenEvent.GetEvent(self, "shrink").Play();
                UnityEngine.GameObject poof2;
                poof2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(flatPoof, transform.position, UnityEngine.Quaternion.identity);
                yield return new UnityEngine.WaitForSeconds(.5f);
                UnityEngine.GameObject poofOne;
                poofOne = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(particlePoof, transform.position, UnityEngine.Quaternion.identity);
            }
            // Both paths score and remove the object only after their effects have spawned.
            scoring.baddiePointBoss();
            UnityEngine.Object.Destroy(gameObject);
        }
    }


    /// <summary>
    /// This uses the same health rule as snowball, but has no bomb case, and both poofs spawn
    /// together after 0.1 seconds.
    /// </summary>
    public virtual System.Collections.IEnumerator fireBreath(int damage)
    {
        scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
        baddieHitSound.Play();
        health -= damage;
        if (health < 1)
        {
            shot = true;
            UnityEngine.Object.Destroy(baddieTrigger);
            yield return new UnityEngine.WaitForSeconds(.1f);
            UnityEngine.GameObject poof2;
            poof2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(flatPoof, transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.GameObject poofOne;
            poofOne = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(particlePoof, transform.position, UnityEngine.Quaternion.identity);
            scoring.baddiePointBoss();
            UnityEngine.Object.Destroy(gameObject);
        }
    }


    public virtual System.Collections.IEnumerator OnDeath()
    {
        // The one-second wait lets the shrink tween play before the object is destroyed.
        iTweenEvent.GetEvent(self, "shrink").Play();
        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.Object.Destroy(gameObject);
    }


    /// <summary>
    /// Removal is immediate: unlike snowball, this ignores health, waits for nothing and awards no
    /// boss points.
    /// </summary>
    public virtual void mine()
    {
        baddieHitSound.Play();
        shot = true;
        if (bomb)
        {
            UnityEngine.GameObject bombSpawn;
            bombSpawn = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(armedBomb, transform.position, UnityEngine.Quaternion.identity);
        }
        UnityEngine.Object.Destroy(gameObject);
    }


    public virtual void Main()
    {
    }
}
