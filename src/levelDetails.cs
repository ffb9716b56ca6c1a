/*
 * Start and Update are empty, so the component adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class levelDetails : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
