/*
 * An enemy that looks up the "dude" object when it starts, removes itself after 14 seconds, and
 * otherwise dies through one of several hit handlers. baddie2Baddie, snowball and fireBreath
 * subtract damage from health. Once health drops below 1, each sets shot, destroys baddieTrigger,
 * plays its death effects and destroys the enemy. snowball and fireBreath also award points
 * through the scoreKeeper on target. In baddie2Baddie, snowball and mine, a set bomb flag spawns
 * armedBomb in place of the shrink and poof effects.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class mineBoss : MonoBehaviour {
		public bool follows;
		public bool bomb;
		public bool oneWayLeft;
		public bool oneWayRight;
		public bool flightPath;
		public bool boss;
		
		public bool mount;
		/// <summary>
		/// With the default of 1, any hit of damage 1 or more kills: 1 - 1 = 0, which is below 1.
		/// </summary>
		public int health=1;
		public GameObject particlePoof;
		public GameObject armedBomb;
		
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
		public bool ismine;
		
		
		public bool animates=true;
		
		public GameObject target;
		public int smoothTime = 2;
		public float xOffset = 1;
		public float yOffset = 1;
	
		private Transform thisTransform;
		private Vector2 velocity;
		
		
		/// <summary>
		/// Runs as a coroutine, so the Destroy after 14 seconds caps the enemy's lifetime whether
		/// or not it was hit.
		/// </summary>
		public IEnumerator  Start (){
			thisTransform = transform;
			// snowball and fireBreath read the scoreKeeper from this object, so it must be found
			// before they run.
			target = GameObject.Find("dude");
			yield return new WaitForSeconds(14);
			Destroy(gameObject);
		}
		
		public void flyRight () {
		  if (animates) animationTarget.Play ("Take 001");  
		  // A yaw of 270 faces the model right and 90 in flyLeft faces it left.
		  transform.eulerAngles = new Vector3(0, 270, 0);
		}
			
		public void flyLeft () {
		  if (animates) animationTarget.Play ("Take 001");  
		  transform.eulerAngles = new Vector3(0, 90, 0);
		}
		
		
		/// <summary>
		/// The two one-way flags are kept mutually exclusive by walkRight and walkLeft.
		/// </summary>
		public void walkRight(){
			oneWayRight =true;
			oneWayLeft = false;
		}
		
		public void walkLeft(){
			oneWayLeft =true;
			oneWayRight = false;
		}

		
		
		public IEnumerator  baddie2Baddie (int damage){
			baddieHitSound.Play();
			health -= damage;
			// Example: health 3 and damage 2 leave 1, so the enemy survives; the next hit of 2
			// gives -1 and it dies.
			if(health < 1) {
			shot =true;
			// The trigger is removed before any wait, so it is gone while the death effects play.
			Destroy(baddieTrigger);

			if (bomb)
			{
				GameObject bombSpawn = (GameObject)Instantiate (armedBomb, transform.position, Quaternion.identity);
			}

			if (!bomb)
			{
				// Sequence: wait 0.1 s, shrink, flat poof, wait 0.5 s, particle poof, then
				// destroy, so death takes about 0.6 s.
				yield return new WaitForSeconds (0.1f);
				iTweenEvent.GetEvent(self,"shrink").Play();
				
				GameObject poof2 = (GameObject)Instantiate (flatPoof, transform.position, Quaternion.identity);  
				
				yield return new WaitForSeconds(0.5f);
				GameObject poofOne = (GameObject)Instantiate (particlePoof, transform.position, Quaternion.identity);
			}
 
		  	Destroy(gameObject);	
			}
		}
		
		
		public IEnumerator  snowball (int damage){
			scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
			baddieHitSound.Play();
			health -= damage;
			if(health < 1) {
			shot =true;
			Destroy(baddieTrigger);

			if (bomb)
			{
				GameObject bombSpawn = (GameObject)Instantiate (armedBomb, transform.position, Quaternion.identity);
			}

			if (!bomb)
			{
				yield return new WaitForSeconds (0.1f);
				iTweenEvent.GetEvent(self,"shrink").Play();
				
				GameObject poof2 = (GameObject)Instantiate (flatPoof, transform.position, Quaternion.identity);  
				
				yield return new WaitForSeconds(0.5f);
				GameObject poofOne = (GameObject)Instantiate (particlePoof, transform.position, Quaternion.identity);
			}

			// Points are awarded only on death, after the effects have finished.
			scoring.baddiePointBoss();
		  	Destroy(gameObject);	
			}
		}
		
		
		public IEnumerator fireBreath (int damage){
			scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
			baddieHitSound.Play();
			health -= damage;
			if(health < 1) {
				shot =true;
				Destroy(baddieTrigger);
				
				// Unlike the other handlers, bomb is not checked here, and both poofs spawn
				// together after 0.1 s.
				yield return new WaitForSeconds (0.1f);
				GameObject poof2 = (GameObject)Instantiate (flatPoof, transform.position, Quaternion.identity);  
				GameObject poofOne = (GameObject)Instantiate (particlePoof, transform.position, Quaternion.identity);
				scoring.baddiePointBoss();
		  		Destroy(gameObject);	
			}
		}
	

		/// <summary>
		/// Plays the shrink and destroys after one second, without touching health or awarding
		/// points.
		/// </summary>
		public IEnumerator OnDeath(){
			iTweenEvent.GetEvent(self,"shrink").Play();
			yield return new WaitForSeconds(1);
			Destroy(gameObject);	
		}
		
		/// <summary>
		/// Kills at once without reading health or damage.
		/// </summary>
		public void mine (){
			baddieHitSound.Play();
			shot =true;
			if (bomb)
			{
		  		GameObject bombSpawn = (GameObject)Instantiate (armedBomb, transform.position, Quaternion.identity);
			}
			Destroy(gameObject);	

		}
		
		public void Main() {
		}
}
