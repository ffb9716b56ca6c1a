/*
 * Watches a CharacterController's velocity each frame to play iTween turn and stop events on this
 * object and to track a facing value and a jumping state. A water flag set by waterSpeed and
 * cleared by fallSpeed decides hor. ApplyDamage fades the character mesh while takeDamage is
 * briefly off.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class morphball : MonoBehaviour {
		public bool takeDamage;
		public int hor;

		public GameObject charMesh;
		public bool inwater;
		public float maxForwardSpeed = 6;
		public float maxBackwardSpeed = 3;
		public float maxSidestepSpeed = 4;
		public int facing;
	
		public CharacterController character;
		private Transform thisTransform;
	
	
		private bool jumping;
		
		private int minUpwardSpeed = 2 ;




		public bool attackanim;

		public void Start (){
			thisTransform = transform;
		}

		public IEnumerator  attack (){
			attackanim = true;
			yield return new WaitForSeconds (0.1f);
			attackanim = false;
		}





		public void waterSpeed(int waterSpeed){
			inwater = true;
		}

		public void fallSpeed(){
			inwater =false;

		}
	
		public void Update () {

			
			if (inwater)
			{
				// hor is 35 only while in water and airborne, and 0 in every other case.
				if(!character.isGrounded)			
					hor = 35;
				else if (character.isGrounded)
					hor = 0;
			}
			else
				hor = 0;


			// Sideways speeds between -0.2 and 0.2 leave facing unchanged. For example, 0.1 plays
			// neither turn.
			if (character.velocity.x > 0.2F)
				{iTweenEvent.GetEvent(gameObject,"turnRight").Play();
				facing = 0;}

			if (character.velocity.x < -0.2F)
				{iTweenEvent.GetEvent(gameObject,"turnLeft").Play();
				facing = 1;}





			Vector3 velocity = character.velocity;
			Vector3 planarVelocity = velocity;
			planarVelocity.y = 0;

			float planarSpeed = planarVelocity.magnitude;
			float verticalSpeed = Vector3.Dot(thisTransform.up, velocity);

			// jumping becomes true when airborne with vertical speed along the up axis, and it is
			// cleared only on landing. The stop event is therefore considered only on the ground
			// and outside a jump.
			if(!character.isGrounded && verticalSpeed != 0)
				jumping = true;
			else if(jumping)
			{
				if(character.isGrounded)
					jumping = false;
			}
			else
			{
				if (planarSpeed <= 0)
				{	

					// Both facing values play the same stop event.
					if (facing == 0)
						iTweenEvent.GetEvent(gameObject,"stop").Play();
					else if (facing == 1)	
						iTweenEvent.GetEvent(gameObject,"stop").Play();
				}

			}
	}





		/// <summary>
		/// takeDamage stays false for one second, so calls in that window do nothing. Alpha goes to
		/// 0.3 and back to 1.
		/// </summary>
		public IEnumerator ApplyDamage (){
			
			if (takeDamage)
			{
			Color fadedColor = charMesh.transform.renderer.material.color;
			fadedColor.a = .3F;
			charMesh.transform.renderer.material.color = fadedColor;
			takeDamage = false;
			yield return new WaitForSeconds (1);
			takeDamage = true;
			Color solidColor = charMesh.transform.renderer.material.color;
			solidColor.a = 1;
			charMesh.transform.renderer.material.color = solidColor;
			}
		}



		public void Main() {}
}
