/*
 * Tracks one player's run through a level (score, best score, health bar, lives, collectibles,
 * death and end screens) and keeps the lasting values in PlayerPrefs under keys that begin with
 * the player name read in Awake. Pickup and enemy handlers add points and pass the display through
 * setScoreOnUI, which also raises the in-memory stage best. ApplyDamage lowers health, hides
 * health icons and, when the bar empties, starts respawn or calls death, bonusEnd or bossEnd
 * depending on bonusMode and FinalBoss. The takeDamage flag is the shared gate: each hit clears
 * it, damageEffect sets it again a second later unless dead is set, and the level-end paths clear
 * it. The face coroutines swap textures on every object in face to show short reactions.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scoreKeeper : MonoBehaviour {
	
	/// <summary>
	/// Read from PlayerPrefs in Awake; any nonzero value keeps the game HUD hidden and skips the
	/// opening pops.
	/// </summary>
	public int cutscene;
	public int pasperClipsHigh;
	 
	public string level;
	/// <summary>
	/// Shown by three icons: health3 is hidden at 2, health2 at 1 and health1 at 0. fillHealth
	/// resets this to 3.
	/// </summary>
	public int health = 4;
	public int seconds = 300;
	public int orbsEnd;
	public TextMesh buttonsENDGUI;
	public GameObject redSquare;
	/// <summary>
	/// When false, ApplyDamage subtracts nothing and OnDeath does nothing.
	/// </summary>
	public bool takeDamage;
	public GameObject health1;
	public GameObject health2;
	public GameObject health3;
	public GameObject health4;
	public ParticleSystem loseLife;
	public ParticleSystem lifeAdd;
	public GameObject cam2;
	public GameObject[] menuDeath;
	public GameObject[] menuBossDeath;
	public GameObject[] menulevelComplete;
	public GameObject[] menuCompleteButtons;
	/// <summary>
	/// A value of 1 from PlayerPrefs forces the valentine HUD off, and outside 0 the game HUD and
	/// the opening pops are skipped.
	/// </summary>
	public int overWorld;
	public ezButtonsInGame GameButtonsMenu;
	public GameObject HUDpaperclips;
	public bool bonusMode;
	/// <summary>
	/// Start maps 0 to false and 1 to true. Any other value leaves bonusMode as it was set in the
	/// inspector.
	/// </summary>
	public int setBonusMode;
	public GameObject nextButton;
	public Texture dragonTotals;
	public GameObject HUDhighScore;
	public int vdayHearts;
	public TextMesh vdayHeartsGUI;
	public GameObject[] gameHud;
	public bool levelComplete;
	public GameObject deathParticle;
	public AudioSource countSound;
	public AudioSource totalSound;
	public AudioSource collectPCSound;
	public AudioSource collectSound;
	public AudioSource diedSound;
	public AudioSource takeDamageSound;
	public AudioSource breakIce;
	public GameObject gameMusic;
	public AudioSource pop;
	public AudioSource slide;	
	/// <summary>
	/// This run's points, which are not saved themselves; only stageHigh is written to PlayerPrefs
	/// at level or bonus end.
	/// </summary>
	public int score;
	public int highscore;
	/// <summary>
	/// Loaded from player + "pointscore" + level, raised by setScoreOnUI and written back by
	/// beatLevelScoreKeeper and bonusScoreKeeper.
	/// </summary>
	public int stageHigh;
	public int PaperClipsTotal;
	/// <summary>
	/// The saved clip count for this level. Present raises it and stores it at once.
	/// </summary>
	public int levelClipScoreHigh;
	/// <summary>
	/// Clips picked up in this run. It picks the clip artwork and is shown as "n/3" on the complete
	/// screen.
	/// </summary>
	public int levelClipScore;
	public int levelClipDbHighScore;
	public int lives;
	public int livesDefault = 5;
	public TextMesh livesGUI;
	public TextMesh finalScoreGUI;
	public TextMesh stageHighGUI;
	public TextMesh ClipCompleteGUI;
	public TextMesh orbsGUI;
	public TextMesh orbsBLACKGUI;
	public TextMesh scoreGUI;
	public TextMesh scoreBLACKGUI;
	public TextMesh PaperClipsTotalGUI;
	public GameObject paperClipsArt;
	public Texture paperclips0;
	public Texture paperclips01;
	public Texture paperclips02;
	public Texture paperclips03;
	/// <summary>
	/// Candy count for this run. Reaching 100, 200 and so on up to 700 grants a life.
	/// </summary>
	public int buttonsSilver;
	public GameObject orbScorePoof;
	public bool isending = true;
	/// <summary>
	/// Once set, damageEffect no longer turns damage back on, and bonusEnd or bossEnd cannot run a
	/// second time.
	/// </summary>
	public bool dead;
	public GameObject popTotal;
	public GameObject popKeys;
	public GameObject popOrbs;
	
	public GameObject damageParticle;
	
	public GameObject saveWheel;
	
	public int vdayHud;
	public GameObject vdayHudObject;
	
	public pauseMenu pauseScriptAccess;
	
	public int gotten;
	public string thisLevel;
	
	public int checkPointSave;
	
	public GameObject fader;
	
	public PlatformController Controller;
	
	public string thisButton;
	/// <summary>
	/// Read as player + "BN" + level at level end. Only 1 or 0 change the gold button text.
	/// </summary>
	public int gotButton;
	public TextMesh GoldButtonTotalGUI;
	public GameObject completePoof;
	public GameObject hudParent;
	
	public string player;
	
	/// <summary>
	/// Set through isBossFight. respawn then refills every object tagged "baddie".
	/// </summary>
	public bool bossFight;
	
	public GameObject[] bonusComplete;
	public TextMesh buttonsBonusENDGUI;
	public TextMesh finalScoreBONUSGUI;
	
	public GameObject deathParticleBonus;
	
	public GameObject[] dudes;
	
	/// <summary>
	/// While true, ApplyDamage ignores every hit.
	/// </summary>
	public bool inCin;
	
	public bool FinalBoss;
	
	
	public GameObject[] face;
	public Texture faceSmile;
	public Texture faceWink;
	public Texture faceFrown;
	public Texture faceNorm;
	
	public Texture faceSuperHappy;
	public Texture faceOMG;
	public Texture faceJump;
	

	/// <summary>
	/// The player name is read first because the clip total key is built from it.
	/// </summary>
	public void Awake() {
		
		player = PlayerPrefs.GetString("player");
		vdayHud = PlayerPrefs.GetInt("vdayHud");
		cutscene = PlayerPrefs.GetInt("cutscene");
		
		
		PaperClipsTotal = PlayerPrefs.GetInt(player + "totalClips");	
		level = PlayerPrefs.GetString("gotoLevel");
		overWorld = PlayerPrefs.GetInt("overworld");
		setBonusMode = PlayerPrefs.GetInt("bonusMode");
	}
	
	public void KillLoader() {
		
		Debug.Log("kill the loader thing from scoreKeeper");
		
		GameObject loadingThing = GameObject.Find("loadingstuff");
		if(loadingThing) loadingThing.SendMessage("action",SendMessageOptions.DontRequireReceiver);
		
	}
	
	
	/// <summary>
	/// Runs as a coroutine. It hides the HUD and loads lives, clips and best score, shows the game
	/// HUD after 0.5 s when outside the overworld and cutscenes, and slides the HUD in at 2 s.
	/// </summary>
	public IEnumerator Start () {
		
		
		
		// Inside the overworld the valentine HUD stays off even if its preference is 1, and the
		// check below then deactivates its object.
		if (overWorld == 1) vdayHud = 0;
		KillLoader();
		if (vdayHud == 1) iTweenEvent.GetEvent(vdayHudObject,"vdayHud").Play();
		
		// The HUD starts hidden and is shown again after the first half second.
		for (int i = 0; i < gameHud.Length; i++) gameHud[i].SetActive(false);
		
		if (setBonusMode == 0) bonusMode = false;
		if (setBonusMode == 1) bonusMode = true;
		
		
		
		StartCoroutine(winkSmall());
		
		lives = PlayerPrefs.GetInt("" + player + "lives"); 
		// A stored count of zero also covers a player with no saved lives yet, so both start with
		// livesDefault, the count that death() stores.
		if (lives == 0) lives = livesDefault;
		livesGUI.text = "x" + lives;
		
	
		
		
		PaperClipsTotalGUI.text = ("x" + PaperClipsTotal);
	    checkPointSave = PlayerPrefs.GetInt("checkPointSave");
	
		
		


		levelClipScoreHigh = PlayerPrefs.GetInt("" + player + "clipsLevel" + level); 
		
		// levelClipScore counts clips in this run, so 2 picks paperclips02 and 5 still picks
		// paperclips03.
		if (levelClipScore == 0) paperClipsArt.gameObject.renderer.material.mainTexture = paperclips0;
		if (levelClipScore == 1) paperClipsArt.gameObject.renderer.material.mainTexture = paperclips01;
		if (levelClipScore == 2) paperClipsArt.gameObject.renderer.material.mainTexture = paperclips02;
		if (levelClipScore >= 3) paperClipsArt.gameObject.renderer.material.mainTexture = paperclips03;
		
		
		
		StartCoroutine(startSounds());
		
		// The key joins the player name, "pointscore" and the level name, so player "A" on level
		// "3" reads "Apointscore3".
		stageHigh = PlayerPrefs.GetInt(""+player+"pointscore" + level);
		stageHighGUI.text = ("" + stageHigh);
		
		setScoreOnUI();
	
		
		orbsGUI.text = ("" + buttonsSilver);
		orbsBLACKGUI.text = ("" + buttonsSilver);
		
		if (vdayHud == 0) vdayHudObject.gameObject.SetActiveRecursively(false);
		
		iTweenEvent.GetEvent (fader,"fadeIn").Play();
		
		yield return new WaitForSeconds(.5f);
		
		if (overWorld == 0 && cutscene == 0) for (int i = 0; i < gameHud.Length; i++) gameHud[i].SetActive(true);
		
		// Looked up after the fade starts. If no "gameMusic" object exists then, the death paths
		// skip turning it off.
		gameMusic = GameObject.Find("gameMusic");
		
		yield return new WaitForSeconds(1.5f);
		
		iTweenEvent.GetEvent (hudParent, "moveIn").Play();
		
		
		
	}
	
	/// <summary>
	/// Started before Start's first wait, so with no cutscene and no overworld the pops fall at
	/// 1.5, 1.75 and 2.0 s. The last pop lands as the HUD moves in at 2 s.
	/// </summary>
	public IEnumerator startSounds() {
		
		if (cutscene == 0 && overWorld == 0) {
			yield return new WaitForSeconds(1.5f);
			pop.Play();
			yield return new WaitForSeconds(.25f);
			pop.Play();
			yield return new WaitForSeconds(.25f);
			pop.Play();
			yield return new WaitForSeconds(.25f);
		}
		
		
	}
	
	/// <summary>
	/// Face coroutines run independently. When two overlap, whichever sets a texture last wins, so
	/// one can put the face back to normal during another.
	/// </summary>
	public IEnumerator frown() {
		
		Debug.Log ("frown face");
		
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceOMG;
		yield return new WaitForSeconds(1);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceFrown;
		yield return new WaitForSeconds(1);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceNorm;
	}
	
	public IEnumerator jump() {
		
		Debug.Log ("jump face");
		
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceJump;
		yield return new WaitForSeconds(1.5f);
		
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceNorm;
	}
	
	public IEnumerator superHappy() {
		
		Debug.Log ("super happy face");
		
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceSuperHappy;
		yield return new WaitForSeconds(1);
		
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceNorm;
	}
	
	public IEnumerator omg() {
		
		Debug.Log ("omgface");
		
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceOMG;
		yield return new WaitForSeconds(1);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceFrown;
		yield return new WaitForSeconds(2);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceNorm;
	}

	
	public IEnumerator wink() {
		
		Debug.Log ("wink face");
		
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceWink;
		yield return new WaitForSeconds(.3f);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceNorm;
		yield return new WaitForSeconds(.5f);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceSuperHappy;
		yield return new WaitForSeconds(1);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceNorm;
	}
	
	/// <summary>
	/// Started from Start. The 2 s wait lets it play as the HUD slides in.
	/// </summary>
	public IEnumerator winkSmall() {
		
		Debug.Log ("wink face");
		
		yield return new WaitForSeconds(2);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceWink;
		yield return new WaitForSeconds(.3f);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceSmile;
		yield return new WaitForSeconds(.5f);
		for (int i = 0; i < face.Length; i++) face[i].renderer.material.mainTexture = faceNorm;
	}
	
	/// <summary>
	/// Called by respawn to move this object to the object named "spawnPoint".
	/// </summary>
	public void levelSpawn() {
		
		GameObject spawnPoint = GameObject.Find("spawnPoint");
		transform.position = spawnPoint.transform.position;
	}
	
	/// <summary>
	/// At 3 or more health the sound plays but nothing is refilled.
	/// </summary>
	public void heart() {
		
		collectPCSound.Play();
		
		if (health < 3) StartCoroutine(fillHealth());
		
	}
	
	/// <summary>
	/// Health is set to 3 before the icons appear, so hits during the 0.2 s steps already see a
	/// full bar.
	/// </summary>
	public IEnumerator fillHealth() {
		
		StartCoroutine(superHappy());
		health = 3;
		health1.gameObject.renderer.enabled = true;
		iTweenEvent.GetEvent (health1,"popBack").Play();
		pop.Play();
		yield return new WaitForSeconds(.2f);
		health2.gameObject.renderer.enabled = true;
		pop.Play();
		iTweenEvent.GetEvent (health2,"popBack").Play();
		yield return new WaitForSeconds(.2f);
		health3.gameObject.renderer.enabled = true;
		pop.Play();
		iTweenEvent.GetEvent (health3,"popBack").Play();
		
		
	}
	
	
	/// <summary>
	/// Only the 20th heart opens the door, because the check is for exactly 20 and later hearts do
	/// not start it again.
	/// </summary>
	public void vheart() {
		
		StartCoroutine(superHappy());
		
		collectPCSound.Play();
		
		vdayHearts++;
		
		vdayHeartsGUI.text = ("" + vdayHearts);
		
		if (vdayHearts == 20) StartCoroutine(endDoor());
	}
	
	
	/// <summary>
	/// Because of the takeDamage check, a kill sent while invince is active or in the second after
	/// a hit is ignored.
	/// </summary>
	public void OnDeath() {
		if (takeDamage) death();
	}
	
	/// <summary>
	/// Both the text and its black copy are updated. For example, with stageHigh 500, a score that
	/// rises from 450 to 550 sets stageHigh and its text to 550.
	/// </summary>
	public void setScoreOnUI() {
		
		
		scoreGUI.text = ("" + score);
		scoreBLACKGUI.text = ("" + score);
		
		
		if (score > stageHigh) {
			stageHigh = score;
			stageHighGUI.text = ("" + stageHigh);
		}
	}
	
	public void baddiePoint100() {
		score+= 100;
		setScoreOnUI();
	}
	/// <summary>
	/// Gives the same 100 points as baddiePoint100.
	/// </summary>
	public void baddiePointBoss() {
		score+= 100;
		setScoreOnUI();
	}
	
	public void tenPoints() {
		score+= 10;
		setScoreOnUI();
	}
	
	public void blockPoint20() {
		
		breakIce.Play();

		score+= 20;
		setScoreOnUI();
	}
	
	/// <summary>
	/// A new clip: the total and this level's count are saved at once, then the shared scoring
	/// runs. For example, a total of 7 becomes 8 and is stored.
	/// </summary>
	public void Present() {
		
		levelClipScoreHigh++;
		
		PaperClipsTotal++;
		PaperClipsTotalGUI.text = ("x" + PaperClipsTotal);
		
		PlayerPrefs.SetInt("" + player  + "totalClips", PaperClipsTotal);
		PlayerPrefs.SetInt("" + player + "clipsLevel" + level, levelClipScoreHigh); 
		
		
		
		clipStuffBoth();
	}
	
	
	/// <summary>
	/// A clip already collected: it still scores and counts for this run but leaves the saved
	/// counts alone.
	/// </summary>
	public void PresentGotten() {
		
		clipStuffBoth();
	}
	
	/// <summary>
	/// Each clip is worth 1000 points. The third clip of a run switches the art to paperclips03.
	/// </summary>
	public void clipStuffBoth() {
		
		collectPCSound.Play();
		
		score += 1000;
	
		levelClipScore++; //  the score on the level
		
		if (levelClipScore == 0) paperClipsArt.gameObject.renderer.material.mainTexture = paperclips0;
		if (levelClipScore == 1) paperClipsArt.gameObject.renderer.material.mainTexture = paperclips01;
		if (levelClipScore == 2) paperClipsArt.gameObject.renderer.material.mainTexture = paperclips02;
		if (levelClipScore >= 3) paperClipsArt.gameObject.renderer.material.mainTexture = paperclips03;
		setScoreOnUI();
	}
	
	public void Candy() {
		
		StartCoroutine(superHappy());
		
		collectSound.Play();
		
		score += 100;
	
		buttonsSilver += 1;
		orbsGUI.text = ("" + buttonsSilver);
		orbsBLACKGUI.text = ("" + buttonsSilver);
		setScoreOnUI();
		
		Instantiate(orbScorePoof, transform.position, transform.rotation);
		
		
		// The candy count only ever rises by one here, so each hundred is crossed exactly once. 99
		// to 100 grants a life, and 800 does not.
		if (buttonsSilver == 100 || buttonsSilver == 200 || buttonsSilver == 300 || buttonsSilver == 400 || buttonsSilver == 500 || buttonsSilver == 600 || buttonsSilver == 700) freeGuy();
		
		
	}
	
	/// <summary>
	/// The new count is saved right away, so it outlasts the level.
	/// </summary>
	public void freeGuy() {
		
		StartCoroutine(superHappy());
		
		collectPCSound.Play();
		lives += 1;
		PlayerPrefs.SetInt("" + player + "lives",lives);
		lifeAdd.Play();
		livesGUI.text = ("x" + lives);
	}
	
	
	/// <summary>
	/// Example: with health 3, takeDamage true and damage 1, health becomes 2, health3 is hidden
	/// and takeDamage turns off until damageEffect sets it again a second later.
	/// </summary>
	public void ApplyDamage(int damage) {
		
		
		if (!inCin) {
		 
			// Only the hit that empties the bar runs the death checks below; hits while it is still
			// empty, before respawn refills it, cost nothing more.
			bool hadHealth = health > 0;
			// takeDamage gates only the subtraction; the health bar checks below still run on every
			// call.
			if (takeDamage) {
			
				health -= damage;
				takeDamage = false;
				
				StartCoroutine(Controller.hurtHop());
				takeDamageSound.Play();
				iTweenEvent.GetEvent (cam2,"Shake").Play();
				
			};
		
		
			// the healthbar stuff
		
			if (health == 3) StartCoroutine(damageEffect());
			else if (health == 2) {
				// Health 2 hides the third icon.
				StartCoroutine(damageEffect());
				health3.gameObject.renderer.enabled = false;
			}
			else if (health == 1) {
				// Health 1 hides the second icon.
				StartCoroutine(damageEffect());
				health2.gameObject.renderer.enabled = false;
			}
			else if (health == 0) health1.gameObject.renderer.enabled = false;
			
			// Runs on every call, including at zero and below, so the frown and the one-second
			// re-enable also follow the hit that empties the bar.
			StartCoroutine(damageEffect());
			
			
			
		
			 // if health is used up then die
			 
			if (health <= 0 && hadHealth) {
				
				// On a normal level one life is lost. For example, 2 lives become 1 and respawn
				// starts, while 1 life becomes 0 and death runs.
				if (!bonusMode && !FinalBoss) {
	
					lives -= 1;
			
					if (lives > 0) StartCoroutine(respawn());
					if (lives <= 0 )death();
				}
				
				// Bonus mode ends the run without costing a life, and dead stops it from ending
				// twice.
				if (bonusMode && !dead) {
					
					bonusEnd();
					dead = true;
				}
				
				
				
				// At the final boss a death costs one life here and ends with bossEnd, not respawn.
				if (FinalBoss) {
					
					lives -= 1;
					livesGUI.text = ("x" + lives);
					if (!dead) {
						bossEnd();
						dead = true;
					}
				}
				
			}
		}
		
		
	}
	
	public void isFinalBoss() {
		
		FinalBoss = true;
		
	}
	
	/// <summary>
	/// Lives are saved here, before the waits, so quitting mid-respawn keeps the loss. Movement is
	/// locked until the player is back at the spawn point and the bar is refilled two seconds
	/// later.
	/// </summary>
	public IEnumerator respawn() {	
		
		iTweenEvent.GetEvent (gameObject,"death").Play();
		iTweenEvent.GetEvent (gameObject,"death2").Play();
		
		cam2.gameObject.SendMessage("dontFollow");
		
		Instantiate(deathParticle, transform.position, Quaternion.identity);
		
		Controller.noMoving = true;
		
		
		
		livesGUI.text = ("x" + lives);
		PlayerPrefs.SetInt("" + player + "lives" ,lives);
		
		yield return new WaitForSeconds(1);
		
		levelSpawn();
		cam2.gameObject.SendMessage("follow");
		
		yield return new WaitForSeconds(1);
			
		StartCoroutine(fillHealth());
		
		Controller.noMoving = false;
		
		loseLife.Play();
		
		// Minecarts go back to their start so the section can be replayed.
		resetCarts();
		
		if (bossFight) {
			GameObject[] bosses = GameObject.FindGameObjectsWithTag("baddie");
			 
			for (int i = 0; i < bosses.Length; i++)  bosses[i].gameObject.SendMessage("refillHealth", SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	public void isBossFight() {
		
		bossFight = true;
	}
	
	/// <summary>
	/// BroadcastMessage also reaches the children of each cart, and carts without a receiver are
	/// skipped.
	/// </summary>
	public void resetCarts() {
		
		GameObject[] carts = GameObject.FindGameObjectsWithTag("minecart");
        for (int i = 0; i < carts.Length; i++) carts[i].BroadcastMessage("resetAnimation" , SendMessageOptions.DontRequireReceiver);
		
		
	}
	
	
	/// <summary>
	/// The game-over path. It stores livesDefault so the next attempt starts with full lives, stops
	/// the music and shows the death menu. It is skipped once the level is complete.
	/// </summary>
	public void death() {
	 	
		
		GameButtonsMenu.canPause = false;
	
		if (!bonusMode & !levelComplete) {
			
			// The saved count is the default, while the display below reads zero.
			PlayerPrefs.SetInt("" + player  + "lives" ,livesDefault);
			
			livesGUI.text = ("x 0" );
			
			if(gameMusic) gameMusic.gameObject.active = false;
			GameObject soundKey = GameObject.Find("soundKeyMusic");
			if (soundKey) Destroy(soundKey);
			
			GameObject bossMusic = GameObject.Find("bossMusic");
			if (bossMusic) Destroy(bossMusic);
			
			
			
			diedSound.Play();
	   		
			Instantiate(deathParticle, transform.position, Quaternion.identity);
	
			gameObject.active = false;
			iTweenEvent.GetEvent (fader,"menuHalfFade").Play();
			
			checkPointSave = PlayerPrefs.GetInt("checkPointSave");
			
			for (int i = 0; i < menuDeath.Length; i++) menuDeath[i].SetActive(true);
	
		}
		
		// In bonus mode only the music is removed and the sound plays; no menu is opened here.
		if (bonusMode) {
			
			beatLevel dabeatLevel = new beatLevel();
			
			if (gameMusic) Destroy(gameMusic);
			diedSound.Play();
		
		}

	}
	
	/// <summary>
	/// Like death, but it leaves the saved lives as they are and opens the boss death menu instead.
	/// </summary>
	public void bossEnd() {
		
		GameButtonsMenu.canPause = false;
		
		if(gameMusic) gameMusic.gameObject.active = false;
		GameObject soundKey = GameObject.Find("soundKeyMusic");
		if (soundKey) Destroy(soundKey);
		
		GameObject bossMusic = GameObject.Find("bossMusic");
		if (bossMusic) Destroy(bossMusic);
		
		diedSound.Play();
   		
		Instantiate(deathParticle, transform.position, Quaternion.identity);

		gameObject.active = false;
		iTweenEvent.GetEvent (fader,"menuHalfFade").Play();
		
		for (int i = 0; i < menuBossDeath.Length; i++) menuBossDeath[i].SetActive(true);
	
	
	}
	
	

	
	/// <summary>
	/// One second after a hit, damage is enabled again unless the player is dead.
	/// </summary>
	public IEnumerator damageEffect() {
		
		StartCoroutine(frown());
		
		yield return new WaitForSeconds(1);

		if (!dead) takeDamage = true;
	}
	
	public void canTakeDamage() {
		takeDamage = true;
	}
	
	public void invince() {
		takeDamage = false;
	}

	
	/// <summary>
	/// Shows the save indicator for two seconds.
	/// </summary>
	public IEnumerator wheel() {
		
		saveWheel.SetActive(true);
		yield return new WaitForSeconds(2);
		saveWheel.SetActive(false);
		
	}
	
	/// <summary>
	/// Timeline: justBeat and the best score are saved at once, the wheel shows at 2 s, the menu
	/// opens at 8 s, the counters pop in from 9 s to 9.9 s and the buttons appear at 10.9 s.
	/// </summary>
	public IEnumerator beatLevelScoreKeeper() {
		
		// Stops hits from landing during the long wait before the menu.
		takeDamage = false;
		
		thisButton = "BN" + level;
		gotButton = PlayerPrefs.GetInt(player + thisButton);
		
		
		
		PlayerPrefs.SetString(player + "justBeat", level);
		
		PlayerPrefs.SetInt(""+player+"pointscore" + level,stageHigh);
		
		yield return new WaitForSeconds(2);
		
		StartCoroutine(wheel());
		
		yield return new WaitForSeconds(6);
		
		GameButtonsMenu.canPause = false;
		
		for (int i = 0; i < gameHud.Length; i++) gameHud[i].SetActive(false);
		
		
		iTweenEvent.GetEvent (hudParent, "moveOut").Play();
		
		iTweenEvent.GetEvent (fader,"menuHalfFade").Play();
		
		
		for (int i = 0; i < menulevelComplete.Length; i++) menulevelComplete[i].SetActive(true);
		
		yield return new WaitForSeconds(1);
		
		breakIce.Play();
		Instantiate(completePoof, ClipCompleteGUI.transform.position, Quaternion.identity);
		
		ClipCompleteGUI.text = ("" + levelClipScore + "/3");
		
		yield return new WaitForSeconds(.3f);
		breakIce.Play();
		Instantiate(completePoof, buttonsENDGUI.transform.position, Quaternion.identity);
		
		buttonsENDGUI.text = ("" + buttonsSilver);
		
		yield return new WaitForSeconds(.3f);
		breakIce.Play();
		Instantiate(completePoof, GoldButtonTotalGUI.transform.position, Quaternion.identity);
		
		// Only 1 or 0 set the text, so any other stored value leaves it as it was.
		if (gotButton == 1)  GoldButtonTotalGUI.text = ("1/1");
		if (gotButton == 0)  GoldButtonTotalGUI.text = ("0/1");
		
		yield return new WaitForSeconds(.3f);
		breakIce.Play();
		Instantiate(completePoof, finalScoreGUI.transform.position, Quaternion.identity);
		
		finalScoreGUI.text = ("" + score);
		// stageHigh only rises when the score passes it, so a score that equals the old best also
		// shows "New Best". For example, old best 1200 with score 1200 shows "New Best - 1200".
		if (score == stageHigh) finalScoreGUI.text = ("New Best - " + stageHigh);
		
		yield return new WaitForSeconds(1);
		
		collectSound.Play();
		for (int i = 0; i < menuCompleteButtons.Length; i++) menuCompleteButtons[i].SetActive(true);
			
	}
	
	/// <summary>
	/// Freezes the player by disabling its CharacterController, hides the objects in dudes, stops
	/// the music, then hands off to bonusScoreKeeper for the result screen.
	/// </summary>
	public void bonusEnd() {
		
		CharacterController characterController = (CharacterController) GetComponent(typeof(CharacterController));
		
		characterController.enabled = false;
		
		for (int i = 0; i < dudes.Length; i++) dudes[i].SetActive(false);
		
		Controller.cantMove();
		
		Debug.Log ("bonus mode end");
		
		takeDamage = false;
		
		if(gameMusic) gameMusic.gameObject.active = false;
		GameObject soundKey = GameObject.Find("soundKeyMusic");
		if (soundKey) Destroy(soundKey);
		
		GameObject bossMusic = GameObject.Find("bossMusic");
		if (bossMusic) Destroy(bossMusic);
		
		
		
		diedSound.Play();
	
   		cam2.gameObject.SendMessage("dontFollow");
   		
		Instantiate(deathParticleBonus, transform.position, Quaternion.identity);

		iTweenEvent.GetEvent (fader,"menuHalfFade").Play();
		
		
		StartCoroutine(bonusScoreKeeper());
	
	
	
	}
	
	/// <summary>
	/// A shorter form of the level-complete timeline: the best score is saved at once, the menu
	/// shows at 1 s and the buttons at 3.3 s.
	/// </summary>
	public IEnumerator bonusScoreKeeper() {
		
		takeDamage = false;
		
		PlayerPrefs.SetInt(""+player+"pointscore" + level,stageHigh);
		
		yield return new WaitForSeconds(.5f);
		
		StartCoroutine(wheel());
		
		yield return new WaitForSeconds(.5f);
		
		GameButtonsMenu.canPause = false;
		
		for (int i = 0; i < gameHud.Length; i++) gameHud[i].SetActive(false);
		
		
		iTweenEvent.GetEvent (hudParent, "moveOut").Play();
		
		iTweenEvent.GetEvent (fader,"menuHalfFade").Play();
		
		
		for (int i = 0; i < bonusComplete.Length; i++) bonusComplete[i].SetActive(true);
		
		yield return new WaitForSeconds(1);
		
		breakIce.Play();
		Instantiate(completePoof, buttonsBonusENDGUI.transform.position, Quaternion.identity);
		
		buttonsBonusENDGUI.text = ("" + buttonsSilver);
		
		yield return new WaitForSeconds(.3f);
		breakIce.Play();
		Instantiate(completePoof, finalScoreBONUSGUI.transform.position, Quaternion.identity);
		
		finalScoreBONUSGUI.text = ("" + score);
		// The same rule as the level screen: equalling the stored best counts as a new best.
		if (score == stageHigh) finalScoreBONUSGUI.text = ("New Best - " + stageHigh);
		
		yield return new WaitForSeconds(1);
		
		collectSound.Play();
		for (int i = 0; i < menuCompleteButtons.Length; i++) menuCompleteButtons[i].SetActive(true);
	
	}
	
	
	
	/// <summary>
	/// Entry point for finishing a level; all the work is in the coroutine.
	/// </summary>
	public void endLevel() {
		
		StartCoroutine(beatLevelScoreKeeper());
	}
	
	/// <summary>
	/// Started by vheart at 20 hearts. It sends cutsceneLeft to this object, opens the "enddoor",
	/// and sends cutsceneEnd 2.5 s later.
	/// </summary>
	public IEnumerator endDoor() {
	
		GameObject door = GameObject.Find("enddoor");
		vday_endDoor doorScript = (vday_endDoor)door.GetComponent(typeof(vday_endDoor));
		gameObject.SendMessage("cutsceneLeft");
	
		StartCoroutine(doorScript.openDoor());
		
		yield return new WaitForSeconds (2.5f);
		
		gameObject.SendMessage("cutsceneEnd");

	}
	
	
		
	
}
