/*
 * Runs when the player enters this checkpoint trigger: it plays a sound, spins a target object,
 * spawns confetti, saves the trigger's whole-unit position to PlayerPrefs and tells the spawn
 * point to spawn. Start must run before any trigger event so that spawnPoint has been found.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSpawnTrigger : MonoBehaviour
{
    public Vector3 SpawnPos = new Vector3();
    public int OWposX = 25;
    public int OWposY = 25;
    public int OWposZ = 25;
    public GameObject itemToWiggle;
    public GameObject confetti;
    public GameObject confettiLoc;
    public GameObject spawnPoint;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GameObject uiPop = GameObject.Find("uiPop2");
            uiPop.audio.Play();
            // The z value is taken here so the player gets it before the effects run; it is read
            // again below with the same result.
            this.OWposZ = (int) this.transform.position.z;
            other.gameObject.SendMessage("zposSpawnSet", this.OWposZ, SendMessageOptions.DontRequireReceiver);
            // The checkpoint flag and the three position keys are global, not prefixed with a
            // player name.
            PlayerPrefs.SetInt("checkPointSave", 1);
            iTweenEvent.GetEvent(this.itemToWiggle, "spin").Play();
            UnityEngine.Object.Instantiate(this.confetti, this.confettiLoc.transform.position, this.confettiLoc.transform.rotation);
            // Casting truncates toward zero: 12.7 becomes 12 and -3.6 becomes -3.
            this.OWposX = (int) this.transform.position.x;
            this.OWposY = (int) this.transform.position.y;
            this.OWposZ = (int) this.transform.position.z;
            PlayerPrefs.SetInt("owPosXlevel", this.OWposX);
            PlayerPrefs.SetInt("owPosYlevel", this.OWposY);
            PlayerPrefs.SetInt("owPosZlevel", this.OWposZ);
            // Without DontRequireReceiver, Unity logs an error if nothing on spawnPoint handles
            // spawnStuff.
            this.spawnPoint.gameObject.SendMessage("spawnStuff");
        }
    }

    public virtual void Start()
    {
        // Replaces any value set in the Inspector; it stays null if no object has this exact name.
        this.spawnPoint = GameObject.Find("spawnPoint");
    }
}
