/*
 * Hides this object's renderer while a Player-tagged collider is inside its trigger and shows it
 * again when that collider leaves.
 */
using UnityEngine;

[System.Serializable]
public class secretHider : MonoBehaviour
{
    public secretHider()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            renderer.enabled = false;
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            renderer.enabled = true;
    }

    public virtual void Main()
    {
    }
}
