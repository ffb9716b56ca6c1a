/*
 * Broadcasts ApplyDamage with damage, 3 by default, to a Player-tagged collider entering the
 * trigger, with no canTakeDamage call first.
 */
using UnityEngine;

[System.Serializable]
public class triggerDeathMineEdition : MonoBehaviour {
    public int damage = 3;
    public GameObject mineCart;
    public virtual void  OnTriggerEnter ( Collider  other  ){
        if (other.gameObject.CompareTag("Player")){
            other.gameObject.BroadcastMessage("ApplyDamage", damage);
        }
    }
    public virtual void Main (){
    }
}
