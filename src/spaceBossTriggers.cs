/*
 * Forwards trigger entries to a spaceBoss, with the boolean flags set on each trigger object
 * choosing which boss routine to start. Each flag is tested on its own, so one trigger can start
 * several routines.
 */
using UnityEngine;

// serializable attribute, so we see the variables below in the inspector
[System.Serializable]
public class spaceBossTriggers : MonoBehaviour {
	public bool right;
	public bool left;
    public bool start;
    public bool refill;
    public spaceBoss bossScript;
	
	public virtual void Start () {
	}
	
	public virtual void OnTriggerEnter ( Collider other  ){
		// Objects tagged "miniBoss" can start any routine.
		if (other.gameObject.CompareTag("miniBoss")) 
		{
            if (right) StartCoroutine(bossScript.faceRight());
            if (left) StartCoroutine(bossScript.faceLeft());
            if (start) bossScript.taunt();
            if (refill) {
                Debug.Log("refill health");
                bossScript.refillHealth();
            }
		}
        // Entries tagged "Player" can only start a health refill.
        if (other.gameObject.CompareTag("Player"))
        {
            if (refill)
            {
                Debug.Log("refill health");
                bossScript.refillHealth();
            }
        }
	}
}
