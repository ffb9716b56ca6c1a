/*
 * On player contact, sends powerUp with powerUpType, or fuelUp for type 10; only the type 10
 * pickup destroys itself, so other types stay and can fire again.
 */
using System;
using UnityEngine;

[Serializable]
public class powerUps : MonoBehaviour
{
    public int powerUpType;

    public powerUps() => powerUpType = 1;

    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (powerUpType != 10)
                other.gameObject.SendMessage("powerUp", powerUpType);

            if (powerUpType == 10)
            {
                other.gameObject.SendMessage("fuelUp");
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
}
