/*
 * Picks the character's animation and dust effect each frame from its CharacterController
 * velocity, and provides coroutines for a short attack flag and a one-second damage fade. Update
 * chooses one base clip in priority order: airborne jump, then landing, then run, then idle. The
 * attack flag then crossfades over whichever clip was chosen. The jumping field carries across
 * frames so the landing clip fires on the first grounded frame.
 */
using System;
using UnityEngine;
[Serializable]
public class Buggy : MonoBehaviour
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
	public ParticleSystem dust;

	public virtual void Start()
	{
		thisTransform = transform;
		animationTarget.wrapMode = WrapMode.Loop;
		// jumpland plays once, on a higher layer and at double speed, so it briefly overrides the
		// looping clips.
		animationTarget["jumpland"].wrapMode = WrapMode.Once;
		animationTarget["run"].wrapMode = WrapMode.Loop;
		animationTarget["jumpland"].layer = 2;
		animationTarget["jumpland"].speed = 2f;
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
		Vector3 velocity = character.velocity;
		Vector3 flatVelocity = velocity;
		flatVelocity.y = 0f;
		float magnitude = flatVelocity.magnitude;
		float upwardSpeed = Vector3.Dot(thisTransform.up, velocity);
		// Any nonzero vertical speed off the ground counts as a jump, whether rising or falling.
		if (!character.isGrounded && upwardSpeed != 0f)
		{
			dust.Stop();
			jumping = true;
			animationTarget.CrossFade("jump");
		}
		else if (jumping)
		{
			if (character.isGrounded)
			{
				animationTarget.CrossFade("jumpland");
				jumping = false;
			}
		}
		else if (magnitude > 0f)
		{
			animationTarget.CrossFade("run");
			dust.Play();
		}
		else if (facing == 0)
		{
			animationTarget.CrossFade("idle");
			dust.Stop();
		}
		else if (facing == 1)
		{
			animationTarget.CrossFade("idle");
			dust.Stop();
		}
		if (attackanim)
		{
			animationTarget.CrossFade("attack");
		}
	}

	/// <summary>
	/// Fades the mesh to 30% alpha and clears takeDamage for one second, so hits in that window are
	/// ignored.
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
