/*
 * Places the player at the overworld position saved under this player's name, once at Start.
 * PlayerSpawnTrigger writes these keys, and Awake loads the name first so the keys can be built.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class PlayerSpawn : MonoBehaviour
{
    public Vector3 SpawnPos = new Vector3();
    public int OWposX = 25;
    public int OWposY = 25;
    public int OWposZ = 25;
    public int currentWorld = 1;
    public GameObject world1;
    public GameObject world2;
    public GameObject world3;
    public GameObject world4;
    public GameObject world5;
    public GameObject world6;
    public string player;

    public virtual void Awake()
    {
        this.player = PlayerPrefs.GetString("player");
        Debug.Log("awake");
    }

    public virtual void Start()
    {
        // currentWorld is loaded here but is not used below.
        this.currentWorld = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.player), "currentWorld"));
        this.OWposX = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.player), "owPosX"));
        Debug.Log("Start");
        this.OWposY = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.player), "owPosY"));
        this.OWposZ = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.player), "owPosZ"));
        // The position is rebuilt from whole numbers, so any fraction that existed before saving
        // is gone.
        this.SpawnPos = new Vector3(this.OWposX, this.OWposY, this.OWposZ);
        // PlayerPrefs.GetInt returns 0 for a missing key, so x of 0 is treated as "no saved
        // position". A position saved with x of exactly 0 is ignored in the same way.
        if (this.OWposX != 0)
        {
            this.transform.position = this.SpawnPos;
        }
    }
}
