/*
 * Turns the camera toward target in LateUpdate, after the frame's Update calls have moved it.
 */
using UnityEngine;

[System.Serializable]
public class camHub : MonoBehaviour
{

	public Transform target;

	public virtual  void  LateUpdate (){
		transform.LookAt(target);
	}

}
