/*
 * shoot schedules repeated calls to shooting after shotStart seconds and then every shootRate
 * seconds, and dontShoot cancels them. autoFire starts this on enable. Action fires one extra shot
 * and plays the cannon's fire event.
 */
using UnityEngine;

[System.Serializable]
public class projectileTurret : MonoBehaviour {
		public bool shot;
		public	Rigidbody projectile;
		public float shootSpeed = 0.5F;
		public float shootRate = 0.5F;
		public float shotStart = 0.5F;
		public GameObject poof;

		
		public GameObject cannonActive;
		public bool miniBoss;
		public bool cannon;

		public bool autoFire;



		public void OnEnable() {
			if (autoFire)
				shoot();
		}


		public void shoot() {
			// Each call adds another repeating schedule; dontShoot cancels all of them together.
			InvokeRepeating("shooting", shotStart, shootRate);
		}
		




		public void shooting() {
		Debug.Log ("started baby squids");
		// Setting shot stops spawning but keeps the repeating call running.
		if (!shot){
		   Rigidbody clone = null;
		   clone = (Rigidbody)Instantiate (projectile, transform.position, transform.rotation);
		   // A shootSpeed of 0 or less leaves the clone's velocity as spawned.
		   if (shootSpeed > 0)
				clone.velocity = transform.TransformDirection(Vector3.right * shootSpeed);
			}
		}

		public void dontShoot() {
			CancelInvoke("shooting");
		}
		

		public void Action() {
			Rigidbody clone = null;
			iTweenEvent.GetEvent(cannonActive,"fire").Play();
		   clone = (Rigidbody)Instantiate (projectile, transform.position, transform.rotation);
			// Action sets velocity without the shootSpeed check used in shooting.
			clone.velocity = transform.TransformDirection(Vector3.right * shootSpeed);
		}


		public void Main() {}
}
