/*
 * Spawns the Orb prefab at this object's position and rotation on start, and draws an editor icon
 * there.
 */
using UnityEngine;

public class orbLocation : MonoBehaviour {

	public GameObject Orb;

	public void Start () {
		GameObject spawnedOrb = (GameObject)Instantiate(Orb,transform.position, transform.rotation);

	}
	
	public void OnDrawGizmos(){
	Gizmos.DrawIcon(transform.position, "gizmoOrb.PSD");
	}
		
}
