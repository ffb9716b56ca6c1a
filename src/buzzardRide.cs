/*
 * Fires copies of a projectile on a repeating timer until the object named dude is found 100 units
 * or more away.
 */
using System;
using UnityEngine;

[Serializable]
public class buzzardRide : MonoBehaviour
{
	public bool shot;

	public GameObject projectile;

	public float shootSpeed;

	public float shootRate;

	public float shotStart;

	public AudioSource bulletSound;

	public GameObject poof;

	public GameObject cannonActive;

	public bool miniBoss;

	public bool cannon;

	public bool autoFire;

	public buzzardRide()
	{
		shootSpeed = 0.5f;
		shootRate = 0.5f;
		shotStart = 0.5f;
	}

	public GameObject dude;

	public virtual void Start()
	{
		dude = GameObject.Find("dude");
		if (autoFire)
		{
			shoot();
		}
	}

	/// <summary>
	/// With the default timings the first shot comes 0.5 s after the call and then one every 0.5 s;
	/// calling it again adds a second repeating timer.
	/// </summary>
	public virtual void shoot()
	{
		InvokeRepeating("shooting", shotStart, shootRate);
	}

	public virtual void shooting()
	{
		float distanceToDude;
		if (dude != null)
		{
			distanceToDude = Vector3.Distance(dude.transform.position, transform.position);
			print("Distance to dude: " + distanceToDude);
			// Past 100 units the timer is cancelled, but this call still plays the sound and fires
			// once more; with no dude found, shooting never stops.
			if (!(distanceToDude < 100))
			{
				CancelInvoke("shooting");
			}
		}
		bulletSound.Play();
		GameObject bullet = (GameObject)Instantiate(projectile, transform.position, transform.rotation);
	}
}
