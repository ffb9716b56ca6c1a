/*
 * Holds behaviours chosen by flags. A bomb checks the player's distance once at start, damaging
 * within 3.4 units and shaking the cam2 camera within 12, then removes itself. A snowball-flagged
 * object waits 5 seconds, then removes its Parent with a poof. On trigger entry it passes damage
 * to destroyall objects and removes itself. It also damages the player and, per flag, makes them
 * jump, stops the jump, passes damage to Parent or removes Parent.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class triggerZombie : MonoBehaviour {
    public bool bomb;
    public bool snowball;
    public int damage = 1;
    public GameObject cam2;
    public virtual IEnumerator Start (){
        if (bomb) {
            GameObject dude  = GameObject.Find("dude");
            cam2 = GameObject.Find("cam2");
            // cam2Script is read before the dude check, so the scene needs an object named cam2
            // carrying a cameraWithYoffset.
            cameraWithYoffset cam2Script = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));
            if (dude) {
                float dist = Vector3.Distance(dude.transform.position, transform.position);
                print ("Distance to other: " + dist);
                // For example, with the dude 5 units away there is no damage but the camera still
                // shakes; at 13 units neither happens.
                if (dist <= 3.4f)
                dude.BroadcastMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
                if (dist <= 12)
                cam2Script.shake();
            }	
            yield return new WaitForSeconds(0.6f);
            Destroy(gameObject);
        }
        if (this.snowball) {
            yield return new WaitForSeconds(5);
            GameObject poofClone = (GameObject) Instantiate(poof, transform.position, transform.rotation);
            Destroy(Parent);
        }
        yield break;
    }
    public GameObject Parent;
    public GameObject poof;
    public bool causeJump;
    public bool destroyParent;
    public bool killJump;
    public bool mine;//give snowball to mineCart
    public virtual void  OnTriggerEnter ( Collider  other  ){
        if (other.gameObject.CompareTag("destroyall") ){
            other.gameObject.BroadcastMessage("baddie2Baddie", damage, SendMessageOptions.DontRequireReceiver);
            // Destroy takes effect at the end of the frame, so the Player check below still runs
            // in this same call.
            Destroy(gameObject);
        }			
        if (other.gameObject.CompareTag("Player")){
            other.gameObject.BroadcastMessage("ApplyDamage", damage);
            if (causeJump)
            other.gameObject.BroadcastMessage("makeJump", SendMessageOptions.DontRequireReceiver);
            if (killJump)
            other.gameObject.BroadcastMessage("stopJump", SendMessageOptions.DontRequireReceiver);
            if (destroyParent){
                GameObject poofClone = (GameObject) Instantiate(poof, transform.position, transform.rotation);
                Destroy(Parent);
            }

            if (mine)
            Parent.BroadcastMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);	
            if (snowball) {
                GameObject poofClone = (GameObject) Instantiate(poof, transform.position, transform.rotation);
                Destroy(Parent);
            }
        }
    }
    public virtual void Main (){
    }
}
