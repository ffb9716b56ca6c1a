/*
 * Runs a rock enemy held in baddie: triggered plays its rise, opening and attack as a timed
 * sequence ending in a camera shake and boom sound, and snowball, when canDie is set, takes damage
 * and destroys baddie with effects and boss points once health falls below 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class baddie_Rock : MonoBehaviour
{
	public GameObject baddie;
	public int health = 1;
	public GameObject particlePoof;
	public float speed = 0.1f;
	public bool canDie = true;
	public Animation animationTarget;
	public bool shot;
	public GameObject flatPoof;
	public GameObject baddieTrigger;
	public AudioSource crumbleSound;
	public projectileTurret shooter;
	public bool canShoot = true;
	public bool stopAnim;
	public ParticleSystem poofs;
	public GameObject cameraObject;
	public GameObject target;

	
		
	private Transform thisTransform; // cached transform
	private Vector2 velocity;
	
	public void Start()
	{
		// store a reference to our transform
		thisTransform = transform;
		target = GameObject.Find("dude");
		cameraObject = GameObject.Find("cam2");
	}	


		/// <summary>
		/// Waits space the steps: 1 s rise with dust, 0.3 s open, 0.3 s idle, 0.4 s attack tween,
		/// then the shake, and the boom 0.25 s after it.
		/// </summary>
		public IEnumerator triggered()
		{
		crumbleSound.Play();
		poofs.Play();
		iTweenEvent.GetEvent(baddie, "up").Play();
		yield return new WaitForSeconds(1);
		animationTarget.animation["idleOpen"].wrapMode = WrapMode.PingPong;
		poofs.Stop();
		animationTarget.Play("open");
		yield return new WaitForSeconds(0.3f);
		animationTarget.Play("idleOpen");
		yield return new WaitForSeconds(0.3f);
		iTweenEvent.GetEvent(baddie, "attack").Play();
		yield return new WaitForSeconds(0.4f);
		cameraWithYoffset camScript = (cameraWithYoffset)cameraObject.GetComponent(typeof(cameraWithYoffset));
		camScript.shake();
		yield return new WaitForSeconds(0.25f);
		GameObject boomSound = GameObject.Find("boomLow");
		boomSound.audio.Play();
		}
		
		
		
	/// <summary>
	/// With canDie false a hit does nothing at all, not even the sound or a health change.
	/// </summary>
	public IEnumerator snowball (int damage)

			{	if (canDie)

				{	scoreKeeper scoring = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
					GameObject crinklesound = GameObject.Find("crinklePop");
					crinklesound.audio.Play();
					health -= damage;

					if (health < 1)

						{shot = true;

						// stopAnim halts the rock's animation before it shrinks.
						if (stopAnim)

							{animationTarget.animation.Stop();}
						Destroy (baddieTrigger);
						yield return new WaitForSeconds(0.1f);
						iTweenEvent.GetEvent(baddie, "shrink").Play();
						GameObject poof2 = (GameObject)Instantiate(flatPoof, transform.position, Quaternion.identity);
						yield return new WaitForSeconds(0.1f);
						GameObject poofOne = (GameObject)Instantiate(particlePoof, transform.position, Quaternion.identity);
						scoring.baddiePointBoss();
						// The destroyed object is baddie, the same one OnDeath removes.
						Destroy (baddie);}
				}
			}
			
			public IEnumerator OnDeath()
			{
				iTweenEvent.GetEvent(baddie, "shrink").Play();
				yield return new WaitForSeconds(1);
				Destroy (baddie);
			}
}
