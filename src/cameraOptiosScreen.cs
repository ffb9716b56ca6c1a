/*
 * Drives a menu camera. Each posN call fades out, waits 0.5 s, moves the camera to a marker or a
 * fixed x, then fades back in. loadHub0 and loadHub2 store a chapter number and load loadHub after
 * the fade. go and stop only swap camSpeed between goSpeed and stopSpeed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class cameraOptiosScreen : MonoBehaviour
{

	public Transform target;

	
	public float smoothTime = 0.3f;


	
	public float camSpeed = 1.5f;

	public float goSpeed = 1.5f;

	public float stopSpeed = 0.5f;

	public GameObject camPos1;
	public GameObject camPos2;
	public GameObject camPos3;
	public GameObject camPos4;

	Transform thisTransform = null;  // this gameobject's transform
	Vector2 velocity;       // the velocity of this object
	
	public bool followVert = false;
	
	
	public GameObject fader;
	public GameObject sync1;
	public GameObject sync2;
	public GameObject sync3;
	public int chapter = 1;

	public int heightOffset = 1;



	public virtual  void  Start (){
		iTweenEvent.GetEvent(fader,"fadeIn").Play();
		// camSpeed starts at goSpeed, replacing its inspector value.
		camSpeed = goSpeed;
		thisTransform = transform;

	} 

	public virtual  void  pos1 (){
		
		iTweenEvent.GetEvent(fader,"fadeOut").Play();
		StartCoroutine(moveToPos1());
	} 

	public virtual  IEnumerator  moveToPos1 () {

		// The wait gives fadeOut time to run, so the jump happens behind the fade.
		yield return new WaitForSeconds(0.5f);
		transform.position = camPos1.transform.position;
		iTweenEvent.GetEvent(fader,"fadeIn").Play();
		// Only pos1 toggles the sync objects: sync1 is shown, sync2 and sync3 hidden.
		sync1.SetActiveRecursively(true);
		sync3.SetActiveRecursively(false);
		sync2.SetActiveRecursively(false);

	}


	public virtual  void  pos2 (){

		iTweenEvent.GetEvent(fader,"fadeOut").Play();
		StartCoroutine(moveToPos2());
	} 

	public virtual  IEnumerator  moveToPos2 () {
		
		yield return new WaitForSeconds(0.5f);
		// Only the marker's position is copied; the camera keeps its rotation.
		transform.position = camPos2.transform.position;
		iTweenEvent.GetEvent(fader,"fadeIn").Play();
		
	}


	public virtual  void  pos3 (){
		
		iTweenEvent.GetEvent(fader,"fadeOut").Play();
		StartCoroutine(moveToPos3());
	} 
	
	public virtual  IEnumerator  moveToPos3 () {
		
		yield return new WaitForSeconds(0.5f);
		transform.position = camPos3.transform.position;
		iTweenEvent.GetEvent(fader,"fadeIn").Play();
		
	}	

	public virtual  void  pos4 (){
		
		iTweenEvent.GetEvent(fader,"fadeOut").Play();
		StartCoroutine(moveToPos4());
	} 
	
	public virtual  IEnumerator  moveToPos4 () {
		
		yield return new WaitForSeconds(0.5f);
		transform.position = camPos4.transform.position;
		iTweenEvent.GetEvent(fader,"fadeIn").Play();
		
	}	

	public virtual  void  pos5 (){
		
		iTweenEvent.GetEvent(fader,"fadeOut").Play();
		StartCoroutine(moveToPos5());
	} 
	
	public virtual  IEnumerator  moveToPos5 () {
		
		yield return new WaitForSeconds(0.5f);
		
		// Only x changes, so (10, 2, -5) becomes (500, 2, -5).
		Vector3 newPosition500 = transform.position;
		newPosition500.x = 500;
		transform.position = newPosition500;		
		iTweenEvent.GetEvent(fader,"fadeIn").Play();
		
	}

	public virtual  void  pos6 (){
		
		iTweenEvent.GetEvent(fader,"fadeOut").Play();
		StartCoroutine(moveToPos6());
	} 
	
	public virtual  IEnumerator  moveToPos6 () {
		
		yield return new WaitForSeconds(0.5f);
		
		Vector3 newPosition600 = transform.position;
		newPosition600.x = 600;
		transform.position = newPosition600;
		iTweenEvent.GetEvent(fader,"fadeIn").Play();
		
	}

	public virtual  void  go (){
		
		camSpeed = goSpeed;

		
	}

	public virtual  void  stop (){

		camSpeed = stopSpeed;

		
	}
	
	public virtual  void  loadHub0 (){
		iTweenEvent.GetEvent(fader,"fadeOut").Play();
		
		// PlayerPrefs survives the scene change, so the chapter value is still stored after
		// loadHub loads.
		PlayerPrefs.SetInt("chapter", 0);

		
		StartCoroutine(loadHubLoadingScreen());
		
	}

	public virtual  void  loadHub2 (){
		iTweenEvent.GetEvent(fader,"fadeOut").Play();
		
		PlayerPrefs.SetInt("chapter", 2);


		
		StartCoroutine(loadHubLoadingScreen());
		
	}
	
	public virtual  IEnumerator  loadHubLoadingScreen () {

		yield return new WaitForSeconds(0.5f);
		// Loading the scene tears down this object, which ends the coroutine with it.
		Application.LoadLevel("loadHub");
	}

	/// <summary>
	/// skip is not a coroutine, so no wait takes place and soundTitle loads immediately, with no
	/// fade.
	/// </summary>
	public virtual  void  skip (){
		new WaitForSeconds(0.5f);
		Application.LoadLevel("soundTitle");
		


	}
	
	public virtual  void  otherGames (){

		
	}
}
