/*
 * Applies saved display settings from PlayerPrefs in Awake: full screen, depth of field on cam, a
 * quality level picked from the shadow and antialias choices, and the resolution. A missing key
 * reads as 0, which selects full screen, depth of field on, quality level 0 and the current screen
 * resolution. The constructor's 500 by 500 is overwritten by these reads.
 */
using System;
using UnityEngine;

[Serializable]
public class qualitySettings : MonoBehaviour
{
    public GameObject cam;
    public int fullS;
    public int depth;
    public int shadows;
    public int AA;

    public int setX;
    public int setY;
    public bool isFullScreen;

    public qualitySettings()
    {
        setX = 500;
        setY = 500;
        isFullScreen = true;
    }

    public virtual void Awake() => applySettings();

    public virtual void applySettings()
    {
        fullS = PlayerPrefs.GetInt("fullS");
        depth = PlayerPrefs.GetInt("depth");
        shadows = PlayerPrefs.GetInt("shadows");
        AA = PlayerPrefs.GetInt("AA");

        setX = PlayerPrefs.GetInt("setX");
        setY = PlayerPrefs.GetInt("setY");

        // Values other than 0 and 1 leave each setting as it was.
        if (fullS == 0)
        {
            fullSOn();
            isFullScreen = true;
        }

        if (fullS == 1)
        {
            fullSOff();
            isFullScreen = false;
        }

        if (depth == 0)
            dofOn();

        if (depth == 1)
            dofOff();

        // The four pairs map to levels: both off gives 0, antialias only gives 2, shadows only
        // gives 3, and both on gives 1.
        if (shadows == 0 & AA == 0)
            QualitySettings.SetQualityLevel(0, true);

        if (shadows == 1 & AA == 1)
            QualitySettings.SetQualityLevel(1, true);

        if (shadows == 1 & AA == 0)
            QualitySettings.SetQualityLevel(3, true);

        if (shadows == 0 & AA == 1)
            QualitySettings.SetQualityLevel(2, true);

        // A setX of 0 forces full screen at the current resolution whatever fullS says; a negative
        // setX leaves the resolution alone.
        if (setX == 0)
            Screen.SetResolution(Screen.currentResolution.width,Screen.currentResolution.height,true);
        else if(setX >0)
            Screen.SetResolution(setX, setY, isFullScreen);
    }

    public virtual void fullSOn()
    {
        isFullScreen = true;
        Screen.fullScreen = true;
    }

    public virtual void fullSOff()
    {
        isFullScreen = false;
        Screen.fullScreen = false;
    }

    public virtual void dofOn()
    {
        DepthOfFieldScatter dofScript = (DepthOfFieldScatter)cam.GetComponent(typeof(DepthOfFieldScatter));
        dofScript.enabled = true;
    }

    public virtual void dofOff()
    {
        DepthOfFieldScatter dofScript = (DepthOfFieldScatter)cam.GetComponent(typeof(DepthOfFieldScatter));
        dofScript.enabled = false;
    }

    /// <summary>
    /// shadowsOn and shadowsOff change the Light on this same object, and applySettings does not
    /// call them.
    /// </summary>
    public virtual void shadowsOn() => light.shadows = LightShadows.Hard;

    public virtual void shadowsOff()
    {
        DepthOfFieldScatter dofScript = (DepthOfFieldScatter)cam.GetComponent(typeof(DepthOfFieldScatter));
        light.shadows = LightShadows.None;
    }

    public virtual void AAOn() => QualitySettings.antiAliasing = 8;

    public virtual void AAOff() => QualitySettings.antiAliasing = 0;
}
