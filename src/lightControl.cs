/*
 * Sets the scene's ambient light once at start from one of three stored colour presets. Start
 * reads overworld and lighting from PlayerPrefs. The overworld always takes the night preset, and
 * otherwise lighting 1, 2 or 3 picks sun, night or lightfx3. Each preset copies its four channels
 * into r, g, b and a, and light() writes them.
 */
using UnityEngine;

[System.Serializable]
public class lightControl : MonoBehaviour
{
    public int whichLighting = 1;
    public int r = 1;
    public int g = 1;
    public int b = 1;
    public int a = 1;
    public int rsun = 1;
    public int gsun = 1;
    public int bsun = 1;
    public int asun = 1;
    public int rnight = 1;
    public int gnight = 1;
    public int bnight = 1;
    public int anight = 1;
    public int rlightfx3 = 1;
    public int glightfx3 = 1;
    public int blightfx3 = 1;
    public int alightfx3 = 1;
    public int overWorld;

    public virtual void Start()
    {
        overWorld = PlayerPrefs.GetInt("overworld");
        whichLighting = PlayerPrefs.GetInt("lighting");

        if (overWorld == 1)
        {
            night();
            Debug.Log("over world light");
        }

        if (overWorld == 0)
        {
            // A lighting value other than 1, 2 or 3 leaves ambient light as the scene set it.
            if (whichLighting == 1)
                sun();

            if (whichLighting == 2)
                night();
            if (whichLighting == 3)
                lightfx3();
        }
    }

    public virtual void sun()
    {
        r = rsun;
        g = gsun;
        b = bsun;
        a = asun;
        light();
    }

    public virtual void night()
    {
        r = rnight;
        g = gnight;
        b = bnight;
        a = anight;
        light();
    }

    public virtual void lightfx3()
    {
        r = rlightfx3;
        g = glightfx3;
        b = blightfx3;
        a = alightfx3;
        light();
    }

    public virtual void light()
    {
        // Channels are 0 to 255 integers scaled to Unity's 0 to 1 range, e.g. r 128 gives 128/255
        // ≈ 0.50; the 255f divisor keeps this out of integer division, which would give 0.
        RenderSettings.ambientLight = new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }
}
