/*
 * Turns the character toward its horizontal direction of travel and picks its animation each frame
 * from its CharacterController velocity. Facing is set first, so the idle branch later in the same
 * Update uses the fresh direction. The jumping field carries across frames so landing plays on the
 * first grounded frame. waterSpeed and fallSpeed toggle inwater, which Update turns into the hor
 * value.
 */
using System;
using UnityEngine;
[Serializable]
public class DragonFace : MonoBehaviour
{
	public bool takeDamage;
	public int hor;
	public GameObject charMesh;
	public bool inwater;
	public Animation animationTarget;
	public float maxForwardSpeed = 6f;
	public float maxBackwardSpeed = 3f;
	public float maxSidestepSpeed = 4f;
	public int facing;
	public CharacterController character;
	private Transform thisTransform;
	private bool jumping;
	private int minUpwardSpeed = 2;
	public bool attackanim;
	public GameObject shooter;
	public bool suit;

	public virtual void Start()
	{
		thisTransform = transform;
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget["land"].wrapMode = WrapMode.Once;
		animationTarget["attack"].wrapMode = WrapMode.Once;
		animationTarget["land"].layer = 2;
		animationTarget["attack"].layer = 2;
		animationTarget["land"].speed = 2f;
		// Only with suit set does the attack clip run at double speed.
		if (suit)
		{
			animationTarget["attack"].speed = 2f;
		}
	}

	public virtual System.Collections.IEnumerator attack()
	{
		attackanim = true;
		yield return new WaitForSeconds(0.1f);
		attackanim = false;
	}

	public virtual void waterSpeed(int waterSpeed)
	{
		inwater = true;
	}

	public virtual void fallSpeed()
	{
		inwater = false;
	}

	public virtual void Update()
	{
		// hor is 35 only while in water and airborne; otherwise it is 0.
		if (inwater)
		{
			if (!character.isGrounded)
			{
				hor = 35;
			}
			else if (character.isGrounded)
			{
				hor = 0;
			}
		}
		else
		{
			hor = 0;
		}
		// Speeds within ±0.2 leave facing unchanged, so stopping keeps the last direction; e.g. vx
		// 0.1 after moving left still gives idleleft.
		if (character.velocity.x > 0.2f)
		{
			iTweenEvent.GetEvent(gameObject, "turnRight").Play();
			// The shooter's yaw follows facing: 0 degrees for right, 180 for left.
			shooter.gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			facing = 0;
		}
		if (character.velocity.x < -0.2f)
		{
			iTweenEvent.GetEvent(gameObject, "turnLeft").Play();
			shooter.gameObject.transform.eulerAngles = new Vector3(0f, 180f, 0f);
			facing = 1;
		}
		Vector3 velocity = character.velocity;
		Vector3 flatVelocity = velocity;
		flatVelocity.y = 0f;
		float magnitude = flatVelocity.magnitude;
		float upwardSpeed = Vector3.Dot(thisTransform.up, velocity);
		if (!character.isGrounded && upwardSpeed != 0f)
		{
			jumping = true;
			// Play switches to the jump clip without blending, unlike the other branches.
			animationTarget.Play("jump");
		}
		else if (jumping)
		{
			if (character.isGrounded)
			{
				animationTarget.CrossFade("land");
				jumping = false;
			}
		}
		else if (magnitude > 0f)
		{
			animationTarget.CrossFade("run");
		}
		else if (facing == 0)
		{
			animationTarget.CrossFade("idle");
		}
		else if (facing == 1)
		{
			animationTarget.CrossFade("idleleft");
		}
		if (attackanim)
		{
			animationTarget.CrossFade("attack");
		}
	}

	/// <summary>
	/// Fades to 30% alpha and blocks further damage for one second, then restores full alpha.
	/// </summary>
	public virtual System.Collections.IEnumerator ApplyDamage()
	{
		if (takeDamage)
		{
			Color fadedColor = charMesh.renderer.material.color;
			fadedColor.a = 0.3f;
			charMesh.renderer.material.color = fadedColor;
			takeDamage = false;
			yield return new WaitForSeconds(1f);
			takeDamage = true;
			Color restoredColor = charMesh.renderer.material.color;
			restoredColor.a = 1f;
			charMesh.renderer.material.color = restoredColor;
		}
	}

	public virtual void Main()
	{
	}
}
