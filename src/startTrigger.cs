/*
 * Tells a Player-tagged collider entering this trigger to run its levelSpawn method.
 */
using UnityEngine;

[System.Serializable]
public class startTrigger: MonoBehaviour
{
    public virtual void  OnTriggerEnter ( Collider other   ){

    if (other.gameObject.CompareTag ("Player")) {

    other.gameObject.SendMessage("levelSpawn",SendMessageOptions.RequireReceiver);

    }

    }
}
