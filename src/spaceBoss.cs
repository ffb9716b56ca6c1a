/*
 * Runs a boss fight for a character: it receives hits through snowball, scales and colours a
 * health bar, attacks in sequences started by spaceBossTriggers, and plays a timed death sequence
 * once health falls below 1. The taunt coroutine fires a three-shot volley, drops health to 1 and
 * then refills it through an InvokeRepeating loop of healthUp. The attack routines share the
 * "attack" animation state, rewriting its speed and wrap mode before each use. The projectile
 * fires come from the shared shooter and shooterLoc pairing.
 */
using UnityEngine;
using System.Collections;

// serializable attribute, so we see the variables below in the inspector
[System.Serializable]
public class spaceBoss : MonoBehaviour {
	// polygon guy character's animation
	public Animation animationTarget;
	public projectileTurret shooter;
	public GameObject shooterLoc;
	public GameObject boltPoof;
	/// <summary>
	/// Overwritten with a random value from 1 to 3 at the start of each faceLeft run.
	/// </summary>
	public int attackType = 1;
	public GameObject tuantTrigger;
	public GameObject faceLeftTrigger;
	public GameObject faceRightTrigger;
	public GameObject cam;
    public GameObject twirkle;
    /// <summary>
    /// Kept as an int while maxhealth is a float, so health / maxhealth divides as floats and does
    /// not truncate to 0.
    /// </summary>
    public int health = 100;
    public float maxhealth = 100;
    public GameObject healthBar;
    public GameObject target;
    public GameObject healthSetUp;
    /// <summary>
    /// Explosion spawn points used in dead(); each unsuffixed point is paired with its "a" point
    /// and both fire at the same moment.
    /// </summary>
    public GameObject poo1;
    public GameObject poo2;
    public GameObject poo3;
    public GameObject poo1a;
    public GameObject poo2a;
    public GameObject poo3a;
    public GameObject actualGuy;
    public AudioSource bossMusic;
    public AudioSource keyMusic;
    public GameObject key;
    public GameObject boom;
    public AudioSource bossHit;
    public AudioSource introSound;
    public AudioSource deathSound;
    /// <summary>
    /// Gate for the hit sound, cleared by hitAudio for three seconds after each hit that plays it.
    /// </summary>
    public bool canPlaySound = true;

    /// <summary>
    /// Start runs as a coroutine, so boom is assigned only after the 3-second wait; cam and target
    /// are looked up by name at once.
    /// </summary>
    public virtual IEnumerator Start () {
        cam = GameObject.Find("cam2");
        target = GameObject.Find("dude");
        // set the animation to loop, rather than stopping at the end
        animationTarget.animation["idle"].wrapMode = WrapMode.Loop;
        animationTarget.animation["walk"].speed = 0.7f;
        // play the idle animation
        animationTarget.Play("idle");
        yield return new WaitForSeconds(3);
        boom = GameObject.Find("boomSound2");
    }

    /// <summary>
    /// Applies a hit. Damage always lands, but the hit sound only plays when the cooldown in
    /// hitAudio allows it.
    /// </summary>
    public virtual void snowball(int damage)
    {
        StartCoroutine(hitAudio());
        health -= damage;
        GameObject hitPoof = (GameObject)Instantiate(boltPoof, transform.position, Quaternion.identity);

        // The bar width scales with the square of the health fraction; for example, health 50
        // gives 50 * 0.5 = 25.
        float barWidth = health * (health/maxhealth);
        Vector3 scale = healthBar.transform.localScale;
        scale.x = barWidth;
        healthBar.transform.localScale = scale;

        // Health of exactly 60 matches the first test and stays green, and 30 takes yellow because
        // the yellow test comes before red.
        if (health >= 60) healthBar.renderer.material.color = Color.green;
        else if (health <= 60 && health >= 30) healthBar.renderer.material.color = Color.yellow;
        else if (health <= 30) healthBar.renderer.material.color = Color.red;

        // Health of 0 or less counts as dead. The bar is hidden by zeroing its alpha rather than
        // being disabled. Only the hit that takes health there starts the death sequence.
        if (health < 1)
        {
            Color barColor = healthBar.renderer.material.color;
            barColor.a = 0;
            healthBar.renderer.material.color = barColor;
            // Health + damage is the health before this hit, so the death coroutine starts once:
            // with health 5 and damage 10, -5 + 10 = 5 starts it, and a later hit taking health to
            // -15 gives -5 and does not.
            if (health + damage >= 1) StartCoroutine(dead());
        }
    }


    /// <summary>
    /// Later hits during the 3-second window skip the sound entirely rather than queueing it.
    /// </summary>
    public virtual IEnumerator hitAudio()
    {
        if (canPlaySound)
        {
            canPlaySound = false;
            bossHit.Play();
            yield return new WaitForSeconds(3);
            canPlaySound = true;
        }
    }


    public virtual IEnumerator dead()
    {
        deathSound.Play();
        target.SendMessage("beatSpaceBoss");
        target.SendMessage("invince");
        target.SendMessage("cantMove");
        // This destroys the AudioSource component, not its GameObject.
        Destroy(bossMusic);

        animationTarget.animation.Stop();

        // Disabling both facing triggers means no new faceLeft or faceRight routine is started by
        // them.
        faceLeftTrigger.SetActive(false);
        faceRightTrigger.SetActive(false);

        yield return new WaitForSeconds(0.1f);

        iTweenEvent.GetEvent(gameObject, "shake").Play();

        yield return new WaitForSeconds(2);

        // The explosions are staggered by the waits below; from the start of dead() to disabling
        // the collider takes 0.1 + 2 + 0.5 + 0.2 + 0.3 + 0.2 + 0.3 + 0.5 + 0.5 = 4.6 seconds.
        boom.audio.Play();
        GameObject deadPoof6 = (GameObject)Instantiate(boltPoof, poo2.transform.position, Quaternion.identity);
        GameObject deadPoof6a = (GameObject)Instantiate(boltPoof, poo2a.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(0.5f);

        boom.audio.Play();
        GameObject deadPoof1 = (GameObject)Instantiate(boltPoof, poo1.transform.position, Quaternion.identity);
        GameObject deadPoof1a = (GameObject)Instantiate(boltPoof, poo1a.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(0.2f);

        boom.audio.Play();
        GameObject deadPoof2 = (GameObject)Instantiate(boltPoof, poo2.transform.position, Quaternion.identity);
        GameObject deadPoof2a = (GameObject)Instantiate(boltPoof, poo2a.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(0.3f);

        boom.audio.Play();
        GameObject deadPoof3 = (GameObject)Instantiate(boltPoof, poo3.transform.position, Quaternion.identity);
        GameObject deadPoof3a = (GameObject)Instantiate(boltPoof, poo3a.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(0.2f);

        GameObject deadPoof4 = (GameObject)Instantiate(boltPoof, poo2.transform.position, Quaternion.identity);
        GameObject deadPoof4a = (GameObject)Instantiate(boltPoof, poo2a.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(0.3f);

        boom.audio.Play();
        GameObject deadPoof5 = (GameObject)Instantiate(boltPoof, poo3.transform.position, Quaternion.identity);
        GameObject deadPoof5a = (GameObject)Instantiate(boltPoof, poo3a.transform.position, Quaternion.identity);

        actualGuy.SetActive(false);

        iTweenEvent.GetEvent(key,"keyMove").Play();

        yield return new WaitForSeconds(0.5f);

        keyMusic.Play();

        yield return new WaitForSeconds(0.5f);

        // Turned off only at the very end, so the boss keeps its collider through the whole
        // explosion sequence.
        collider.enabled = false;

        healthSetUp.SetActive(false);

    }

    public virtual void refillHealth()
    {
        // Starts healthUp after 2 seconds and repeats it every 0.01 seconds until healthUp cancels
        // it.
        InvokeRepeating("healthUp", 2, 0.01f);
    }

    public virtual void healthUp()
    {
        Debug.Log("healthUp");
        // Only the bar width is updated here; the bar colour changes only in snowball.
        health += 1;
        float barWidth = health * (health / maxhealth);
        Vector3 scale = healthBar.transform.localScale;
        scale.x = barWidth;
        healthBar.transform.localScale = scale;

        // Refilling from 1 stops after 98 calls at health 99. CancelInvoke with no arguments stops
        // every Invoke on this behaviour.
        if (health >= 99) CancelInvoke();
    }

    public virtual void introJump()
    {
        introSound.Play();
        iTweenEvent.GetEvent(gameObject, "jumpIn").Play();
        iTweenEvent.GetEvent(twirkle, "move").Play();
    }

    public virtual void taunt()
    {
        StartCoroutine(tauntAction());
    }

    public virtual IEnumerator tauntAction()
    {
        // The taunt trigger is switched off first, so the intro taunt can run only once.
        tuantTrigger.SetActive(false);
        animationTarget.animation["attack"].speed = 2;
        animationTarget.animation["attack"].wrapMode = WrapMode.Loop;
        iTweenEvent.GetEvent(cam, "Shake").Play();
        yield return new WaitForSeconds(0.6f);
        iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
        yield return new WaitForSeconds(0.6f);
        animationTarget.CrossFade("attack");
        StartCoroutine(shootThree());
        // The 2.7-second wait covers shootThree, which takes 0.5 + 0.9 + 0.9 = 2.3 seconds to fire
        // its three shots.
        yield return new WaitForSeconds(2.7f);
        animationTarget.CrossFade("idle");
        // The bar is set to health 1, a width of 1 * 0.01 = 0.01, and then grows as refillHealth
        // raises health.
        health = 1;
        float barWidth = health * (health / maxhealth);
        Vector3 scale = healthBar.transform.localScale;
        scale.x = barWidth;
        healthBar.transform.localScale = scale;
        healthSetUp.SetActive(true);
        refillHealth();
    }

    public virtual IEnumerator faceLeft()
    {
        // The integer overload of Random.Range excludes its maximum, so attackType is 1, 2 or 3.
        attackType = Random.Range(1,4);

        yield return new WaitForSeconds(1);

        // Each branch faces left, fires while the attack animation plays, then walks left and
        // returns to idle. Type 1 runs 6.6 seconds with one shot, type 2 runs 7.3 seconds with
        // three fast shots, and type 3 runs 8.1 seconds with two shots.
        if (attackType == 1)
        {
            animationTarget.animation["attack"].speed = 1;
            animationTarget.animation["attack"].wrapMode = WrapMode.Once;
            iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
            yield return new WaitForSeconds(0.6f);
            animationTarget.CrossFade("attack");
            StartCoroutine(shootOne());
            yield return new WaitForSeconds(2);
            animationTarget.CrossFade("walk");
            iTweenEvent.GetEvent(gameObject, "runLeft").Play();
            yield return new WaitForSeconds(3);
            animationTarget.CrossFade("idle");
        }

        if (attackType == 2)
        {
            animationTarget.animation["attack"].speed = 2;
            animationTarget.animation["attack"].wrapMode = WrapMode.Loop;
            iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
            yield return new WaitForSeconds(0.6f);
            animationTarget.CrossFade("attack");
            StartCoroutine(shootThree());
            yield return new WaitForSeconds(2.7f);
            animationTarget.CrossFade("walk");
            iTweenEvent.GetEvent(gameObject, "runLeft").Play();
            yield return new WaitForSeconds(3);
            animationTarget.CrossFade("idle");
        }

        if (attackType == 3)
        {
            animationTarget.animation["attack"].speed = 1;
            animationTarget.animation["attack"].wrapMode = WrapMode.Loop;
            iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
            yield return new WaitForSeconds(0.6f);
            animationTarget.CrossFade("attack");
            StartCoroutine(shootTwo());
            // The 3.5-second wait outlasts shootTwo, which fires at 1 and 2.8 seconds.
            yield return new WaitForSeconds(3.5f);
            animationTarget.CrossFade("walk");
            iTweenEvent.GetEvent(gameObject, "runLeft").Play();
            yield return new WaitForSeconds(3);
            animationTarget.CrossFade("idle");
        }
    }

    /// <summary>
    /// Each shot coroutine runs alongside its caller, spawning the poof effect at shooterLoc and
    /// firing the turret after its delay.
    /// </summary>
    public virtual IEnumerator shootOne()
    {
        yield return new WaitForSeconds(1);
        GameObject clapOne = (GameObject)Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
    }

    public virtual IEnumerator shootTwo()
    {
        yield return new WaitForSeconds(1);
        GameObject clapOne = (GameObject)Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
        yield return new WaitForSeconds(1.8f);
        GameObject clapTwo = (GameObject)Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
    }

    public virtual IEnumerator shootThree()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject clapOne = (GameObject)Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
        yield return new WaitForSeconds(0.9f);
        GameObject clapTwo = (GameObject)Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
        yield return new WaitForSeconds(0.9f);
        GameObject clapThree = (GameObject)Instantiate(boltPoof, shooterLoc.transform.position, Quaternion.identity);
        shooter.shooting();
    }

    /// <summary>
    /// Right-side attack that always uses the single shot. The attack speed and wrap mode are set
    /// before the 1-second wait, unlike faceLeft.
    /// </summary>
    public virtual IEnumerator faceRight()
    {
        animationTarget.animation["attack"].speed = 1;
        animationTarget.animation["attack"].wrapMode = WrapMode.Once;
        yield return new WaitForSeconds(1);
        iTweenEvent.GetEvent(gameObject, "faceRight").Play();
        yield return new WaitForSeconds(0.6f);
        animationTarget.CrossFade("attack");
        StartCoroutine(shootOne());
        yield return new WaitForSeconds(2);
        animationTarget.CrossFade("walk");
        iTweenEvent.GetEvent(gameObject, "runRight").Play();
        yield return new WaitForSeconds(3);
        animationTarget.CrossFade("idle");
    }

    public virtual void Update () {
	
	}
}
