/*
 * Damages a Player-tagged collider on entry, by 3 by default, broadcasting canTakeDamage to it and
 * its children before ApplyDamage.
 */
using UnityEngine;

[System.Serializable]
public class triggerDeath : MonoBehaviour {
    public int damage = 3;
    public virtual void  OnTriggerEnter ( Collider  other  ){
        if (other.gameObject.CompareTag("Player")){
            other.gameObject.BroadcastMessage("canTakeDamage");
            other.gameObject.BroadcastMessage("ApplyDamage", damage);
        }
    }
    public virtual void Main (){
    }
}
