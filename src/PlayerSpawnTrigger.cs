/*
 * When the player enters, this saves the trigger's position as the player's overworld restart
 * point, under keys prefixed with the player name loaded in Awake. It also sets a per-player
 * beginning flag and passes the z value to the player.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class PlayerSpawnTrigger : MonoBehaviour
{
    public Vector3 SpawnPos = new Vector3();
    public int OWposX = 25;
    public int OWposY = 25;
    public int OWposZ = 25;
    public int beginning;
    public string player;

    public virtual void Awake()
    {
        this.player = PlayerPrefs.GetString("player");
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // This key is the name plus "beginning"; the others below add an empty prefix, which
            // gives the same result.
            PlayerPrefs.SetInt(RuntimeServices.op_Addition(this.player, "beginning"), 1);
            // Truncated toward zero so the values fit PlayerPrefs integers; 4.9 becomes 4.
            this.OWposX = (int) this.transform.position.x;
            this.OWposY = (int) this.transform.position.y;
            this.OWposZ = (int) this.transform.position.z;
            other.gameObject.SendMessage("zposSpawnSet", this.OWposZ, SendMessageOptions.DontRequireReceiver);
            // PlayerSpawn reads these keys on its next Start.
            PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.player), "owPosX"), this.OWposX);
            PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.player), "owPosY"), this.OWposY);
            PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.player), "owPosZ"), this.OWposZ);
        }
    }
}
