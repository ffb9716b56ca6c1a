/*
 * A Unity enemy controller whose boolean flags pick the behaviours that run. On enable it finds
 * the player object "dude", sets up the looping animation for the chosen enemy type and starts
 * repeating shot or attack timers; on disable it cancels those timers. Damage arrives through
 * snowball, which lowers health and, once health falls below 1, spawns a bomb or poof effects,
 * awards boss points through the player's scoreKeeper and destroys the baddie object. mine is a
 * kill path that does not use health.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class spaceBaddie : MonoBehaviour
{
	public GameObject baddie;
	public bool bomb;
	public bool flightPath;
	public bool boss;
	public int health = 1;
	public GameObject particlePoof;
	public GameObject armedBomb;
	public float speed = .1f;
	public bool canDie = true;
	public Animation animationTarget;
	public bool shot;
	public GameObject baddieHitSound;
	public GameObject flatPoof;
	public GameObject baddieTrigger;
	public bool test;
	public bool draccordion;
	public projectileTurret shooter;
	public bool scissors;
	public bool twirkle;
	public bool Gablum;
	public bool GablumShort;
	public bool dragon;
	public bool babim;
	public bool canShoot = true;
	public bool snake;
	public bool justShoot;
	public float walkSpeed = 1.0f;
	public bool stopAnim;
	public bool petro;
	public bool theRock;
	public System.Type heartFill = typeof(GameObject);
	public GameObject[] rewards;
	public int smoothTime = 2;

	public GameObject target;
	public float xOffset = 1.0f;
	public float yOffset = 1.0f;
	private Transform thisTransform;
	private Vector2 velocity;

	public virtual void Start()
	{
		// Found by name in the scene; snowball and mine both play its audio.
		baddieHitSound = GameObject.Find("crinklePop");
		if (!test)
			baddie.SetActiveRecursively(false);
	}

	public virtual void OnEnable()
	{
		thisTransform = transform;
		// Looked up again on each enable; snowball reads the scoreKeeper component from this
		// object.
		target = GameObject.Find("dude");
		if (draccordion)
		{
			animationTarget.animation["flyright"].wrapMode = WrapMode.Loop;
			animationTarget.animation["flyleft"].wrapMode = WrapMode.Loop;
			animationTarget.animation["turnright"].wrapMode = WrapMode.Once;
			animationTarget.animation["turnleft"].wrapMode = WrapMode.Once;
			// In the legacy Animation system a higher layer overrides lower ones, so attack (4)
			// overrides the turns (3), and both override the fly loops blended on layer 0.
			animationTarget["attack"].layer = 4;
			animationTarget.animation["turnright"].layer = 3;
			animationTarget.animation["turnleft"].layer = 3;

			animationTarget.Blend("flyright");
		}
		if (scissors)
		{
			animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
			animationTarget.Play("Take 001");
		}
		if (Gablum)
		{
			animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
			animationTarget.Play("Take 001");
		}
		if (GablumShort)
		{
			animationTarget.animation["shortloop"].wrapMode = WrapMode.Loop;
			animationTarget.animation["shortloop"].speed = walkSpeed;
			animationTarget.Play("shortloop");
		}
		if (twirkle)
		{
			shortloop();
		}
		if (petro)
		{
			shortloop();
		}
		if (theRock)
		{
			StartCoroutine(rocksStuff());
		}
		if (dragon)
		{
			if (canShoot)
			{
				// Two timers with the same 6.667 s period, offset by 3.3 s, give two shots per
				// cycle: 1.34, 4.64, 8.007, 11.307 s and so on.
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
			if (canShoot)
			{
			}
		}
		if (snake)
		{
			InvokeRepeating("snakeAttack", 1, 3);
			animationTarget.animation["attack"].layer = 3;
			animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
			animationTarget.Play("Take 001");
		}
		if (justShoot)
			InvokeRepeating("dragonShoot", 1, 3);
	}
	public virtual void stopAll()
	{
	}
	public virtual void OnDisable()
	{
		stopAll();
		if (dragon)
		{
			// CancelInvoke by method name stops both dragonShoot timers at once.
			CancelInvoke("dragonShoot");
		}
		if (babim)
		{
		}
		if (snake)
		{
			CancelInvoke("snakeAttack");
		}
		if (justShoot)
			CancelInvoke("dragonShoot");
	}
	public virtual void shortloop()
	{
		animationTarget.animation["shortloop"].wrapMode = WrapMode.Loop;
		animationTarget.animation["shortloop"].speed = walkSpeed;
		animationTarget.Play("shortloop");
	}
	public virtual IEnumerator rocksStuff()
	{
		animationTarget.animation["idleOpen"].wrapMode = WrapMode.Loop;
		// open plays once; after one second the looping idleOpen replaces it.
		animationTarget.Play("open");
		yield return new WaitForSeconds(1);
		animationTarget.Play("idleOpen");
	}
	public virtual void dragonShoot(){ shooter.shooting(); }
	public virtual void snakeAttack() { animationTarget.Blend("attack"); }
	public virtual IEnumerator attack()
	{
		animationTarget.Blend("attack");
		yield return new WaitForSeconds(1.0f);
		shooter.shooting();
	}

	public virtual IEnumerator snowball(int damage)
	{
		// When canDie is false the hit is ignored completely: no sound and no health loss.
		if (canDie)
		{
			scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
			baddieHitSound.audio.Play();
			// Example: health 3 and damage 1 leaves 2 and the baddie survives; health 1 and damage
			// 1 leaves 0, which is below 1 and starts the death steps.
			health = health - damage;
			if (health < 1)
			{
				shot = true;
				if (stopAnim)
					animationTarget.animation.Stop();
				Destroy(baddieTrigger);
				if (bomb)
				{
					GameObject bombSpawn = (GameObject)Instantiate(armedBomb, transform.position, Quaternion.identity);
				}
				if (!bomb)
				{
					iTweenEvent.GetEvent(baddie, "shrink").Play();
					GameObject poof = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
					// Because of this wait, the non-bomb path scores and destroys the baddie 0.1 s
					// later, while the bomb path does both at once.
					yield return new WaitForSeconds(.1f);
					GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
				}
				scoring.baddiePointBoss();
				Destroy(baddie);
			}
		}
	}
	public virtual IEnumerator OnDeath()
	{
		iTweenEvent.GetEvent(baddie, "shrink").Play();
		// The one-second wait gives the shrink tween time to play before the object is removed.
		yield return new WaitForSeconds(1);
		Destroy(baddie);
	}
	public virtual void mine()
	{
		baddieHitSound.audio.Play();
		shot = true;
		if (bomb)
		{
			GameObject bombSpawn = (GameObject)Instantiate(armedBomb, transform.position, Quaternion.identity);
		}
		// Unlike snowball, this destroys the component's own GameObject rather than baddie and
		// awards no score.
		Destroy(gameObject);
	}
	public virtual void Main()
	{
	}
}
