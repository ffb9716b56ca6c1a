/*
 * Fires a projectile with a poof and a sound when Shoot is called. It then blocks further shots
 * until resetShot re-enables firing after timeToShoot seconds. OnEnable also re-enables firing
 * when the object is turned on again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class projectileSpawner : MonoBehaviour {
		public Rigidbody projectile;
		private bool canJump=true;
		private bool canShoot=true;
		public AudioSource shootSound;
		public bool keyboardEnabled;
		public Animation animationTarget;
		public int blastSpeed=5;
		public GameObject target;

		public bool animates;
		public GameObject poof;
		public float timeToShoot = 0.5F;
		public GameObject flames;
		
		public float delayed;



		

		public void OnEnable(){
			canShoot = true;
		}

		
		public void Start (){
		}
		
		/// <summary>
		/// blowFlames clears canShoot but starts no cooldown, so only Shoot or OnEnable restores
		/// firing.
		/// </summary>
		public void blowFlames ()
			{
			canShoot=false;
			shootSound.Play();
			GameObject spawnedPoof = (GameObject)Instantiate (poof, transform.position, transform.rotation);
			Rigidbody shot = (Rigidbody)Instantiate (projectile, transform.position, transform.rotation);
			// Velocity is along the spawner's local right axis. A blastSpeed of 5 gives 5 units
			// per second.
			shot.velocity = transform.TransformDirection(Vector3.right * blastSpeed);	
		}
		
	

		public void Shoot(){
			if (canShoot)	{
				blowFlames();
				StartCoroutine(resetShot());
			}
		}


		public IEnumerator resetShot(){
			yield return new WaitForSeconds (timeToShoot);
			canShoot = true;
		} 



		public void Main() {}
}
