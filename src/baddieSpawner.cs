/*
 * When the player enters the trigger, plays the "boomSound" object's audio and fires a copy of
 * projectile from this transform.
 */
using System;
using UnityEngine;

[Serializable]
public class baddieSpawner : MonoBehaviour
{
	public Rigidbody projectile;
	
	public int blastSpeed;
	public baddieSpawner()
	{
		this.blastSpeed = 5;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
			shoot();
	}
	
	public virtual void shoot()
	{
		GameObject sound = GameObject.Find("boomSound");
		sound.audio.Play();
		Rigidbody clone = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
		// With the default blastSpeed of 5, the clone moves 5 units per second along this object's
		// local right axis.
		clone.velocity = transform.TransformDirection(Vector3.right * blastSpeed);
	}
	
	public virtual void Main()
	{
	}
}
