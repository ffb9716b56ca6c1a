/*
 * On start, it pushes every rigidbody whose collider lies within radius of this object outward
 * with an explosion force of power and an upward modifier of 3.
 */
using UnityEngine;
using System;

[Serializable]
public class explode : MonoBehaviour {
	
	public float radius;
	public float power;
	
	public explode()
	{
		radius = 5.0f;
		power = 10.0f;
	}
	
	// Use this for initialization
	public virtual void Start(){
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere (explosionPos, radius);
		foreach (Collider hit in colliders) {
		    if (!hit)
		        continue;  
		   
		        if(hit.rigidbody)
				hit.rigidbody.AddExplosionForce(power, explosionPos, radius, 3.0f);
			}
	}
	
	public virtual void Main() {}
}
