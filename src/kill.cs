/*
 * Destroys its whole game object whenever OnDeath is called.
 */
using UnityEngine;
using System;

[Serializable]
public class kill : MonoBehaviour {

public kill() {
}

	public virtual void OnDeath() {


    GameObject.Destroy(this.gameObject);

}
	public virtual void Main() {}
}
