using UnityEngine;

[System.Serializable]
public class bossTrigger : MonoBehaviour
{

	public GameObject Boss;
	public bool far;
	public bool near;
	public bool middle;

	public bool shoot;
	public GameObject bossShooter;



	public virtual  void  OnTriggerEnter (Collider other){
	
		// Only the first set flag in the order far, near, middle, shoot is acted on.
		// Reacts only to objects tagged baddie, not to the player.
		if(other.gameObject.CompareTag ("baddie")){
			Debug.Log("hit");
			if(far) other.gameObject.SendMessage("far",SendMessageOptions.DontRequireReceiver);
			else if(near)  other.gameObject.SendMessage("reset",SendMessageOptions.DontRequireReceiver);
			
			else if(middle)  other.gameObject.SendMessage("far",SendMessageOptions.DontRequireReceiver);

			else if(shoot){

				// bossShooter must carry a bossCannon or this call throws.
				bossCannon bossShooterScript = (bossCannon) bossShooter.GetComponent(typeof(bossCannon));
				bossShooterScript.shoot();
				
			}

		}
		
	}


}
