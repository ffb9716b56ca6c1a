/*
 * Picks the character's body animation each frame from its CharacterController velocity. It plays
 * land once after a jump, cross-fades to run while moving and plays idle when still. OnEndGame
 * disables the component, so Update stops changing animations.
 */
using UnityEngine;
using System;

[Serializable]
public class guyAnimation : MonoBehaviour {
	
	public Animation animationTarget;
	
	public float maxForwardSpeed;
	public float maxBackwardSpeed;
	public float maxSidestepSpeed;
	public CharacterController character;
	private Transform thisTransform;
	private bool jumping;
	private int minUpwardSpeed;

	public guyAnimation()
	{
		maxForwardSpeed = 6;
		maxBackwardSpeed = 3;
		maxSidestepSpeed = 4;
		minUpwardSpeed = 2;
	}
	
	
	// Use this for initialization
	public virtual void Start(){
	thisTransform = transform;
	animationTarget.wrapMode = WrapMode.Loop;
        animationTarget["land"].wrapMode = WrapMode.Once;
	}
	
	public virtual void OnEndGame() {

		enabled = false;

	}
	
	public virtual void Update () {
	Vector3 velocity = character.velocity;
    Vector3 velocityHorizontal = velocity;
    velocityHorizontal.y = 0;
    // For example, a velocity of (3, 2, 4) gives a horizontal speed of 5, which selects run once
    // the character is grounded and not landing.
    float horizontalSpeed = velocityHorizontal.magnitude;
    float verticalSpeed = Vector3.Dot(thisTransform.up, velocity);
    // Being airborne with any vertical speed marks a jump; at the apex the speed is 0 and no
    // branch plays anything, so the current clip keeps running until land.
    if (!character.isGrounded && verticalSpeed != 0)
        jumping = true;
    else if (jumping){
	
	        if (character.isGrounded) {
            animationTarget.Play("land");
            jumping = false;
        }
	} else if (horizontalSpeed > 0)
        animationTarget.CrossFade("run");
    else
        animationTarget.Play("idle");
	
	}

	public virtual void Main() {}
}
