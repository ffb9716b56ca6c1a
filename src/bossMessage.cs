/*
 * The first player entry activates the message object with its children, then disables this
 * collider so the trigger cannot fire again.
 */
using UnityEngine;

[System.Serializable]
public class bossMessage : MonoBehaviour
{

	public GameObject message;

	public virtual  void  OnTriggerEnter (Collider other){

		if( other.gameObject.CompareTag ("Player")) {
						message.SetActiveRecursively(true);
						collider.enabled = false; 			


				}
		
		
	}
}
