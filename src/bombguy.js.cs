/*
 * An enemy that walks back and forth using repeating iTween walk and turn events, and blows itself
 * up 5 s after spawning by leaving a flat poof and an armedBomb prefab in its place. snowball
 * subtracts damage from health. At zero, a normalguy shrinks, awards boss points and is destroyed,
 * while a bomb one calls blowUp. The target found as "dude" supplies the scoreKeeper.
 */
using UnityEngine;
using System.Collections;

public class bombguy : MonoBehaviour {

	public bool flightPath;
	public bool boss;
	public bool mount;
	public int health = 1;
	public GameObject particlePoof; 
	private Transform thisTransform;
	public GameObject CharToTurn;
	public Rigidbody mover;
	public Animation animationTarget;
	public bool shot;
	public AudioSource baddieHitSound;
	public GameObject self;
	public GameObject flatPoof;
	public bool walkright;
	public bool walkleft;
	public bool stab;
	public bool normalguy;
	public bool bomb;
	public GameObject armedBomb;
	
	public GameObject target;
	public int smoothTime = 2;
	public float xOffset = 1f;
	public float yOffset = 1f;
	private Vector2 velocity;
	
	
	
	
	
	
	
	
	public virtual IEnumerator Start () {
		thisTransform = transform;
		target = GameObject.Find("dude");
		// The first right walk comes at 2 s and the first left at 5 s, and each then repeats every
		// 6 s. Destroying the object in blowUp stops both.
		InvokeRepeating("turnleft", 5,6);
 		InvokeRepeating("turnRight", 2,6);
		
		yield return new WaitForSeconds(5);
		blowUp();
		
		
	}
	
  public virtual void turnRight(){
	animationTarget.Play("walk");
	iTweenEvent.GetEvent(gameObject, "walkRight").Play();
	iTweenEvent.GetEvent(CharToTurn, "turnRight").Play();
  }

  public virtual void turnleft()
  {
	iTweenEvent.GetEvent(gameObject, "walkLeft").Play();
	iTweenEvent.GetEvent(CharToTurn, "turnLeft").Play();
  }
	
	//If baddie is shot, play the hit sound and check if it has any remaining life	  
	public virtual IEnumerator snowball(int damage)
	{
		scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
		baddieHitSound.Play();
		// With the default health of 1, one hit of damage 1 leaves 0, which is below 1, so a
		// single bolt kills it.
		health -= damage;
		if (health < 1) 
		{	
			shot = true;	
			yield return new WaitForSeconds(.1f);
			if(normalguy){
				iTweenEvent.GetEvent(self, "shrink").Play();
				// The normalguy death takes 0.6 s in total: 0.1 s, then the shrink and flat poof,
				// then 0.5 s before the final poof, score and destroy.
				GameObject poof2 = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
				yield return new WaitForSeconds(.5f);
				GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
				scoring.baddiePointBoss();
				Destroy (gameObject);}
			
			// If both normalguy and bomb are set, blowUp still runs after the normalguy branch.
			// Destroy only takes effect at the end of the frame, so the bomb spawns as well.
			if(bomb)
			blowUp();
		}
	}
	
	//spawn armedBomb animation at current location, then explode
	public virtual void blowUp(){
	
		GameObject poof = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
		GameObject spawnBomb = (GameObject) Instantiate(armedBomb, transform.position, Quaternion.identity);
		Destroy (gameObject);
	
	}
	
	 
	 
	/// <summary>
	/// Plays the shrink tween on self and destroys the object one second later.
	/// </summary>
	public virtual IEnumerator OnDeath()
	{	
		iTweenEvent.GetEvent(self, "shrink").Play();
		yield return new WaitForSeconds(1);
		Destroy (gameObject);
		
		
	}
	
	 
}
