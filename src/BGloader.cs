/*
 * Turns on one background object when the scene starts, chosen by a numeric code saved in player
 * preferences. The "background" key supplies the code, but a saved "overworld" value of 1 forces
 * the code to 0, which turns bg0101 off instead. Codes with no matching branch change nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class BGloader : MonoBehaviour
{
    public GameObject bg0;
    public GameObject bg0101;
    public GameObject bg0102;
    public GameObject bg0201;
    public GameObject bg0202;
    public GameObject bg3;
    public GameObject bg0301;
    public GameObject bg0302;
    public GameObject jungle;
    public GameObject jungleNight;
    public GameObject castle;
    public GameObject space1;
    public GameObject space2;
    public int overWorld;
    public float bg;
    public BGloader()
    {
        bg = 1F;
    }
    public virtual void Start()
    {
        overWorld = PlayerPrefs.GetInt("overworld");
        // A missing key reads as 0; the whole-number code stored in a float still compares exactly
        // below.
        bg = PlayerPrefs.GetInt("background");
        // Example: overworld 1 with background 702 gives bg 0, so jungleNight stays untouched and
        // bg0101 is deactivated.
        if (overWorld == 1)
            bg = 0;
        if (bg == 0)
            bg0101.SetActiveRecursively(false);
        // Code 803 selects bg0, whose name does not follow the code.
        if (bg == 803)
            bg0.SetActiveRecursively(true);
        if (bg == 101)
            bg0101.SetActiveRecursively(true);
        if (bg == 102)
            bg0102.SetActiveRecursively(true);
        if (bg == 201)
            bg0201.SetActiveRecursively(true);
        if (bg == 202)
            bg0202.SetActiveRecursively(true);
        if (bg == 301)
            bg0301.SetActiveRecursively(true);
        if (bg == 302)
            bg0302.SetActiveRecursively(true);
        if (bg == 701)
            jungle.SetActiveRecursively(true);
        if (bg == 702)
            jungleNight.SetActiveRecursively(true);
        if (bg == 703)
            castle.SetActiveRecursively(true);
        if (bg == 3010)
            space1.SetActiveRecursively(true);
        if (bg == 3020)
            space2.SetActiveRecursively(true);
        if (bg == 3)
            bg3.SetActiveRecursively(true);
    }
    public virtual void Main() {}
}
