using UnityEngine;
using System.Collections;

[System.Serializable]
public class cameraWithYoffset : MonoBehaviour {

	public float heightOffset = 5;
	public float horOffset;
	// How far the camera is pulled back from its depth in the scene.
	public int zoom;
	public bool following = true;
	public Transform target;
	// What followPlatform1..3 frame.
	public Transform[] platforms;
	// What beat1..4 show, e.g. the door each boss opens.
	public Transform[] beatTargets;
	public float shakeTime;
	// While the player's canOffset is on, the camera looks this far ahead of the way it faces.
	public float lookAhead = 3;
	Transform player;
	PlatformController controller;
	Vector3 shaken;
	float depth;

	public virtual void Start () {
		player = GameObject.Find("dude").transform;
		controller = (PlatformController)player.GetComponent(typeof(PlatformController));
		target = player;
		depth = transform.position.z;
	}

	/// <summary>
	/// The camera follows its target at horOffset beside and heightOffset above it, plus the
	/// look-ahead when the player allows it (facing 0 is right, 1 left); a shake jolts it off that
	/// place for as long as shakeTime lasts.
	/// </summary>
	public virtual void LateUpdate () {
		transform.position -= shaken;
		if (following) {
			float ahead = controller.canOffset ? (controller.facing == 0 ? lookAhead : -lookAhead) : 0;
			transform.position = new Vector3(target.position.x + horOffset + ahead, target.position.y + heightOffset, depth - zoom);
		}
		shaken = Vector3.zero;
		if (shakeTime > 0) {
			shakeTime -= Time.deltaTime;
			shaken = new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0);
		}
		transform.position += shaken;
	}

	public virtual void ZoomOut (int amount) {
		zoom = amount;
	}

	public virtual void ZoomIn () {
		zoom = 0;
	}

	// The runner forms run right, so the camera looks ahead of them.
	public virtual void runner () {
		horOffset = 10;
	}

	// The level-end stage: the camera holds still while the player walks onto it.
	public virtual void Stage () {
		following = false;
	}

	// Cutscenes look to the right at the boss, or to the left at the key.
	public virtual void boss () {
		horOffset = 10;
	}

	public virtual void key () {
		horOffset = -10;
	}

	public virtual void followPlayer () {
		target = player;
		following = true;
		horOffset = 0;
		zoom = 0;
	}

	public virtual void shake () {
		shakeTime = 0.5f;
	}

	// A forced-scroll section carries the camera, so it stops following the player.
	public virtual void forcedScroll () {
		following = false;
	}

	public virtual void follow () {
		following = true;
	}

	public virtual void dontFollow () {
		following = false;
	}

	public virtual void followPlatform1 () {
		target = platforms[0];
	}

	public virtual void followPlatform2 () {
		target = platforms[1];
	}

	public virtual void followPlatform3 () {
		target = platforms[2];
	}

	public virtual IEnumerator beat1 () {
		return showBeat(0);
	}

	public virtual IEnumerator beat2 () {
		return showBeat(1);
	}

	public virtual IEnumerator beat3 () {
		return showBeat(2);
	}

	public virtual IEnumerator beat4 () {
		return showBeat(3);
	}

	/// <summary>
	/// After a boss, the camera shows what its defeat opened for 3 seconds, within the player's
	/// 3.5-second cutscene.
	/// </summary>
	public virtual IEnumerator showBeat (int door) {
		target = beatTargets[door];
		yield return new WaitForSeconds(3);
		target = player;
	}

	// The space boss's 7.5-second defeat is seen from further back.
	public virtual IEnumerator beatSpaceBossCam () {
		ZoomOut(20);
		yield return new WaitForSeconds(7);
		ZoomIn();
	}
}
