/*
 * Animates a character from its CharacterController's velocity each frame: turn events, then jump,
 * land, run or left/right idle clips. Start sets the clips' wrap modes, layers and speeds first.
 * attack is a coroutine that raises the attackanim flag for 0.1 s, and Update plays the attack
 * clip on the frames where that flag is set. ApplyDamage fades the mesh for one second, and
 * enabling or disabling the component switches the shooter object.
 */
using UnityEngine;
using System.Collections;

public class SpaceGuyAni : MonoBehaviour {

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
	
	public virtual void Start () {
		thisTransform = transform;
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget["jumpLand"].wrapMode = WrapMode.Once;
		animationTarget["attack"].wrapMode = WrapMode.Once;
		animationTarget["run"].wrapMode = WrapMode.Loop;
		animationTarget["jumpLand"].layer = 2;
		// jumpLand and attack share layer 2, above the looping movement clips on the base layer.
		animationTarget["attack"].layer = 2;
		animationTarget["jumpLand"].speed = 2;
		animationTarget["attack"].speed = 5;

	}
	
	public void OnEnable(){
		shooter.gameObject.SetActive(true);
	}
	
	public void OnDisable(){
		shooter.gameObject.SetActive(false);
	}


	//ANIMATION COROUTINE CALL
	public virtual IEnumerator attack() {
		// attackanim stays true only for the 0.1 s wait, so only the Update frames inside that
		// window reach the attack Play call.
		shootGlow.Play();	
		attackanim = true;
		yield return new WaitForSeconds(.1f);
		attackanim = false;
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
		
		
		// The ±0.2 dead zone keeps facing steady at low speed. facing 0 is right and 1 is left,
		// and the idle branch reads it.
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
		// Any nonzero up-axis velocity while off the ground, including falling, counts as jumping.
		float upAmt = Vector3.Dot(thisTransform.up, velocityAmt);
		
		if (!character.isGrounded && upAmt != 0)
		{
			jumping = true;		
			
			
			// With no once-per-jump guard, Play("jump") is called on every airborne frame.
			animationTarget.Play("jump");
		}
		else if (jumping)
		{
			if (character.isGrounded)
			{
				// Only landing after a recorded jump cross-fades to jumpLand. The run and idle
				// branches resume on the next frame.
				animationTarget.CrossFade("jumpLand");
				jumping = false;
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
			// This check comes after the movement branch, so the attack clip is requested
			// whichever clip was chosen above.
			if(attackanim)
				animationTarget.Play("attack");
	}
	
	
	public virtual IEnumerator ApplyDamage() {
		
		// takeDamage blocks repeat hits for the one-second window in which alpha is 0.3.
		// Afterwards alpha returns to 1.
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
