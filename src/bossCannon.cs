/*
 * Fires a shot each time shoot is called. It clones the projectile rigidbody at this object's
 * position and rotation, launches it, and spawns a poof effect at the same spot.
 */
using UnityEngine;

[System.Serializable]
public class bossCannon : MonoBehaviour
{		
	public Rigidbody projectile;

	public float shootSpeed = 0.5f;
	public float shootRate = 0.5f;
	public float shotStart = 0.5f;		

	public AudioSource bulletSound;

	public GameObject poof;

	public GameObject cannonActive;
		

	public virtual  void  shoot (){
		
		Rigidbody shootClone;
		shootClone = (Rigidbody) Instantiate(projectile, transform.position, transform.rotation);
		// Local +x is turned into world space, so a shootSpeed of 0.5 gives a speed of 0.5 along
		// the cannon's own x axis.
		shootClone.velocity = transform.TransformDirection(Vector3.right * shootSpeed);

		GameObject poofClone;
		poofClone = (GameObject) Instantiate(poof, transform.position, transform.rotation);

	}

}
