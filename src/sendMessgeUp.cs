/*
 * Relays a snowball call to the boogers component in script by running its snowball coroutine on
 * this object.
 */
using UnityEngine;

[System.Serializable]
public class sendMessgeUp : MonoBehaviour
{
    public boogers script;

    public sendMessgeUp()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void snowball(int damage)
    {
        StartCoroutine(script.snowball());
    }

    public virtual void Main()
    {
    }
}
