/*
 * Handles bombs, snowballs and mines chosen by flags. A bomb hurts and shakes the camera for the
 * object named dude by distance, then removes itself. A snowball removes its Parent with a poof
 * after five seconds. On trigger contact, baddies take damage and tagged blocks break, and Parent
 * is then removed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class mineExposion : MonoBehaviour
{
    public bool bomb;
    public bool snowball;
    public int damage = 1;
    public GameObject cam2;
    public GameObject Parent;
    public GameObject poof;
    public bool mine;

    public virtual IEnumerator Start()
    {
        if (bomb)
        {
            GameObject dude = GameObject.Find("dude");
            cam2 = GameObject.Find("cam2");
            // Needs an object named cam2 with cameraWithYoffset, or the shake call fails.
            cameraWithYoffset camScript = (cameraWithYoffset)cam2.GetComponent(typeof(cameraWithYoffset));

            if (dude)
            {
                float dist = Vector3.Distance(dude.transform.position, transform.position);

                print("Distance to other: " + dist);

                // Damage reaches within 4 units and the shake within 12, e.g. 6 units shakes only
                // and 13 does neither.
                if (!(dist > 4))
                    dude.BroadcastMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);

                if (!(dist > 12))
                    camScript.shake();

            }

            if (dude)
            {
                dude.BroadcastMessage("breakBlock", SendMessageOptions.DontRequireReceiver);
                // The one-second wait happens only when dude exists; otherwise the bomb is
                // destroyed at once.
                yield return new WaitForSeconds(1);
            }
            Object.Destroy(gameObject);
        }

        if (snowball)
        {
            // Removes Parent rather than this object, so the whole snowball goes after the poof
            // spawns.
            yield return new WaitForSeconds(5);
            GameObject clone = (GameObject)Object.Instantiate(poof, transform.position, transform.rotation);
            Object.Destroy(Parent);

        }
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("baddie"))
        {
            // makeJump is sent without DontRequireReceiver, so a non-mine hit needs a receiver on
            // the baddie.
            other.gameObject.BroadcastMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);

            if (!mine)
                other.gameObject.BroadcastMessage("makeJump");

            if (mine)
            {
                GameObject minePoof = (GameObject)Object.Instantiate(poof, transform.position, transform.rotation);
                Object.Destroy(Parent);
            }
            if (snowball)
            {
                GameObject clone = (GameObject)Object.Instantiate(poof, transform.position, transform.rotation);
                Object.Destroy(Parent);

            }

        }
        // Parent lasts one more second after breaking a block, while a baddie hit with mine or
        // snowball set removes it at once.
        if (other.gameObject.CompareTag("breakBlock"))
        {
            other.gameObject.BroadcastMessage("breakBlock", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(1);
            Object.Destroy(Parent);
        }

    }
}
