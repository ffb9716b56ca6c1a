/*
 * Hides the standOn object while a Player-tagged collider is inside this trigger, and shows it
 * again when that collider leaves.
 */
using UnityEngine;

[System.Serializable]
public class trigerCloud : MonoBehaviour {
    public GameObject standOn;
    public virtual void  OnTriggerEnter ( Collider  other  ){
        if (other.gameObject.CompareTag("Player")){
            standOn.active = false;				
        }
    }
    
    public virtual void  OnTriggerExit ( Collider  other  ){
        if (other.gameObject.CompareTag("Player")){
            standOn.active = true;				
        }
    }
    public virtual void Main (){
    }
}
