/*
 * Tells a Player entering the trigger to aim downhill, or level again when entering is false, by
 * broadcasting to the Player's components.
 */
using UnityEngine;

[System.Serializable]
public class downhillTrigger : MonoBehaviour {
	public bool entering;

	public downhillTrigger(){
		entering = true;
	}
	
	// Use this for initialization
	public void Start () {
		
	}
	
	public void OnTriggerEnter(Collider other){
		
		if (other.gameObject.CompareTag("Player"))
		{
		if (entering)
			other.gameObject.BroadcastMessage("pointDown");
		if (!entering)
			other.gameObject.BroadcastMessage("pointFlat");
		}
	}
}
