/*
 * Fills one level's entry on a level select board from the saved progress of the player named in
 * the player preference. Keys join the player name, a field and the level: for player p1 and
 * gotoLevel 3 they read p1totalClips, p1clipsLevel3, p1pointscore3 and p1BN3. A level whose
 * required clip count exceeds the saved total shows as locked. Otherwise it shows the clip art,
 * the high score and the button art.
 */
using System;
using UnityEngine;

[Serializable]
public class progressParent : MonoBehaviour
{
    public string gotoLevel;
    public string levelName;
    public GameObject levelText;
    public GameObject totalClipsGUI;
    public bool buttonDown;
    public TextMesh keysGUI;
    public TextMesh scoreGUI;
    public TextMesh clipsNeededGUI;
    public TextMesh highScoreGUI;
    public int paperClips;
    public int totalPaperClips;
    public int paperClipsRequired;
    public int stageHigh;
    public string level;
    public GameObject barArt;
    public GameObject paperClipsArt;
    public Texture lockedArt;
    public Texture paperclips0;
    public Texture paperclips01;
    public Texture paperclips02;
    public Texture paperclips03;
    public Texture buttonTexture;
    public Texture AltBar;
    public string thisButton;
    public int gotButton;

    public GameObject button;

    public string player;

    public virtual void Start()
    {
        player = PlayerPrefs.GetString("player");
        loadCrap();
    }

    public virtual void loadCrap()
    {
        level = gotoLevel;
        // A missing integer key reads as 0, so a new player has no clips and every level with a
        // nonzero requirement is locked.
        totalPaperClips = PlayerPrefs.GetInt(string.Empty + player + "totalClips");
        paperClips = PlayerPrefs.GetInt(string.Empty + player + "clipsLevel" + level);
        // The inspector value of stageHigh is the fallback when no score is saved.
        stageHigh = PlayerPrefs.GetInt(string.Empty + player + "pointscore" + level, stageHigh);

        ((TextMesh)levelText.GetComponent(typeof(TextMesh))).text = string.Empty + levelName;

        if (totalPaperClips < paperClipsRequired)
        {
            ((TextMesh)levelText.GetComponent(typeof(TextMesh))).text = "Locked \n Requires " + paperClipsRequired + " Paperclips";
            barArt.gameObject.renderer.material.mainTexture = AltBar;
            button.gameObject.SetActive(false);
            paperClipsArt.gameObject.SetActive(false);
        }

        if (totalPaperClips >= paperClipsRequired)
        {
            showClips();

            // A high score above 0 marks the level as finished; only then is the button key read,
            // and only the value 1 swaps in buttonTexture.
            if (stageHigh > 0)
            {
                highScoreGUI.text = "High Score - " + stageHigh;

                thisButton = "BN" + level;
                gotButton = PlayerPrefs.GetInt(string.Empty + player + thisButton);

                if (gotButton == 1)
                    button.gameObject.renderer.material.mainTexture = buttonTexture;
            }

            if (stageHigh <= 0)
                highScoreGUI.text = "Incomplete";
        }
    }

    public virtual void showClips()
    {
        if (paperClips == 0)
            paperClipsArt.gameObject.renderer.material.mainTexture = paperclips0;

        if (paperClips == 1)
            paperClipsArt.gameObject.renderer.material.mainTexture = paperclips01;

        if (paperClips == 2)
            paperClipsArt.gameObject.renderer.material.mainTexture = paperclips02;

        // Three or more clips share the full art; a negative count matches no case and leaves the
        // texture unchanged.
        if (paperClips >= 3)
            paperClipsArt.gameObject.renderer.material.mainTexture = paperclips03;
    }
}
