/*
 * Drives a character's legacy Animation clips from its CharacterController's velocity every frame,
 * picking jump, land, run or a left/right idle and playing iTween turn events when the horizontal
 * direction changes. Start must run first: it caches the transform and sets each clip's wrap mode,
 * layer and speed. The attack method layers a one-shot clip over movement, and ApplyDamage fades
 * the mesh for one second. The jumped flag is shared by Update and doJump, and enabling or
 * disabling the component switches the shooter object with it.
 */
using UnityEngine;
using System.Collections;

public class SpacejetPack : MonoBehaviour {

	public bool takeDamage;
	public int hor;
	public GameObject charMesh;
	public bool inwater;
	public Animation animationTarget;
	public float maxForwardSpeed = 6;
	public float maxBackwardSpeed = 3;
	public float maxSidestepSpeed = 4;
	public int facing;
	public CharacterController character;

	private Transform thisTransform;
	private bool jumping;
	private int minUpwardSpeed = 2;
	public bool attackanim;
	public GameObject shooter;
	public ParticleSystem shootGlow;
	public bool jetPack;
	public bool jumped;
	
	public virtual void Start () {
		thisTransform = transform;
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget["jump"].wrapMode = WrapMode.Once;
		animationTarget["jumpLand"].wrapMode = WrapMode.Once;
		animationTarget["attack"].wrapMode = WrapMode.Once;
		animationTarget["run"].wrapMode = WrapMode.Loop;
		animationTarget["idleLeft"].wrapMode = WrapMode.Loop;
		animationTarget["idleRight"].wrapMode = WrapMode.Loop;
		// Putting jumpLand on layer 2 and attack on layer 3 lets them override the run and idle
		// clips while they play. The speed of 5 makes the one-shot attack finish quickly.
		animationTarget["jumpLand"].layer = 2;
		animationTarget["attack"].layer = 3;
		animationTarget["jumpLand"].speed = 2;
		animationTarget["attack"].speed = 5;
		

	}
	
	
	public void OnEnable(){
		shooter.gameObject.SetActive(true);
	
	}
	
	public void OnDisable(){
		shooter.gameObject.SetActive(false);
		
	}
	
	public virtual IEnumerator doJump(){
		jumped = true;
		animationTarget.Play("jump");
		yield return new WaitForSeconds(.5f);
		
	}
	
	
	public virtual void attack (){
		// Rewinding to zero makes a repeated attack start the clip over instead of blending from
		// wherever it stopped.
		animationTarget["attack"].time = 0;
		shootGlow.Play();
		animationTarget.Blend("attack");
		
	}
	
	
	
	
	//function for effect of powerup in water to boost player higher
	public virtual void waterSpeed(int waterSpeed) {
		inwater = true;
	}
	public virtual void fallSpeed() {
		inwater = false;
	}
	
	public virtual void Update () {
		
		// hor becomes 35 only when the character is in water and airborne; every other case sets
		// it to 0.
		if(inwater){
			if(!character.isGrounded)
				hor = 35;
			else if(character.isGrounded)
				hor = 0; }
		else
			hor = 0;
		
		
		// The ±0.2 dead zone leaves facing unchanged at low speeds. facing 0 means right and 1
		// means left, and the idle branch below reads it.
		if(character.velocity.x > 0.2f)
		{
			iTweenEvent.GetEvent(gameObject, "turnRight").Play();
			facing = 0;
		}
		
		if(character.velocity.x < -0.2f)
		{ 
			iTweenEvent.GetEvent(gameObject, "turnLeft").Play();
			facing = 1;
		}
		
		Vector3 velocityAmt = character.velocity;
		Vector3 horVelocity = velocityAmt;
		horVelocity.y = 0;
		float speed = horVelocity.magnitude;
		// This is the velocity along the character's up axis. Any nonzero value while off the
		// ground counts as a jump, and that includes falling.
		float upAmt = Vector3.Dot(thisTransform.up, velocityAmt);
		
		if (!character.isGrounded && upAmt != 0)
		{
			jumping = true;		
			// jumped stays true until landing, so doJump starts once per airborne spell instead of
			// every frame.
			if(!jumped)
			StartCoroutine("doJump");
		}
		else if (jumping)
		{
			// Landing cross-fades to jumpLand and clears both flags, so the next takeoff can start
			// doJump again.
			if (character.isGrounded)
			{
				animationTarget.CrossFade("jumpLand");
				jumping = false;
				jumped = false;
			
			}
		}
		else if (speed > 0)
		{
			animationTarget.CrossFade("run");
		}
		else 
		{
		
		if (facing == 0) 
		animationTarget.CrossFade("idleRight");
			
		if (facing == 1) 
			animationTarget.CrossFade("idleLeft");
			
			
		}
			
	}
	
	
	public virtual IEnumerator ApplyDamage() {
		
		// While takeDamage is false during the one-second wait, further calls do nothing. The
		// alpha goes to 0.3 and then back to 1.
		if(takeDamage){
		Color newColor = charMesh.transform.renderer.material.color;
		newColor.a = 0.3f;
		charMesh.transform.renderer.material.color = newColor;
		takeDamage = false;
		yield return new WaitForSeconds(1);
		takeDamage = true;
		newColor = charMesh.transform.renderer.material.color;
		newColor.a = 1;
		charMesh.transform.renderer.material.color = newColor;}
		
	}
}
