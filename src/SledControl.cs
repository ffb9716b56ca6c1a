using UnityEngine;

[System.Serializable]
public class SledControl : MonoBehaviour {
	
	//in inspector reference character controller and animation targets
	public PlatformController dude;
	private Transform thisTransform ;
	public CharacterController dudesCC;
	
	public GameObject snow;
	public Animation animationTarget;
	public GameObject sled;
	
	
	//set in speed task to determine animations
	public bool downHill;
	public bool canGoUp;
	public bool canGODown;
	
	
	void  Start (){
		thisTransform = transform ;
		
	
	}
		

	
	/// <summary>
	/// Each frame eases the sled's x angle toward 45 in the air or 90 on the ground. Snow spray is
	/// emitted only while grounded.
	/// </summary>
	void  Update (){
	//when in air set the sled up
	if(!dudesCC.isGrounded){
		
		
			// Lerp covers Time.deltaTime*5 of the gap per frame. At 0.02 s that is 10% of the way
			// toward 45.
			float tilt = Mathf.Lerp(sled.transform.localEulerAngles.x,  45 ,  Time.deltaTime * (5));
			Vector3 angles = sled.transform.localEulerAngles;
			angles.x = tilt;
			sled.transform.localEulerAngles = angles;
		
		snow.gameObject.particleEmitter.emit = false;
		
		}
		//if grounded set emmitters back on and the sled down
		if(dudesCC.isGrounded){
		
		
			// Landing eases faster, at rate 18. At 0.02 s that covers 36% of the gap per frame.
			float tilt = Mathf.Lerp(sled.transform.localEulerAngles.x,  90 ,  Time.deltaTime * (18));
			Vector3 angles = sled.transform.localEulerAngles;
			angles.x = tilt;
			sled.transform.localEulerAngles = angles;
			snow.gameObject.particleEmitter.emit = true;

	}
}
	
	
	//used in speedtask to tell this script when the dude is pointed down or flat
	public void pointDown(){
	
	downHill = true;
	
	}
	
	public void pointFlat(){
	
	downHill = false;
	
	}
}
