/*
 * Handles a baddie projectile's trigger contacts as a coroutine. It damages the player and
 * vanishes on crates and destroyer volumes, with or without an explosion. Whatever it hits, it is
 * destroyed within four seconds.
 */
using System;

[Serializable]
public class bulletBaddie : UnityEngine.MonoBehaviour
{
    public int damage;
    public UnityEngine.GameObject particlePoof;
    public UnityEngine.GameObject baddieBlastPoof;
    public UnityEngine.GameObject boomPoof;


    public bulletBaddie()
    {
        damage = 1;
    }


    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            other.gameObject.BroadcastMessage("ApplyDamage", damage);
        if (other.gameObject.CompareTag("breakBlock"))
        {
            UnityEngine.GameObject poofOne;
            poofOne = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(boomPoof, transform.position, UnityEngine.Quaternion.identity);
            // After the blast on a breakBlock, the bullet lingers for half a second before it is
            // removed.
            yield return new UnityEngine.WaitForSeconds(.5f);
            UnityEngine.Object.Destroy(gameObject);
        }
        // A player hit does not remove the bullet here; the four-second fallback at the end
        // removes it.
        if (other.gameObject.CompareTag("crate"))
            UnityEngine.Object.Destroy(gameObject);
        if (other.gameObject.CompareTag("destroyer"))
        {
            UnityEngine.GameObject explode;
            explode = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(boomPoof, transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Destroy(gameObject);
        }
        // Every contact ends here. A Destroy above takes effect at the end of the frame, and this
        // coroutine stops along with the object.
        yield return new UnityEngine.WaitForSeconds(4);
        UnityEngine.Object.Destroy(gameObject);
    }


    public virtual void Main()
    {
    }
}
