/*
 * Runs the title screen's menus as a state machine held in state: 1 is the start menu, 2 the
 * save-slot menu, 3 choosing a slot to delete, 4 confirming that deletion, 20 options and 30 the
 * exit prompt. Menu buttons call the public methods, which set state, swap the active panels and
 * selectors and play camera or fader tweens. Update maps the back, delete and enter buttons onto
 * the same methods according to state. Each slot's saved totals are read from PlayerPrefs into
 * three stat panels on start and again after a deletion.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class startScreenMenu: MonoBehaviour
{
    public int state;

    public GameObject camHolder;

    public GameObject selector;
    public GameObject selector2;
    public GameObject selector3;

    public AudioSource clickLow;

    public deleteProfile deleteScript;
    public GameObject deleteObject;

    public string player;

    public int p1PaperClipsTotal;
    public TextMesh p1PaperClipsTotalGUI;

    public int p1ButtonTotal;
    public TextMesh p1ButtonTotalGUI;

    public float p1Total;
    public float p1Percent;
    public TextMesh p1PercentGUI;
    public TextMesh p1XPercentGUI;

    public int p2PaperClipsTotal;
    public TextMesh p2PaperClipsTotalGUI;

    public int p2ButtonTotal;
    public TextMesh p2ButtonTotalGUI;

    public float p2Total;
    public float p2Percent;
    public TextMesh p2PercentGUI;
    public TextMesh p2XPercentGUI;

    public int p3PaperClipsTotal;
    public TextMesh p3PaperClipsTotalGUI;

    public int p3ButtonTotal;
    public TextMesh p3ButtonTotalGUI;

    public float p3Total;
    public float p3Percent;
    public TextMesh p3PercentGUI;
    public TextMesh p3XPercentGUI;

    /// <summary>
    /// Divisor for every slot's completion percentage; it is not assigned in this class.
    /// </summary>
    public int totalEverything;

    public bool audioGamePad;
    public audioToGamepad audioManager;

    public GameObject optionsMenu;
    public GameObject fader;

    public GameObject startMenu;

    public GameObject exitMenu;


    /// <summary>
    /// Stats are filled at once, state becomes 1 after 2.9 seconds, and the start menu panel
    /// appears 0.3 seconds later, 3.2 seconds in.
    /// </summary>
    public virtual IEnumerator Start(){

        reset();

        yield return new WaitForSeconds(2.9f);

        state = 1;

        yield return new WaitForSeconds(0.3f);

        startMenu.SetActive(true);
    }

    public virtual void  reset (){

        getPlayerTotals();

    }

    public virtual void  getPlayerTotals (){

        // The key parts are joined, so this reads "player1totalClips"; PlayerPrefs.GetInt returns
        // 0 for a slot with nothing saved.
        p1PaperClipsTotal= PlayerPrefs.GetInt("player1"+"totalClips");

        p1ButtonTotal= PlayerPrefs.GetInt("player1"+"buttonTotal");

        p1Total=(p1PaperClipsTotal+p1ButtonTotal);

        // p1Total is a float, so this is not integer division: 30 items out of a totalEverything
        // of 120 give 25, shown as "25%" because F0 rounds to no decimals.
        p1Percent=(p1Total/totalEverything)*100;
        
        p1PaperClipsTotalGUI.text=""+p1PaperClipsTotal;
        p1ButtonTotalGUI.text=""+p1ButtonTotal;
        p1PercentGUI.text=p1Percent.ToString("F0") + "%";
        p1XPercentGUI.text=p1Percent.ToString("F0") + "%";

        // Slots 2 and 3 repeat the same read, sum and percentage steps with their own key prefix
        // and labels.
        p2PaperClipsTotal= PlayerPrefs.GetInt("player2"+"totalClips");

        p2ButtonTotal= PlayerPrefs.GetInt("player2"+"buttonTotal");

        p2Total=(p2PaperClipsTotal+p2ButtonTotal);

        p2Percent=(p2Total/totalEverything)*100;
        
        p2PaperClipsTotalGUI.text=""+p2PaperClipsTotal;
        p2ButtonTotalGUI.text=""+p2ButtonTotal;
        p2PercentGUI.text=p2Percent.ToString("F0") + "%";
        p2XPercentGUI.text=p2Percent.ToString("F0") + "%";
        
        p3PaperClipsTotal= PlayerPrefs.GetInt("player3"+"totalClips");

        p3ButtonTotal= PlayerPrefs.GetInt("player3"+"buttonTotal");

        p3Total=(p3PaperClipsTotal+p3ButtonTotal);

        p3Percent=(p3Total/totalEverything)*100;
        
        p3PaperClipsTotalGUI.text=""+p3PaperClipsTotal;
        p3ButtonTotalGUI.text=""+p3ButtonTotal;
        p3PercentGUI.text=p3Percent.ToString("F0") + "%";
        p3XPercentGUI.text=p3Percent.ToString("F0") + "%";
    }

    public virtual void  player1 (){
        // Stores the chosen slot name; player2 and player3 differ only in the value written.
        PlayerPrefs.SetString("player","player1");
        newStart();
    }

	public virtual void  player2 (){

    	PlayerPrefs.SetString("player","player2");
        newStart();
        
    }

    public virtual void  player3 (){

        PlayerPrefs.SetString("player","player3");
        newStart();

    }

    public virtual void  newStart (){
    	
        // These values are written before the scene change below, so a script in levelLoad that
        // reads them sees this start.
        PlayerPrefs.SetInt("beginning",0);

        PlayerPrefs.SetInt("overworld",1);

        PlayerPrefs.SetString("onLevelName","Paperland Overworld");

     	PlayerPrefs.SetString("gotoLevel", "000");
        
        Application.LoadLevel("levelLoad");
    }

    
    public virtual void  Update (){

        // Enter quits only while the exit prompt is open, and this check runs before the back
        // handling in the same frame.
        if(Input.GetButtonDown("startEnter")&&(state==30)){

        Application.Quit();

        }

        // Back steps one level out: the save menu goes to the start menu, both delete states go to
        // the save menu, and options or the exit prompt close back to state 1.
        if(Input.GetButtonDown("startBack")){

            if(state==2){

                StartCoroutine(toStartMenu());
                
                clickLow.Play();
            
            }else if(state==3){

                toSaveMenu();

                clickLow.Play();
            
            }else if(state==4){

                toSaveMenu();

                clickLow.Play();
            
            }else if(state==20){

                optionsClose();

                clickLow.Play();
            
            }else if(state==30){

                closeExitGame();

                clickLow.Play();
            
            }
        
        }

        if(Input.GetButtonDown("buttY")&&(state==2)){
            
            toDeleteMenu();

            clickLow.Play();
        
        }

    }


    public virtual void  options (){

        state=20;

        iTweenEvent.GetEvent(fader,"menuHalfFade").Play();

        startMenu.SetActive(false);

        optionsMenu.SetActive(true);
    }

    public virtual void  exitGame (){

        state=30;

        iTweenEvent.GetEvent(fader,"menuHalfFade").Play();

        exitMenu.SetActive(true);

        startMenu.SetActive(false);

    }

    public virtual void  closeExitGame (){

        state=1;

        iTweenEvent.GetEvent(fader,"meneOut").Play();

        exitMenu.SetActive(false);

        startMenu.SetActive(true);

    }

     public virtual void  optionsClose (){

        state=1;

        iTweenEvent.GetEvent(fader,"meneOut").Play();

        optionsMenu.SetActive(false);

        startMenu.SetActive(true);
    }


    /// <summary>
    /// A coroutine, so the save-menu selector stays visible through the 1-second camera move back
    /// before it is hidden.
    /// </summary>
    public virtual IEnumerator toStartMenu (){

        state=1;

        iTweenEvent.GetEvent(camHolder,"toStart").Play();

        startMenu.SetActive(true);

        yield return new WaitForSeconds(1);

        selector.SetActive(false);

    }

    /// <summary>
    /// Each entry to the save menu shows only the first selector, whether arriving from the start
    /// menu, a cancelled deletion or a finished one.
    /// </summary>
    public virtual void  toSaveMenu (){
        
        state=2;

        iTweenEvent.GetEvent(camHolder,"startSaveMenu").Play();

        startMenu.SetActive(false);
        
        selector.SetActive(true);
        selector2.SetActive(false);
        selector3.SetActive(false);

    }

    /// <summary>
    /// The visible selector marks the step: selector for picking a slot (2), selector2 for choosing
    /// one to delete (3), selector3 for confirming (4).
    /// </summary>
    public virtual void  toDeleteMenu (){
        
        state=3;

        selector.SetActive(false);
        selector2.SetActive(true);
        selector3.SetActive(false);

    }


    public virtual void  setDelete (){
        
        state=4;

        selector.SetActive(false);
        selector2.SetActive(false);
        selector3.SetActive(true);

    }

    public virtual void  delete1 (){

        // delete1 to delete3 only name the slot on deleteScript and move to confirmation; the
        // erase starts in DELETE.
        deleteScript.player="player1";

        setDelete();

    }

    public virtual void  delete2 (){

        deleteScript.player="player2";

        setDelete();
        
    }

    public virtual void  delete3 (){

        deleteScript.player="player3";

        setDelete();

    }
    

    /// <summary>
    /// Shows deleteObject for 1.3 seconds, returns to the save menu after 1 second, and calls reset
    /// last so the panels reread the stored totals.
    /// </summary>
    public virtual IEnumerator DELETE(){
        
        StartCoroutine(deleteScript.deletePlayer());

        deleteObject.SetActive(true);

        yield return new WaitForSeconds(1);

        toSaveMenu();

        yield return new WaitForSeconds(0.3f);

        deleteObject.SetActive(false);

        reset();

    }
}
