/*
 * Reads the saved per-level scores from PlayerPrefs when the object starts and sums them into
 * group totals and a grand total. Each key is "pointscore" followed by the level number, so level
 * 1 reads "pointscore1" and the last six levels read negative keys. Levels that were never saved
 * read as 0, so the totals count only saved scores.
 */
using UnityEngine;

[System.Serializable]
public class scoreSaver : MonoBehaviour
{
    /// <summary>
    /// Sum of levels 1 to 4; c2, c3 and c4 cover levels 5 to 8, 9 to 12 and 13 to 16 the same way.
    /// </summary>
    public int c1;

    public int c2;

    public int c3;

    public int c4;

    /// <summary>
    /// Sum of levels 17 to 22, six levels rather than four.
    /// </summary>
    public int vday;

    /// <summary>
    /// Sum of the six scores stored under keys -100 to -95.
    /// </summary>
    public int oct;

    /// <summary>
    /// Sum of every group, so each of the 28 loaded levels counts exactly once.
    /// </summary>
    public int cCombined;

    public int lev1;

    public int lev2;

    public int lev3;

    public int lev4;

    public int lev5;

    public int lev6;

    public int lev7;

    public int lev8;

    public int lev9;

    public int lev10;

    public int lev11;

    public int lev12;

    public int lev13;

    public int lev14;

    public int lev15;

    public int lev16;

    public int lev17;

    public int lev18;

    public int lev19;

    public int lev20;

    public int lev21;

    public int lev22;

    public int lev100;

    public int lev99;

    public int lev98;

    public int lev97;

    public int lev96;

    public int lev95;

    public scoreSaver()
    {
    }

    public virtual void Start()
    {
        loadScores();
    }

    public virtual void loadScores()
    {
        lev1 = PlayerPrefs.GetInt("pointscore" + 1);
        lev2 = PlayerPrefs.GetInt("pointscore" + 2);
        lev3 = PlayerPrefs.GetInt("pointscore" + 3);
        lev4 = PlayerPrefs.GetInt("pointscore" + 4);
        lev5 = PlayerPrefs.GetInt("pointscore" + 5);
        lev6 = PlayerPrefs.GetInt("pointscore" + 6);
        lev7 = PlayerPrefs.GetInt("pointscore" + 7);
        lev8 = PlayerPrefs.GetInt("pointscore" + 8);
        lev9 = PlayerPrefs.GetInt("pointscore" + 9);
        lev10 = PlayerPrefs.GetInt("pointscore" + 10);
        lev11 = PlayerPrefs.GetInt("pointscore" + 11);
        lev12 = PlayerPrefs.GetInt("pointscore" + 12);
        lev13 = PlayerPrefs.GetInt("pointscore" + 13);
        lev14 = PlayerPrefs.GetInt("pointscore" + 14);
        lev15 = PlayerPrefs.GetInt("pointscore" + 15);
        lev16 = PlayerPrefs.GetInt("pointscore" + 16);
        lev17 = PlayerPrefs.GetInt("pointscore" + 17);
        lev18 = PlayerPrefs.GetInt("pointscore" + 18);
        lev19 = PlayerPrefs.GetInt("pointscore" + 19);
        lev20 = PlayerPrefs.GetInt("pointscore" + 20);
        lev21 = PlayerPrefs.GetInt("pointscore" + 21);
        lev22 = PlayerPrefs.GetInt("pointscore" + 22);
        // Concatenating a negative int puts the minus sign into the key, giving "pointscore-100"
        // here; lev100 holds the score stored under that key.
        lev100 = PlayerPrefs.GetInt("pointscore" + (-100));
        lev99 = PlayerPrefs.GetInt("pointscore" + (-99));
        lev98 = PlayerPrefs.GetInt("pointscore" + (-98));
        lev97 = PlayerPrefs.GetInt("pointscore" + (-97));
        lev96 = PlayerPrefs.GetInt("pointscore" + (-96));
        lev95 = PlayerPrefs.GetInt("pointscore" + (-95));
        c1 = lev1 + lev2 + lev3 + lev4;
        c2 = lev5 + lev6 + lev7 + lev8;
        c3 = lev9 + lev10 + lev11 + lev12;
        c4 = lev13 + lev14 + lev15 + lev16;
        vday = lev17 + lev18 + lev19 + lev20 + lev21 + lev22;
        oct = lev100 + lev99 + lev98 + lev97 + lev96 + lev95;
        // Example: lev1 = 10, lev5 = 7 and every other level 0 give c1 = 10, c2 = 7 and cCombined
        // = 17.
        cCombined = c1 + c2 + c3 + c4 + vday + oct;
        saveScores();
    }

    public virtual void saveScores()
    {
    }

    public virtual void Main()
    {
    }
}
