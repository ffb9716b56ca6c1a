/*
 * Toggles a pause menu with Escape and pauses automatically when the application is paused, if
 * needsPause is set. pauseGame, gated by canPause, fades in and shows the menu objects and freezes
 * time; resume reverses each step. restart and exit restore normal time before loading a level.
 */
using UnityEngine;

[System.Serializable]
public class pauseMenu : MonoBehaviour {

		public GameObject menuPause;
		public bool needsPause=true;
		public int  checkPointSave;
		public GameObject fader; 		
		public bool canPause=true;
		public bool paused;
		public GameObject buttResume;
		public GameObject buttMainMenu;
		public GameObject buttRestart;

		public void OnApplicationPause(bool pauseStatus){
			if (needsPause){
				// Only pausing is triggered here; returning to the application leaves the menu
				// open.
				if (pauseStatus)
					pauseGame();
			}
		}


		public void Update(){
			if( Input.GetKeyDown( KeyCode.Escape ) )
				if (!paused)
					pauseGame();
				else
					resume();
		}
	
	
	
		public void pauseGame(){
			if (canPause){
				paused=true;
				iTweenEvent.GetEvent(fader,"menuHalfFade").Play();
				menuPause.SetActiveRecursively(true);	
				buttResume.SetActiveRecursively(true);
				buttMainMenu.SetActiveRecursively(true);
				buttRestart.SetActiveRecursively(true);
				// A time scale of 0 freezes scaled time until resume sets it back to 1.
				Time.timeScale = 0;
			}
		}
	
	
	
	
		public void resume()
		{
			paused=false;
			iTweenEvent.GetEvent(fader,"meneOut").Play();
			menuPause.SetActiveRecursively(false);	
			buttResume.SetActiveRecursively(false);
			buttMainMenu.SetActiveRecursively(false);
			buttRestart.SetActiveRecursively(false);
			Time.timeScale = 1;

		}
	
	
	
		public void restart()
		{
			// Time.timeScale persists across level loads, so it is reset first or the reloaded
			// level would stay frozen.
			Time.timeScale = 1f;
			Application.LoadLevel (Application.loadedLevel);
	}
		
		
		
		public void exit(){
			Time.timeScale = 1f;
			Application.LoadLevel("menuTitle");	
			}
		
		
		public void Main() {}
}
