/*
 * Moves this object to closeLocation's position once, when the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class tutCloseButton : MonoBehaviour{

	public Transform closeLocation;
	
	public virtual void Start() {
		transform.position = closeLocation.position;	
	}

	public virtual void Main() {
	}
}
