/*
 * Starts the linked scroller when an object tagged Player enters this trigger; scrollerObject must
 * be assigned in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class scrollerSet : MonoBehaviour
{
    public scroller scrollerObject;

    public scrollerSet()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            scrollerObject.startMoving();
    }

    public virtual void Main()
    {
    }
}
