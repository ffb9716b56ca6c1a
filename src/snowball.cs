/*
 * Handles a thrown projectile. On entering a trigger tagged baddie or destroyall, it sends that
 * object a "snowball" message with damage. On one tagged breakBlock, it sends "fireBreath". Either
 * hit plays the shared boom sound, spawns poof and bubble effects and removes the projectile. Each
 * trigger entry also starts a 1.5 second timer that does the same effects and removal.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class snowball : MonoBehaviour {
    public int damage = 1;
		public GameObject particlePoof;
    public GameObject bubbles;
    public GameObject boom;
    private Transform thisTransform;
    public virtual void Start () {
        thisTransform = transform;
        // The sound object is looked up by scene name and replaces any inspector value, so the
        // scene needs an object called boomSound with an audio source.
        boom = GameObject.Find("boomSound");
    }
    
    public virtual IEnumerator  OnTriggerEnter ( Collider  other  ){
        if (other.gameObject.CompareTag("baddie") || other.gameObject.CompareTag("destroyall")) {
            other.gameObject.SendMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);
            GameObject poofOne = (GameObject)(Instantiate(particlePoof, transform.position, transform.rotation));
            GameObject poofOneBubbles = (GameObject)(Instantiate(bubbles, transform.position, transform.rotation));
            boom.audio.Play();
            Destroy(gameObject);
        }
        
        if (other.gameObject.CompareTag("breakBlock")) {
            other.gameObject.SendMessage("fireBreath", SendMessageOptions.DontRequireReceiver);
            boom.audio.Play();
            GameObject poofHitBlock = (GameObject)(Instantiate(particlePoof, transform.position, transform.rotation));
            GameObject poofhitBlockBubbles = (GameObject)(Instantiate(bubbles, transform.position, transform.rotation));
            Destroy(gameObject);
        }
        // Destroying the object stops this coroutine with it, so the timed pop below only runs
        // when no tagged hit removed the projectile first.
        yield return new WaitForSeconds(1.5f);
        boom.audio.Play();
        GameObject poofFadedAway = (GameObject)(Instantiate(particlePoof, transform.position, transform.rotation));
        GameObject poofFadedAwaybubbles = (GameObject)(Instantiate(bubbles, transform.position, transform.rotation));
        Destroy(gameObject);
        yield break;
    }
    public virtual void Main (){
    }
}
