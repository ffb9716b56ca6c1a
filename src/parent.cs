/*
 * A trigger that attaches or detaches the Player on entry, depending on its flags, and always
 * detaches it on exit.
 */
using UnityEngine;

[System.Serializable]
public class parent : MonoBehaviour {
		public bool parentItem;
		public bool unparentItem;


		
		public void OnTriggerEnter(Collider other) {
			if(other.gameObject.CompareTag("Player")) {
				if (parentItem)
					other.transform.parent=gameObject.transform;
				// With both flags set, the player ends up detached.
				if (unparentItem)
					other.transform.parent=null;
				
			}
		}
	
	
	
	
		public void OnTriggerExit(Collider other) {
			if(other.gameObject.CompareTag("Player")) 
			{
				other.transform.parent=null;
			}
		}




		public void Main() {}
}
