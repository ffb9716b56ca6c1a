/*
 * Moves the game between scenes using values saved in PlayerPrefs. Start reads the current scene
 * name and, in a loader scene, starts the next step. The level path runs levelLoad, then the
 * levelLoad scene, then loadController after one second, then the controls scene, whose Start adds
 * the chosen level or the overworld on top. The hub and after-level loaders mark complete1-0 and
 * return to level100 after one second. The other public methods each load one fixed scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class levelControl : MonoBehaviour
{
    public GameObject enterButton;
    public string gotoLevel;
    public int overWorld;
    public TextMesh levelText;
    public int cutscene;
    public int chapter;
    public string player;

    public virtual void Awake()
    {
        player = PlayerPrefs.GetString("player");
    }

    public virtual IEnumerator Start()
    {
        // WaitForSeconds counts scaled time, so a scene entered with timeScale at 0 would stall
        // every wait below until this reset.
        Time.timeScale = 1;
        cutscene = PlayerPrefs.GetInt("cutscene");
        chapter = PlayerPrefs.GetInt("chapter");

        // Each name check is separate; scenes not named here run none of these paths.
        if (Application.loadedLevelName == "levelLoad")
        {
            yield return new WaitForSeconds(1);
            StartCoroutine(loadController());
        }
        if (Application.loadedLevelName == "controls")
            loadGameLevel();
        if (Application.loadedLevelName == "loadHub")
            loadHub();
         if (Application.loadedLevelName == "loadAfterLevel")
            loadHub();
        if (Application.loadedLevelName == "loadTitle")
        {
            yield return new WaitForSeconds(2);
            // LoadLevel takes effect at the end of the frame, so KillLoader still runs in this
            // scene straight after it.
            Application.LoadLevel("level100");
            KillLoader();
        }
    }

    public virtual void KillLoader()
    {
        // Needs an active object named loadingstuff with a receiver for action; Find returns null
        // otherwise and the call below then fails.
        GameObject loaderObject = GameObject.Find("loadingstuff");
        loaderObject.SendMessage("action");
    }

    public virtual IEnumerator loadController()
    {
        // Physics.gravity is a global setting, so this value carries into the controls scene and
        // the level loaded after it.
        Physics.gravity = new Vector3(0, -20.0f, 0);
        gotoLevel = PlayerPrefs.GetString("gotoLevel");
        yield return new WaitForSeconds(1);
        Application.LoadLevel("controls");

    }

    public virtual void loadGameLevel()
    {
        gotoLevel = PlayerPrefs.GetString("gotoLevel");
        overWorld = PlayerPrefs.GetInt("overworld");
        new WaitForSeconds(0.1f);
        // With overworld 0, gotoLevel "101" and cutscene 1 this adds "level101cut", and with
        // cutscene 0 it adds "level101"; any other cutscene value adds nothing.
        if (overWorld == 0)
        {
            if (cutscene == 1)
                Application.LoadLevelAdditive("level" + gotoLevel + "cut");
            if (cutscene == 0)
                Application.LoadLevelAdditive("level" + gotoLevel);

        }
        if (overWorld == 1)
        {
            // The checkpoint flag is cleared before the overworld is added, as levelLoad also does
            // before a level.
            PlayerPrefs.SetInt("checkPointSave", 0);
            Application.LoadLevelAdditive("overWorld");

        }

    }

    public virtual void levelLoad()
    {
        GameObject fader = GameObject.Find("fader");
        // fader must carry an iTweenEvent named fadeOut.
        iTweenEvent.GetEvent(fader, "fadeOut").Play();
        gotoLevel = PlayerPrefs.GetString("gotoLevel");
        PlayerPrefs.SetInt("checkPointSave", 0);
        new WaitForSeconds(1);
        Application.LoadLevel("levelLoad");
    }

    public virtual void endLevel()
    {
        new WaitForSeconds(0.5f);
        Application.LoadLevel("levelSelect");
    }

    public virtual void backLevelSelect()
    {
        new WaitForSeconds(0.5f);
        Application.LoadLevel("levelSelectNoMusic");
    }

    public virtual void backTitle()
    {
        new WaitForSeconds(0.5f);
        Application.LoadLevel("paperTitle");
    }

    public virtual void level100()
    {
        new WaitForSeconds(0.5f);
        Application.LoadLevel("level100");
    }

    public virtual void loadHub()
    {
        // The flag is written on every call, then loadhub2 waits one second before loading
        // level100.
        PlayerPrefs.SetInt("complete1-0", 1);
        StartCoroutine(loadhub2());
    }

    public virtual IEnumerator loadhub2()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel("level100");
    }

    public virtual void loadTitle()
    {
        Application.LoadLevel("soundTitle");
    }

    public virtual void loadTitleNoSound()
    {
        new WaitForSeconds(0.5f);
        Application.LoadLevel("soundTitle");
    }

    public virtual void loadAfterLevel()
    {
        new WaitForSeconds(0.8f);
        Application.LoadLevel("loadAfterLevel");
    }


    public virtual void iCloudSync()
    {
    }
}
