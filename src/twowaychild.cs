/*
 * Relays a Player-tagged object's trigger entry and exit to the parent portal script, passing this
 * endpoint's port on entry and resetting ports on exit.
 */
using UnityEngine;

[System.Serializable]
public class Twowaychild : MonoBehaviour {



	public int port  = 1;
	public Twowayportal parentScript;
	public GameObject portConfetti;
	void  OnTriggerEnter ( Collider  other  ){ 
				if(other.gameObject.CompareTag("Player")){
						other.gameObject.SendMessage ("WarpSound", SendMessageOptions.DontRequireReceiver);
						// Only port values 1 and 2 start a warp; any other value still sends the
						// warp sound but starts nothing.
						if(port == 1){
						
								StartCoroutine(parentScript.portDude(port)) ;
						
						}	
						if(port == 2){
						
								StartCoroutine(parentScript.portDude(port)) ;
					
						}
			
			
				}
				
	}
	
		void  OnTriggerExit ( Collider  other  ){ 
				if(other.gameObject.CompareTag("Player")){
						StartCoroutine(parentScript.resetPorts());

				}
			
	}
}
