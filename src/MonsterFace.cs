/*
 * Turns the character toward its horizontal direction and, each frame, chooses a jump, landing,
 * run or directional idle clip from its CharacterController velocity, along with dust and landing
 * particles. The jumped flag makes doJump fire once per airborne spell, and the landing branch
 * resets both jumping and jumped. attack and ApplyDamage are coroutines that toggle flags over a
 * timed wait.
 */
using System;
using UnityEngine;
[Serializable]
public class MonsterFace : MonoBehaviour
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
	public ParticleSystem dustParts;
	public ParticleSystem jumpParts;
	public bool jumped;

	public virtual void Start()
	{
		thisTransform = transform;
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget["jump"].wrapMode = WrapMode.Once;
		animationTarget["jumpLand"].wrapMode = WrapMode.Once;
		animationTarget["attack"].wrapMode = WrapMode.Once;
		animationTarget["jumpLand"].layer = 2;
		animationTarget["attack"].layer = 2;
		animationTarget["jumpLand"].speed = 2f;
	}

	/// <summary>
	/// Setting jumped stops Update from calling this again while still airborne.
	/// </summary>
	public virtual void doJump()
	{
		jumped = true;
		animationTarget.Play("jump");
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
		if (character.velocity.x > 0.2f)
		{
			iTweenEvent.GetEvent(gameObject, "turnRight").Play();
			facing = 0;
		}
		if (character.velocity.x < -0.2f)
		{
			iTweenEvent.GetEvent(gameObject, "turnLeft").Play();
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
			if (!jumped)
			{
				doJump();
			}
		}
		else if (jumping)
		{
			if (character.isGrounded)
			{
				animationTarget.CrossFade("jumpLand");
				jumping = false;
				jumped = false;
				// Landing particles start on the first grounded frame after a jump.
				jumpParts.Play();
			}
		}
		else if (magnitude > 0.3f)
		{
			// Running needs horizontal speed above 0.3, while the dust below needs only above 0;
			// at 0.2 the idle clip plays with dust running.
			animationTarget.CrossFade("run");
		}
		else if (facing == 0)
		{
			animationTarget.CrossFade("idleRight");
		}
		else if (facing == 1)
		{
			animationTarget.CrossFade("idleLeft");
		}
		if (attackanim)
		{
			animationTarget.CrossFade("attack");
		}
		// Dust runs only when grounded and moving, so it stops in the air.
		if ((character.isGrounded && magnitude > 0f))
		{
			dustParts.Play();
		}
		else
		{
			dustParts.Stop();
		}
	}

	/// <summary>
	/// Fades to 30% alpha and ignores further hits for one second before restoring full alpha.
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
