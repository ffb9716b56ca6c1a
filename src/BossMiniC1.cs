/*
 * Finds "dude" once in Start and chases it; makeStop and makeMove turn the chase off and on,
 * cross-fading to idle or run.
 */
using UnityEngine;

[System.Serializable]
public class BossMiniC1 : MonoBehaviour {

	public Animation animationTarget;
	public float speed = 3;
	public bool canMove = true;
	GameObject target;

	public virtual void Start () {
		target = GameObject.Find("dude");
	}

	// The mini boss walks along x toward the player while it can move.
	public virtual void Update () {
		if (canMove) {
			Vector3 pos = transform.position;
			// MoveTowards never overshoots: at speed 3 and a 0.02 s frame, x steps at most 0.06
			// and lands exactly on the target's x, while y and z stay as they are.
			pos.x = Mathf.MoveTowards(pos.x, target.transform.position.x, speed * Time.deltaTime);
			transform.position = pos;
		}
	}

	public virtual void makeStop () {
		canMove = false;
		animationTarget.CrossFade("idle");
	}

	public virtual void makeMove () {
		canMove = true;
		animationTarget.CrossFade("run");
	}
}
