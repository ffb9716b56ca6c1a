using UnityEngine;

[System.Serializable]
public class ezButtonsInGame : MonoBehaviour {

	// scoreKeeper turns this off at death and at the level end, when there is nothing to pause.
	public bool canPause = true;
	public pauseMenu pauseScript;

	public virtual void pauseGame () {
		if (canPause) pauseScript.pauseGame();
	}
}
