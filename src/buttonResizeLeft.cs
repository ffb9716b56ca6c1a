/*
 * At Awake, shifts and enlarges a GUITexture button's pixel inset for two screen widths, 1024 and
 * 960, then records the position and centre where the button ends up.
 */
using System;

[Serializable]
public class buttonResizeLeft : UnityEngine.MonoBehaviour
{
    public int i;
    public UnityEngine.Vector2 startingPosition;
    public UnityEngine.Vector2 startingScreenCenter;

    public virtual void Awake()
    {
        // Insets to the right or left of x 240 get different offsets, and an inset at exactly 240
        // takes neither branch and is left as authored.
        if (guiTexture.pixelInset.x > 240)
        {
            // Screen widths other than 1024 and 960 leave the inset unchanged.
            if (UnityEngine.Screen.width == 1024)
            {
                // Rect is a struct, so each change is made on a copy and then written back to
                // pixelInset.
                UnityEngine.Rect inset;
                inset = guiTexture.pixelInset;
                // For example, at width 1024 an inset of (300, 10, 50, 50) becomes (720, 150, 105,
                // 105).
                inset.x = guiTexture.pixelInset.x + 420;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.y = guiTexture.pixelInset.y + 140;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.width = guiTexture.pixelInset.width + 55;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.height = guiTexture.pixelInset.height + 55;
                guiTexture.pixelInset = inset;
            }
            if (UnityEngine.Screen.width == 960)
            {
                UnityEngine.Rect inset;
                inset = guiTexture.pixelInset;
                inset.x = guiTexture.pixelInset.x + 350;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.y = guiTexture.pixelInset.y + 20;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.width = guiTexture.pixelInset.width + 85;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.height = guiTexture.pixelInset.height + 85;
                guiTexture.pixelInset = inset;
            }
        }
        // This test runs on the inset after any move above. The first branch only adds to x, so a
        // button right of 240 stays right of it and is never shifted twice.
        if (guiTexture.pixelInset.x < 240)
        {
            if (UnityEngine.Screen.width == 1024)
            {
                UnityEngine.Rect inset;
                inset = guiTexture.pixelInset;
                inset.x = guiTexture.pixelInset.x + 25;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.y = guiTexture.pixelInset.y + 165;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.width = guiTexture.pixelInset.width + 10;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.height = guiTexture.pixelInset.height + 10;
                guiTexture.pixelInset = inset;
            }
            if (UnityEngine.Screen.width == 960)
            {
                UnityEngine.Rect inset;
                inset = guiTexture.pixelInset;
                inset.x = guiTexture.pixelInset.x + 35;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.y = guiTexture.pixelInset.y + 75;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.width = guiTexture.pixelInset.width + 30;
                guiTexture.pixelInset = inset;
                inset = guiTexture.pixelInset;
                inset.height = guiTexture.pixelInset.height + 30;
                guiTexture.pixelInset = inset;
            }
        }
        // With the 1024 example above, startingPosition is (720, 150).
        startingPosition = new UnityEngine.Vector2(guiTexture.pixelInset.x, guiTexture.pixelInset.y);
        // The centre is the inset's corner plus half its size, which gives (720 + 52.5, 150 +
        // 52.5) = (772.5, 202.5) for the 1024 example.
        startingScreenCenter = new UnityEngine.Vector2(guiTexture.pixelInset.x + guiTexture.pixelInset.width * .5f, guiTexture.pixelInset.y + guiTexture.pixelInset.height * .5f);
    }


    public virtual void Main()
    {
    }
}
