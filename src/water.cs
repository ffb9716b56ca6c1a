/*
 * Broadcasts water movement to a player entering this trigger and falling movement to one leaving
 * it, reaching the player's child objects too.
 */
using UnityEngine;

[System.Serializable]
public class water : MonoBehaviour
{
	public int waterSpeed = 20;
	public void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag("Player")){
			other.gameObject.BroadcastMessage("waterSpeed", waterSpeed);
		}
	}
	public void OnTriggerExit(Collider other){
		if (other.gameObject.CompareTag("Player")){
			other.gameObject.BroadcastMessage("fallSpeed");
		}
	}
}
