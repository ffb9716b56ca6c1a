/*
 * Runs the overworld world-select menu. WorldState picks which one of eight world panels is shown:
 * 1 to 6 are worlds, 7 is special and 8 is mini games. While paused, a horizontal push steps
 * WorldState and redraws the panels through setMenu; remoteSet lets other objects set it directly.
 * Start reads per-player totals from PlayerPrefs, using keys prefixed with the player name that
 * Awake loads, and shows them in two text meshes.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class OverworldMenu : MonoBehaviour
{
    public GameObject world1;
    public GameObject world2;
    public GameObject world3;
    public GameObject world4;
    public GameObject world5;
    public GameObject world6;
    public GameObject worldSpecial;
    public GameObject worldMiniGames;
    public int maxWorlds = 6;
    public bool canPress = true;
    public int PaperClipsTotal;
    public TextMesh PaperClipsTotalGUI;
    public int buttonTotal;
    public TextMesh buttonTotalGUI;
    public int gameTotal = 50;
    public int WorldState = 1;
    public GameObject upButton;
    public GameObject downButton;
    public string player;
    public bool paused;
    public GameObject pauseCam;
    public bool axisInUse;
    public GameObject uiUp;
    public GameObject uiDown;

    public virtual void Awake()
    {
        // Read in Awake so the name is ready before Start builds the per-player keys.
        this.player = PlayerPrefs.GetString("player");
    }

    /// <summary>
    /// Waits 0.1 seconds before looking up the object named loadingstuff, then sends it "action".
    /// That object must exist and handle the message.
    /// </summary>
    public virtual IEnumerator KillLoader()
    {
        Debug.Log("kill the loader thing from OW");
        yield return new WaitForSeconds(0.1f);
        GameObject loadThing = GameObject.Find("loadingstuff");
        loadThing.SendMessage("action");
    }

    public virtual void remoteSet(int newState)
    {
        // The value is not range-checked; setMenu shows nothing for values outside 1 to 8.
        this.WorldState = newState;
        this.setMenu();
    }

    public virtual void resetPress()
    {
        this.canPress = false;
        this.canPress = true;
    }

    public virtual void setMenu()
    {
        // Every panel is hidden first, so at most one is active after the checks below.
        this.world1.SetActive(false);
        this.world2.SetActive(false);
        this.world3.SetActive(false);
        this.world4.SetActive(false);
        this.world5.SetActive(false);
        this.world6.SetActive(false);
        this.worldSpecial.SetActive(false);
        this.worldMiniGames.SetActive(false);
        if (this.WorldState == 1)
        {
            this.world1.SetActive(true);
        }
        if (this.WorldState == 2)
        {
            this.world2.SetActive(true);
        }
        if (this.WorldState == 3)
        {
            this.world3.SetActive(true);
        }
        if (this.WorldState == 4)
        {
            this.world4.SetActive(true);
        }
        if (this.WorldState == 5)
        {
            this.world5.SetActive(true);
        }
        if (this.WorldState == 6)
        {
            this.world6.SetActive(true);
        }
        if (this.WorldState == 7)
        {
            this.worldSpecial.SetActive(true);
        }
        if (this.WorldState == 8)
        {
            this.worldMiniGames.SetActive(true);
        }
    }

    public virtual void pauseGame()
    {
        this.paused = true;
        this.pauseCam.SetActive(true);
    }

    public virtual void resumeGame()
    {
        this.paused = false;
        this.pauseCam.SetActive(false);
    }

    public virtual void StateDown()
    {
        if (this.paused)
        {
            // The button gets "press" even when canPress is false; only the sound and state change
            // are gated.
            this.downButton.SendMessage("press", SendMessageOptions.DontRequireReceiver);
            if (this.canPress)
            {
                this.uiDown.audio.Play();
                if (this.WorldState > 0)
                {
                    this.WorldState--;
                }
                if (this.WorldState == 0)
                {
                    this.WorldState = this.maxWorlds - 1;
                }
                this.setMenu();
                this.resetPress();
            }
        }
    }

    public virtual void StateUp()
    {
        if (this.paused)
        {
            this.upButton.SendMessage("press", SendMessageOptions.DontRequireReceiver);
            if (this.canPress)
            {
                this.uiUp.audio.Play();
                if (this.WorldState < this.maxWorlds)
                {
                    this.WorldState++;
                }
                if (this.WorldState == this.maxWorlds)
                {
                    this.WorldState = 1;
                }
                this.setMenu();
                this.resetPress();
            }
        }
    }

    public virtual void Start()
    {
        this.uiUp = GameObject.Find("uiPop");
        this.uiDown = GameObject.Find("uiPop2");
        // For player "p1" the key is "p1totalClips". A missing key reads as 0.
        this.PaperClipsTotal = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.player), "totalClips"));
        // Shows collected over total, for example "12/50" with gameTotal 50.
        this.PaperClipsTotalGUI.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.PaperClipsTotal), "/"), this.gameTotal);
        this.buttonTotal = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, this.player), "buttonTotal"));
        this.setMenu();
        this.buttonTotalGUI.text = RuntimeServices.op_Addition(string.Empty, this.buttonTotal);
    }

    public virtual void Update()
    {
        // axisInUse gives one step per push: a held stick does not repeat until the raw axis goes
        // back to exactly 0. Values between -0.5 and 0.5 that are not zero do nothing.
        if ((Input.GetAxisRaw("Horizontal") != 0) && !this.axisInUse)
        {
            if (Input.GetAxisRaw("Horizontal") > 0.5f)
            {
                this.StateUp();
                this.axisInUse = true;
            }
            if (Input.GetAxisRaw("Horizontal") < -0.5f)
            {
                this.StateDown();
                this.axisInUse = true;
            }
        }
        if (Input.GetAxisRaw("Horizontal") == 0)
        {
            this.axisInUse = false;
        }
    }
}
