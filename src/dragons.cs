/*
 * Runs an enemy: Start hides baddie unless test is set, OnEnable finds the "dude" object and sets
 * up looping or layered animations by type flag, and the damage methods cut health and remove the
 * enemy with effects and a score call. snowball and fireBreath fetch scoreKeeper from the target
 * that OnEnable found, so OnEnable must have run first. attack plays an attack blend and fires the
 * turret after a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class dragons : MonoBehaviour {

	public GameObject baddie; 
	public bool follows;
	public bool bomb;
	public bool oneWayLeft;
	public bool oneWayRight;
	public bool flightPath;
	public bool boss;
	public bool mount;
	public int health;
	public GameObject particlePoof;
	public GameObject armedBomb;
	public GameObject targetA;
	public GameObject targetB;
	public float speed;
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
	public bool animates;
	public bool draccordion;
	public GameObject child;
	public projectileTurret shooter;
	public bool scissors;
	public bool Gablum;
	
	
	//=================Bat Stuff====================
	public GameObject target;
	public int smoothTime;
    public float xOffset;
    public float yOffset;

    private Transform thisTransform;
    private Vector2 velocity;
	
	/// <summary>
	/// Defaults: one hit point, so any damage of 1 or more kills.
	/// </summary>
	public dragons () {
		health = 1;
		speed = 0.1f;
		animates = true;
		smoothTime = 2;
		 xOffset = 1.0f;         //Distance on the x axis to the target
    	 yOffset = 1.0f;         //Distance on the y axis to the target
		
		}
	
	// Use this for initialization
	public void Start () {
	// With test set the enemy stays visible from the start.
	if (!test)
	baddie.SetActiveRecursively(false);	
	
	}
	
	public void OnEnable () {
		// Also stores the target that the damage methods later read scoreKeeper from.
		thisTransform = transform; //Cache our transform as thisTransform, Transform access is slow, caching it as we do here is HIGHLY reccomended
        target = GameObject.Find("dude"); //Find our target
		
		// The animates check applies only to the flight-path and draccordion types; scissors and
		// Gablum loop their animation whatever animates says.
		if (flightPath || draccordion)
		if (animates){
			if (flightPath){
			animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
				transform.eulerAngles = new Vector3(0,270,0);
				
			}
			if (draccordion){
			animationTarget.animation["flyright"].wrapMode = WrapMode.Loop;
			animationTarget.animation["flyleft"].wrapMode = WrapMode.Loop;
			animationTarget.animation["turnright"].wrapMode = WrapMode.Once;
            animationTarget.animation["turnleft"].wrapMode = WrapMode.Once;
            // The attack sits on layer 4, above the turns on layer 3, so an attack overrides a
            // turn while both play.
            animationTarget["attack"].layer = 4;
			animationTarget.animation["turnright"].layer = 3;
			animationTarget.animation["turnleft"].layer = 3;
			animationTarget.Blend("flyright");
			}
		}
		
		if (scissors){
				animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
			animationTarget.Play("Take 001");	
		}
		if (Gablum){
			animationTarget.animation["Take 001"].wrapMode = WrapMode.Loop;
			animationTarget.Play("Take 001");
		}
		
	}
	
		/// <summary>
		/// The one-second wait lets the attack animation start before the shot leaves.
		/// </summary>
		public IEnumerator attack(){
		animationTarget.Blend("attack");
		yield return new WaitForSeconds(1.0f);
		shooter.shooting();
	}
	




	public IEnumerator snowball(int damage){
		scoreKeeper scoring = (scoreKeeper) target.GetComponent(typeof(scoreKeeper));
		baddieHitSound.Play();
		// Health 3 hit by 1 leaves 2 and only the sound plays; health 1 hit by 1 leaves 0, below
		// 1, so the enemy dies.
		health = health - damage;
		if (health < 1){
		shot = true;
		// The trigger goes at once, before any wait, so the dying enemy stops touching the player.
		Destroy(baddieTrigger);
		// A bomb enemy drops an armed bomb with no pause or poof; other enemies shrink, leave a
		// flat poof, then a particle poof half a second later.
		if (bomb){
		GameObject bombSpawn = (GameObject)Instantiate(armedBomb, transform.position,Quaternion.identity);
		}
		if (!bomb){
		yield return new WaitForSeconds(0.1f);
		iTweenEvent.GetEvent(baddie, "shrink").Play();
		GameObject poof = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
		GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
		}
		scoring.baddiePointBoss();
		// Removes baddie, not this component's object, unlike fireBreath and mine.
		Destroy(baddie);
		}
		

	}



	/// <summary>
	/// Unlike snowball, both poofs come together after 0.1 s and the whole object is removed.
	/// </summary>
	public IEnumerator fireBreath(int damage){
		scoreKeeper scoring = (scoreKeeper) target.GetComponent(typeof(scoreKeeper));

		baddieHitSound.Play();
		health = health - damage;
		if (health < 1){
		shot = true;
		Destroy(baddieTrigger);
		yield return new WaitForSeconds(0.1f);
		GameObject poof = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
		GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
		scoring.baddiePointBoss();
		Destroy(gameObject);
		}	

	}
	
	public IEnumerator OnDeath(){
	iTweenEvent.GetEvent(baddie, "shrink").Play();
	yield return new WaitForSeconds(1);
	Destroy(baddie);
	}


	/// <summary>
	/// Skips the health check, so one call always removes the object, dropping an armed bomb first
	/// when bomb is set.
	/// </summary>
	public void mine(){
		baddieHitSound.Play();
		shot = true;
		if (bomb){
		GameObject bombSpawn = (GameObject)Instantiate(armedBomb, transform.position,Quaternion.identity);
		}
		Destroy(gameObject);
	}



	

}
