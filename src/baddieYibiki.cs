/*
 * Runs one enemy: Start deactivates it unless test is set and finds the player "dude"; Update
 * moves it by the first active mode flag until shot is set; walkLeft and walkRight switch those
 * flags; attack fires shooter after a wind-up; snowball and fireBreath take damage and, below 1
 * health, play death effects, award boss points and destroy it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class baddieYibiki : MonoBehaviour
{
	public bool follows;
	public bool oneWayLeft;
	public bool oneWayRight;
	public bool oneWayStop;
	public bool flightPath;
	public bool boss;
	public bool mount;
	public int health = 1;
	public GameObject particlePoof;
	public GameObject targetA;
	public GameObject targetB;
	public float speed = 0.1f;
	public Rigidbody mover;
	public Animation animationTarget;
	public bool shot;
	public AudioSource baddieHitSound;
	public GameObject self;
	public GameObject flatPoof;
	public GameObject baddieTrigger;
	public GameObject PartBurned;
	public bool test;
	public projectileTurret shooter;
	public bool scorpion;
	public bool yibiki;
	public bool boogers;
	public GameObject target;
	public int smoothTime = 2;
	public float xOffset = 1;
	public float yOffset = 1; // the offset
	private Transform thisTransform; // cached transform
	private Vector2 velocity;
	
	public void Start()
	{
		// Layer 2 gives attack priority over clips on lower layers, such as run.
		animationTarget["attack"].layer = 2;
		if (!(test)) gameObject.SetActiveRecursively(false);
		// store a reference to our transform
		thisTransform = transform;
		target = GameObject.Find("dude");
	if (flightPath)
		{
			animationTarget.animation["run"].speed = 1;
			animationTarget.animation["run"].wrapMode = WrapMode.PingPong;
			animationTarget.animation["attack"].wrapMode = WrapMode.PingPong;
		
		}
	}
	
	/// <summary>
	/// Kind flags are checked separately, so an enemy with several set plays several attacks in
	/// turn; each wait lets the clip wind up before shooter fires.
	/// </summary>
	public IEnumerator attack()

		{
		if (yibiki)
		{
			animationTarget.Play("attack");
			yield return new WaitForSeconds(0.5f);
			shooter.shooting();
		}
		
		if (scorpion)
		{
			animationTarget.Blend("attack");
			yield return new WaitForSeconds(0.8f);
			shooter.shooting();
		}
		
		
		if (boogers)
		{
			animationTarget.Blend("attack");
			yield return new WaitForSeconds(1.5f);
			shooter.shooting();
		}
	}

	/// <summary>
	/// follows wins over every other mode, then oneWayLeft, oneWayRight, oneWayStop and flightPath
	/// in that order, so only the first flag set moves the enemy.
	/// </summary>
	public void Update()
		{if (!shot)

			{	if (follows)
				{
					// Steps smoothTime units per second toward the player's x; smoothTime 2 at a
					// 0.02 s frame gives 0.04. Equal x values leave it still.
					if (target.transform.position.x > this.thisTransform.position.x)
					{
						animationTarget.Play("run");
						transform.position = (transform.position + ( new Vector3 ((smoothTime),0,0) * Time.deltaTime ));
						transform.eulerAngles = new Vector3(0, 90, 0);
					}
					if (target.transform.position.x < this.thisTransform.position.x)
					{

						transform.position = (transform.position + ( new Vector3 (-smoothTime,0,0) * Time.deltaTime ));
						animationTarget.Play("run");
						transform.eulerAngles = new Vector3(0, 270, 0);
					
					}
				
				}
		
		else if (oneWayLeft)

			{
				transform.position = (transform.position + ( new Vector3 (-smoothTime,0,0) * Time.deltaTime ));
				animationTarget.Play("run");
				animationTarget.animation["run"].wrapMode = WrapMode.PingPong;
				animationTarget.animation["run"].speed = 1;
			
			}
			
			else if (oneWayRight)

			{
				transform.position = (transform.position + ( new Vector3 (0,0,0) * Time.deltaTime ));
				transform.position = (transform.position + ( new Vector3 (smoothTime,0,0) * Time.deltaTime ));
				animationTarget.Play("run");
				animationTarget.animation["run"].wrapMode = WrapMode.PingPong;
				// A speed of -1 plays the run clip in reverse.
				animationTarget.animation["run"].speed = -1;
			
			}

		else if (oneWayStop)

			{			
				transform.position = (transform.position + ( new Vector3 (0,0,0) * Time.deltaTime ));
			}		
		
			else if (flightPath)

			{	float lerp = Mathf.Cos(Time.time * speed * 2 * Mathf.PI) * 0.5f + 0.5f;
				// lerp follows a cosine from 1 to 0 and back, gliding between targetA and targetB;
				// speed 0.1 gives a 10 s cycle, on targetA at 0 s and on targetB at 5 s.
				transform.position = targetA.transform.position * lerp
					+ targetB.transform.position * (1 - lerp);
			}
		}
		}
		
		public void flyRight()

			{animationTarget.Play("Take 001");
			transform.eulerAngles = new Vector3(0, 270, 0);}
		
		public void flyLeft()

			{animationTarget.Play("Take 001");
			transform.eulerAngles = new Vector3(0, 90, 0);}
		
		/// <summary>
		/// A scorpion first halts through oneWayStop, waits 0.9 s and cross-fades into run; other
		/// kinds switch direction at once.
		/// </summary>
		public IEnumerator walkRight()

		{ if (scorpion)
		{
			oneWayRight = false;
			oneWayLeft = false;
			oneWayStop = true;
			yield return new WaitForSeconds(0.9f);
			animationTarget.CrossFade("run");
		}
		
		// oneWayStop stays true for a scorpion, but Update tests oneWayRight before it, so the
		// walk still takes over.
		oneWayRight = true;
		oneWayLeft = false;}
		
		public IEnumerator walkLeft()

		{ if (scorpion)
		{
			oneWayRight = false;
			oneWayLeft = false;
			oneWayStop = true;
			yield return new WaitForSeconds(0.9f);
			animationTarget.CrossFade("run");
		}
		
		oneWayLeft = true;
			oneWayRight = false;}

		/// <summary>
		/// Health 3 hit for 1 leaves 2 and only plays the sound; health 1 drops to 0 and runs the
		/// death sequence.
		/// </summary>
		public IEnumerator snowball (int damage)

			{	scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
				baddieHitSound.Play();
				health -= damage;

				if (health < 1)
					{
					// shot halts Update's movement, and the trigger is removed before the waits
					// start.
					shot = true;
					Destroy (baddieTrigger);
					yield return new WaitForSeconds(0.1f);
					iTweenEvent.GetEvent(self, "shrink").Play();
					GameObject poof2 = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
					yield return new WaitForSeconds(0.5f);
					GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
					scoring.baddiePointBoss();
					Destroy (gameObject);}
			}
			
				/// <summary>
				/// Same damage rule as snowball, but a kill spawns all three effects at once,
				/// without the shrink tween.
				/// </summary>
				public IEnumerator fireBreath (int damage)

			{	scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
				baddieHitSound.Play();
				health -= damage;

				if (health < 1)

					{
					shot = true;
					Destroy (baddieTrigger);
					yield return new WaitForSeconds(0.1f);
					GameObject poofBurn = (GameObject)Instantiate(PartBurned, transform.position, Quaternion.identity);
					GameObject poof2 = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
					GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
					scoring.baddiePointBoss();
					Destroy (gameObject);}
			}
			
			
			/// <summary>
			/// Shrinks self and destroys it a second later, with no score or health change.
			/// </summary>
			public IEnumerator OnDeath()
			{
				iTweenEvent.GetEvent(self, "shrink").Play();
				yield return new WaitForSeconds(1);
				Destroy (gameObject);
			}
}
