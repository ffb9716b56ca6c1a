/*
 * Shows a helper object when the saved player has a positive score on this level. If this level
 * was just beaten while the player is inside this object's trigger, it shows the helper regardless
 * of score and can also show a message. Start reads the saved values, waits 0.2 seconds so trigger
 * events can set canDo, then picks a path. Both paths hide junkToRemove when removeSomething is
 * set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class appearAfterX : MonoBehaviour
{
	public String level;
	
	public int stageHigh;
	public String justBeat;
	public String player;
	public GameObject helper;
	public GameObject helper_message;
	public Boolean canDo;
	public Boolean showMessage;
	public Boolean removeSomething;
	public GameObject junkToRemove;
	public virtual IEnumerator Start()
	{
		helper.SetActive(false);
		player = PlayerPrefs.GetString("player");
		// The key joins the player name, "pointscore" and level, so player "p1" and level "L3"
		// read "p1pointscoreL3".
		stageHigh = PlayerPrefs.GetInt(string.Empty + player + "pointscore" + level);
		justBeat = PlayerPrefs.GetString(string.Empty + player + "justBeat");
		yield return new WaitForSeconds(0.2f);
		// The last two branches both fall back to showHelper, which still requires the score
		// check.
		if (justBeat == level & canDo)
			showHelperJustBeat();
		if (justBeat == level & !canDo)
			showHelper();
		if (justBeat != level)
			showHelper();
	}
	
	public virtual void showHelper()
	{
		//if no high score don't reveal thing
		if (stageHigh > 0)
		{
			helper.SetActive(true);
			removeJunk();
		}
	}
	
	public virtual void showHelperJustBeat()
	{
		helper.SetActive(true);
		removeJunk();
		if (showMessage)
			helper_message.SetActive(true);
	}
	
	public virtual void removeJunk()
	{
		if (removeSomething)
			junkToRemove.SetActive(false);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
			canDo = true;
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
			canDo = false;
	}
	
	public virtual void Main()
	{
	}
}
