/*
 * Sends snowball with the damage value, 3 by default, to any miniBoss-tagged collider entering the
 * trigger. Receivers without that method are skipped.
 */
using UnityEngine;

[System.Serializable]
public class bossFireTrigger : MonoBehaviour
{

	public bossFireTrigger ()
	{
		damage = 3;
	}
	
	public int damage;

	public virtual  void  OnTriggerEnter (Collider other){

			if (other.gameObject.CompareTag("miniBoss")) other.gameObject.SendMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);

		
	}


}
