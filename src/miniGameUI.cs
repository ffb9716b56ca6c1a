/*
 * Shows the three bonus games unlocked by the player's total buttons, each with its saved high
 * score. On every enable it hides all three bars, then loadCrap reads keys prefixed by the player
 * name and turns bars on by threshold.
 */
using System;
using UnityEngine;

[System.Serializable]
public class miniGameUI : MonoBehaviour
{
    public int bonus1Score;
    public int bonus2score;
    public int bonus3score;
    public TextMesh score1GUI;
    public TextMesh score2GUI;
    public TextMesh score3GUI;
    public string player;
    public GameObject questions;
    public GameObject bonus1bar;
    public GameObject bonus2bar;
    public GameObject bonus3bar;
    public int buttonsRequired;
    public int buttonTotal;
    /// <summary>
    /// Thresholds are cumulative: with the defaults a total of 25 shows bars 1 and 2 but not 3.
    /// </summary>
    public int unlock1 = 10;
    public int unlock2 = 20;
    public int unlock3 = 40;

    public virtual void OnEnable()
    {
        player = PlayerPrefs.GetString("player");
        bonus1bar.SetActive(false);
        bonus2bar.SetActive(false);
        bonus3bar.SetActive(false);
        loadCrap();
    }

    public virtual void loadCrap()
    {

        // Keys are the player name plus a suffix, e.g. player "a" reads "abuttonTotal" and
        // "apointscore801".
        buttonTotal = PlayerPrefs.GetInt(string.Empty + player + "buttonTotal");
        bonus1Score = PlayerPrefs.GetInt(string.Empty + player + "pointscore" + "801");
        int bonus2High = PlayerPrefs.GetInt(string.Empty + player + "pointscore" + "802");
        int bonus3High = PlayerPrefs.GetInt(string.Empty + player + "pointscore" + "803");

        // Below unlock1 only the questions object shows, since OnEnable already hid every bar.
        if (buttonTotal < unlock1)
            questions.SetActive(true);

        if (buttonTotal >= unlock1)
        {
            questions.SetActive(false);
            bonus1bar.SetActive(true);
            score1GUI.text = "High Score " + bonus1Score;
        }

        if (buttonTotal >= unlock2)
        {
            bonus2bar.SetActive(true);
            score2GUI.text = "High Score " + bonus2High;
        }

        if (buttonTotal >= unlock3)
        {
            bonus3bar.SetActive(true);
            score3GUI.text = "High Score " + bonus3High;
        }

    }
}
