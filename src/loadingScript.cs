/*
 * Loading card that shows the name and a picture of the level about to load. Start reads gotoLevel
 * and onLevelName from PlayerPrefs, keeps its object alive across scene loads and picks an image
 * from textures by level code. action plays move tweens on three objects, then destroys the card a
 * second later. levelControl.KillLoader sends a message named action to the object called
 * loadingstuff.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadingScript : MonoBehaviour
{
    public string levelName;
    public TextMesh levelNameGUI;
    public GameObject guy;
    public GameObject textThing;
    public GameObject loaderthing;
    public GameObject lightObject;
    /// <summary>
    /// Must hold at least 33 textures, indexes 0 to 32, because the mapping in Start reaches index
    /// 32.
    /// </summary>
    public Texture[] textures;
    public string level;
    public GameObject imageArt;

    public virtual void Start()
    {
        level = PlayerPrefs.GetString("gotoLevel");

        levelName = PlayerPrefs.GetString("onLevelName");
        levelNameGUI.text = levelName;
        // DontDestroyOnLoad keeps the card on screen while LoadLevel replaces the scene beneath
        // it; only action removes it afterwards.
        DontDestroyOnLoad(gameObject);

        // Codes are compared as strings, and a code not listed leaves imageArt's texture
        // unchanged. Worlds 1 to 4 take one image each in order: 101 to 105 use 0 to 4, 201 to 205
        // use 5 to 9, 301 to 305 use 10 to 14, and 401 to 404 use 15 to 18. For example "203" uses
        // textures[7].
        if (level == "101")
            imageArt.renderer.material.mainTexture = textures[0];

        if (level == "102")
            imageArt.renderer.material.mainTexture = textures[1];

        if (level == "103")
            imageArt.renderer.material.mainTexture = textures[2];

        if (level == "104")
            imageArt.renderer.material.mainTexture = textures[3];

        if (level == "105")
            imageArt.renderer.material.mainTexture = textures[4];

        if (level == "201")
            imageArt.renderer.material.mainTexture = textures[5];

        if (level == "202")
            imageArt.renderer.material.mainTexture = textures[6];

        if (level == "203")
            imageArt.renderer.material.mainTexture = textures[7];

        if (level == "204")
            imageArt.renderer.material.mainTexture = textures[8];

        if (level == "205")
            imageArt.renderer.material.mainTexture = textures[9];

        if (level == "301")
            imageArt.renderer.material.mainTexture = textures[10];

        if (level == "302")
            imageArt.renderer.material.mainTexture = textures[11];

        if (level == "303")
            imageArt.renderer.material.mainTexture = textures[12];

        if (level == "304")
            imageArt.renderer.material.mainTexture = textures[13];

        if (level == "305")
            imageArt.renderer.material.mainTexture = textures[14];

        if (level == "401")
            imageArt.renderer.material.mainTexture = textures[15];

        if (level == "402")
            imageArt.renderer.material.mainTexture = textures[16];

        if (level == "403")
            imageArt.renderer.material.mainTexture = textures[17];

        if (level == "404")
            imageArt.renderer.material.mainTexture = textures[18];

        // All six world-5 codes share textures[28].
        if (level == "501")
            imageArt.renderer.material.mainTexture = textures[28];

        if (level == "502")
            imageArt.renderer.material.mainTexture = textures[28];

        if (level == "503")
            imageArt.renderer.material.mainTexture = textures[28];

        if (level == "504")
            imageArt.renderer.material.mainTexture = textures[28];

        if (level == "505")
            imageArt.renderer.material.mainTexture = textures[28];

        if (level == "506")
            imageArt.renderer.material.mainTexture = textures[28];

        // 601 to 604 use 19 to 22, and 605 reuses 19.
        if (level == "601")
            imageArt.renderer.material.mainTexture = textures[19];

        if (level == "602")
            imageArt.renderer.material.mainTexture = textures[20];

        if (level == "603")
            imageArt.renderer.material.mainTexture = textures[21];

        if (level == "604")
            imageArt.renderer.material.mainTexture = textures[22];

        if (level == "605")
            imageArt.renderer.material.mainTexture = textures[19];

        // 701 to 705 use 23 to 27.
        if (level == "701")
            imageArt.renderer.material.mainTexture = textures[23];

        if (level == "702")
            imageArt.renderer.material.mainTexture = textures[24];

        if (level == "703")
            imageArt.renderer.material.mainTexture = textures[25];

        if (level == "704")
            imageArt.renderer.material.mainTexture = textures[26];

        if (level == "705")
            imageArt.renderer.material.mainTexture = textures[27];

        // 801 to 803 use 29 to 31.
        if (level == "801")
            imageArt.renderer.material.mainTexture = textures[29];

        if (level == "802")
            imageArt.renderer.material.mainTexture = textures[30];

        if (level == "803")
            imageArt.renderer.material.mainTexture = textures[31];

        // "000" and "1000" share textures[32], the highest index used.
        if (level == "000")
            imageArt.renderer.material.mainTexture = textures[32];

        if (level == "1000")
            imageArt.renderer.material.mainTexture = textures[32];

    }

    public virtual IEnumerator action()
    {
        iTweenEvent.GetEvent(guy, "move").Play();
        iTweenEvent.GetEvent(textThing, "move").Play();
        iTweenEvent.GetEvent(loaderthing, "move").Play();
        Object.Destroy(light);
        // Gives the move tweens one second to run before the card object is destroyed.
        yield return new WaitForSeconds(1);
        Object.Destroy(gameObject);
    }
}
