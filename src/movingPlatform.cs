/*
 * A trigger zone attaches or detaches the Player to this platform on entry and always detaches it
 * on exit. Main starts an endless linear back-and-forth iTween move.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class movingPlatform : MonoBehaviour {
		public bool parentItem;
		public bool unparentItem;

		public int moveY = 1;
		public int moveX = 1;
		public int timeToMove =5;
		
		public void OnTriggerEnter(Collider other) {
			if(other.gameObject.CompareTag("Player")) {
				if (parentItem)
					other.transform.parent=gameObject.transform;
				// If both flags are set, unparenting runs second and the player ends up detached.
				if (unparentItem)
					other.transform.parent=null;
				
			}
		}
	
	
	
	
		/// <summary>
		/// Leaving the trigger detaches the player regardless of either flag.
		/// </summary>
		public void OnTriggerExit(Collider other) {
			if(other.gameObject.CompareTag("Player")) {
				other.transform.parent=null;	
			}
		}







		public void Main() {

		//set the platform to move back and forth.
            Hashtable moveArgs = new Hashtable();
            moveArgs.Add("EaseType", "linear");
            // x and y are offsets added to the current position. With moveX 1 and timeToMove 5,
            // the platform travels 1 unit over 5 seconds and then returns, repeating forever.
            moveArgs.Add("x", moveX);
            moveArgs.Add("y", moveY);
            moveArgs.Add("time", timeToMove);
            moveArgs.Add("looptype", "pingPong");
            iTween.MoveAdd(gameObject, moveArgs);

		}
}
