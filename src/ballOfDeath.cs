/*
 * On touching a trigger, sends bossDeath to the other object and its children, ignoring ones
 * without a handler, and spawns boomPoof at this position.
 */
using UnityEngine;

[System.Serializable]
public class ballOfDeath : MonoBehaviour
{
public int damage = 1;
public GameObject particlePoof;
public GameObject baddieBlastPoof;
public GameObject boomPoof;
	

	public void OnTriggerEnter(Collider other)
		{
		other.gameObject.BroadcastMessage("bossDeath", SendMessageOptions.DontRequireReceiver);
		GameObject instantiated = (GameObject)Instantiate(boomPoof, transform.position, Quaternion.identity);
		}

}
