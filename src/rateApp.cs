/*
 * Three seconds after start, reads highestBeat and calls Ask when it is 2 or more; Ask only writes
 * a log line.
 */
using System;
using UnityEngine;

[Serializable]
public class rateApp : MonoBehaviour
{
    public int beatlevel;

    public virtual System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
        beatlevel = PlayerPrefs.GetInt("highestBeat");

        if (beatlevel >= 2)
            Ask();
    }

    public virtual void Ask() => Debug.Log("rate app started");
}
