/*
 * Checks the overworld map, the level-select screen, backgrounds, lighting and music by building
 * small scenes in the shared test host. It moves the game with frames, timed runs, input and
 * trigger events, then reads back text meshes, active flags, tween and sound play counts,
 * PlayerPrefs and the list of loaded scenes. The constructor fixes the save-slot name to "p1", so
 * every per-player key read or written here starts with that prefix. Helper methods build a
 * configured menu, pad, door, button or background set and return it after one frame. Several
 * tests also load scenes that Host.Scene has prepared, to check which objects outlive a load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Overworld, level select and music, each job through the scripts as a scene joins them.
public class OverworldTests : GameTest
{
	PlatformController pc;
	GameObject dude;

	/// <summary>
	/// Per-player keys such as "p1totalClips" depend on this slot name being set before any script
	/// reads it.
	/// </summary>
	public OverworldTests() { PlayerPrefs.SetString("player", "p1"); }

	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	static int Plays(string name, string tween) { return iTweenEvent.GetEvent(GameObject.Find(name), tween).plays; }

	/// <summary>
	/// Holds the horizontal axis for the given number of frames, then releases it and runs one more
	/// frame. Holding it for three frames must therefore still count as a single push.
	/// </summary>
	static void Push(float axis, int frames = 1)
	{
		Host.SetAxis("Horizontal", axis);
		for (int i = 0; i < frames; i++) Host.Frame();
		Host.SetAxis("Horizontal", 0);
		Host.Frame();
	}

	/// <summary>
	/// Presses Y for exactly one frame and releases it without running another frame.
	/// </summary>
	static void PressY()
	{
		Host.SetButton("buttY", true);
		Host.Frame();
		Host.SetButton("buttY", false);
	}

	void Dude() { dude = Obj("dude", tag: "Player"); dude.AddComponent<CharacterController>(); }

	static OverworldMenu Menu()
	{
		OverworldMenu m = null;
		Host.Layout(() => { m = Add<OverworldMenu>(Obj("menu")); Prop("uiPop"); Prop("uiPop2"); });
		Host.Frame();
		return m;
	}

	/// <summary>
	/// Single throws unless exactly one world panel is active, so every call also checks that only
	/// one panel is shown.
	/// </summary>
	static GameObject Shown(OverworldMenu m)
	{
		return new[] { m.world1, m.world2, m.world3, m.world4, m.world5, m.world6, m.worldSpecial, m.worldMiniGames }.Single(w => w.activeSelf);
	}

	[Fact]
	public void WorldMenuShowsTotalsAndStepsWorldsOnlyWhilePaused()
	{
		PlayerPrefs.SetInt("p1totalClips", 12);
		PlayerPrefs.SetInt("p1buttonTotal", 4);
		OverworldMenu m = Menu();
		// 12 clips are shown against a total of 50, and the button count is shown as a plain
		// number.
		Assert.Equal("12/50", m.PaperClipsTotalGUI.text);
		Assert.Equal("4", m.buttonTotalGUI.text);
		Assert.Same(m.world1, Shown(m));
		Push(1);
		// While the game is not paused, the axis push leaves the panel as it was.
		Assert.Same(m.world1, Shown(m));
		m.SendMessage("pauseGame");
		Assert.True(m.pauseCam.activeSelf);
		// Three held frames move only one step, from world1 to world2, and play the up sound once.
		Push(1, 3);
		Assert.Same(m.world2, Shown(m));
		Assert.Equal(1, m.uiUp.audio.plays);
		Push(-1);
		Push(-1);
		// Stepping back twice from world2 passes world1 and wraps to world5, and the down sound
		// plays once per step.
		Assert.Same(m.world5, Shown(m));
		Assert.Equal(2, m.uiDown.audio.plays);
		Push(1);
		// Forward from world5 wraps back to world1.
		Assert.Same(m.world1, Shown(m));
		m.SendMessage("resumeGame");
		Assert.False(m.pauseCam.activeSelf);
		Push(1);
		Assert.Same(m.world1, Shown(m));
	}

	[Fact]
	public void WorldMenuRemoteSetPicksAPanelAndKillLoaderClearsTheLoader()
	{
		OverworldMenu m = Menu();
		loadingScript loader = null;
		Host.Layout(() =>
		{
			loader = Add<loadingScript>(Obj("loadingstuff"));
			foreach (GameObject g in new[] { loader.guy, loader.textThing, loader.loaderthing }) Tween(g, "move");
		});
		// remoteSet with 8 selects the mini-games panel directly.
		m.SendMessage("remoteSet", 8);
		Assert.Same(m.worldMiniGames, Shown(m));
		m.SendMessage("KillLoader");
		// At 0.08 s the loader's tween has not played. By 1.18 s it has played once and the loader
		// object has been destroyed.
		Host.Run(0.08f);
		Assert.Equal(0, loader.guy.GetComponent<iTweenEvent>().plays);
		Host.Run(1.1f);
		Assert.Equal(1, loader.guy.GetComponent<iTweenEvent>().plays);
		Assert.False(loader);
	}

	/// <summary>
	/// Builds a level pad that needs the given number of clips, along with the shared HUD objects
	/// it writes to, for level 101 in world 3. Its light starts off and it has one lock object.
	/// </summary>
	overWorldButton Pad(int required)
	{
		overWorldButton pad = null;
		Host.Layout(() =>
		{
			Obj("clipTotal").AddComponent<TextMesh>();
			Obj("levelName").AddComponent<TextMesh>();
			Tween(Obj("levelBar"), "moveOn", "moveOff");
			pad = Add<overWorldButton>(Prop("pad"));
			pad.gotoLevel = "101";
			pad.levelName = "Hills";
			pad.paperClipsRequired = required;
			pad.bg = 102;
			pad.lighting = 2;
			pad.currentWorld = 3;
			pad.lights = new[] { Obj("padLight") };
			pad.lights[0].SetActive(false);
			pad.lockedDisable = new[] { Obj("padLock") };
			Tween(pad.paperClipsArt, "fadeIn");
			Dude();
		});
		Host.Frame();
		return pad;
	}

	[Fact]
	public void UnlockedPadShowsItsRecordsAndLoadsItsLevelOnY()
	{
		PlayerPrefs.SetInt("p1totalClips", 10);
		PlayerPrefs.SetInt("p1clipsLevel101", 2);
		PlayerPrefs.SetInt("p1pointscore101", 5000);
		// 10 clips held against 5 required unlocks the pad, and the 2 clips earned on level 101
		// select the paperclips02 art.
		overWorldButton pad = Pad(5);
		Assert.Equal("x 10", Text("clipTotal"));
		Assert.Equal("5000", pad.scoreGUI.text);
		Assert.Equal("", pad.clipsNeededGUI.text);
		Assert.False(pad.lockedDisable[0].activeSelf);
		Assert.Same(pad.paperclips02, pad.paperClipsArt.renderer.material.mainTexture);
		Assert.Equal(new Color(0.5f, 0.7f, 1, 0.3f), pad.button.renderer.material.color);
		// Entering the pad lights it, shows the level bar and writes the level, background,
		// lighting and world numbers into PlayerPrefs for the loader to read.
		Enter(pad.gameObject, dude);
		Assert.True(pad.lights[0].activeSelf);
		Assert.Equal(1, Plays("levelBar", "moveOn"));
		Assert.Equal("Hills\n Press Y to Enter!", Text("levelName"));
		Assert.Equal(1, pad.clickSound.plays);
		Assert.Equal("101", PlayerPrefs.GetString("gotoLevel"));
		Assert.Equal(102, PlayerPrefs.GetInt("background"));
		Assert.Equal(2, PlayerPrefs.GetInt("lighting"));
		Assert.Equal(3, PlayerPrefs.GetInt("p1currentWorld"));
		PressY();
		// Y loads only the "levelLoad" scene, not level 101 itself.
		Assert.Equal(new[] { "levelLoad" }, Host.loads);
	}

	[Fact]
	public void LockedPadTellsTheClipsNeededAndLoadsNothing()
	{
		PlayerPrefs.SetInt("p1totalClips", 3);
		// 3 clips against 5 required keeps the pad locked.
		overWorldButton pad = Pad(5);
		Assert.Same(pad.lockedArt, pad.renderer.material.mainTexture);
		Assert.False(pad.lightsAll.activeSelf);
		Assert.Equal("x5", pad.clipsNeededGUI.text);
		Assert.Equal("Locked", pad.scoreGUI.text);
		Assert.True(pad.lockedDisable[0].activeSelf);
		Enter(pad.gameObject, dude);
		Assert.Equal("Locked: \n5 paper clips required!", Text("levelName"));
		// A locked pad writes no gotoLevel key, and Y then loads nothing.
		Assert.False(PlayerPrefs.HasKey("gotoLevel"));
		PressY();
		Assert.Empty(Host.loads);
		Exit(pad.gameObject, dude);
		Assert.False(pad.lights[0].activeSelf);
		Assert.Equal(1, Plays("levelBar", "moveOff"));
		Assert.Equal("", Text("levelName"));
		// Leaving the pad clears the bar text, turns the light off, hides the bar and sets the
		// overworld flag to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("overworld"));
	}

	[Fact]
	public void JustBeatenPadShowsItsClipsAfterTheEffects()
	{
		// A just-beaten level with 3 clips keeps its clip art blank at first.
		PlayerPrefs.SetInt("p1clipsLevel101", 3);
		PlayerPrefs.SetString("p1justBeat", "101");
		overWorldButton pad = Pad(0);
		Assert.Null(pad.paperClipsArt.renderer.material.mainTexture);
		// After 2 s the particles and fade have played once, and the texture now shows three
		// clips.
		Host.Run(2);
		Assert.Equal(1, pad.particleClips.plays);
		Assert.Equal(1, pad.paperClipsArt.GetComponent<iTweenEvent>().plays);
		Assert.Same(pad.paperclips03, pad.paperClipsArt.renderer.material.mainTexture);
	}

	[Fact]
	public void WarpButtonFadesAndMovesThePlayerHalfASecondLater()
	{
		Host.Layout(() =>
		{
			pc = Player();
			Obj("far").transform.position = new Vector3(80, 0, 0);
			Tween(Obj("Fader"), "quickFadeOut", "quickFadeIn");
			Tween(Obj("hudPARENT"), "moveOut");
			Prop("warpSound");
			Obj("warp").AddComponent<overworldWarpButton>().locName = "far";
		});
		Host.Frame();
		// Y pressed before entering the warp does nothing, which the noMoving check confirms.
		PressY();
		Assert.False(pc.noMoving);
		Enter(GameObject.Find("warp"), pc.gameObject);
		PressY();
		Assert.True(pc.noMoving);
		Assert.Equal(1, GameObject.Find("warpSound").audio.plays);
		Assert.Equal(1, Plays("hudPARENT", "moveOut"));
		Assert.Equal(1, Plays("Fader", "quickFadeOut"));
		Assert.Equal(1, Plays("Fader", "quickFadeIn"));
		// Half a second after Y the player stands at the "far" object, can move again, and "done"
		// has been logged.
		Host.Run(0.5f);
		Assert.Equal(new Vector3(80, 0, 0), pc.transform.position);
		Assert.False(pc.noMoving);
		Assert.Contains("done", Host.log);
	}

	[Fact]
	public void SavePointIsWhereTheOverworldPutsThePlayerNextTime()
	{
		PlayerSpawn first = null, next = null;
		GameObject save = null;
		// The overWorld scene adds a fresh spawn, which is positioned from the saved values once
		// that scene loads.
		Host.Scene("overWorld", () => next = Obj("spawn").AddComponent<PlayerSpawn>());
		Host.Layout(() =>
		{
			pc = Player();
			first = Obj("spawn").AddComponent<PlayerSpawn>();
			first.transform.position = new Vector3(5, 1, 0);
			save = Obj("save");
			save.transform.position = new Vector3(12.7f, 2, 3.2f);
			save.AddComponent<PlayerSpawnTrigger>();
		});
		Host.Frame();
		// The first spawn keeps its own position until a save point is entered.
		Assert.Equal(new Vector3(5, 1, 0), first.transform.position);
		Enter(save, pc.gameObject);
		// Entering the save point at z 3.2 sets zpos to 3 and marks the beginning flag.
		Assert.Equal(3, pc.zpos);
		Assert.Equal(1, PlayerPrefs.GetInt("p1beginning"));
		PlayerPrefs.SetInt("p1currentWorld", 4);
		Application.LoadLevel("overWorld");
		Host.Frame();
		Host.Frame();
		// The saved point (12.7, 2, 3.2) comes back as (12, 2, 3), with the fractions dropped, and
		// the world number 4 is carried over.
		Assert.Equal(new Vector3(12, 2, 3), next.transform.position);
		Assert.Equal(4, next.currentWorld);
	}

	/// <summary>
	/// Builds a hub door that needs the given number of pieces, numbered so that its level scene is
	/// "level" plus that number.
	/// </summary>
	static doorCollider Door(int requires, int number)
	{
		doorCollider d = Add<doorCollider>(Obj("door" + number));
		d.requires = requires;
		d.doorNumber = number;
		Tween(d.enterButton, "pop");
		return d;
	}

	[Fact]
	public void HubDoorOffersItsLevelOnlyWithEnoughPieces()
	{
		doorCollider far = null, near = null;
		// With 2 pieces, door 9 (needs 3) stays shut and door 3 (needs 2) opens.
		PlayerPrefs.SetInt("jigTotal", 2);
		Host.Scene("controls", () => Obj("loader").AddComponent<levelControl>());
		Host.Layout(() => { Dude(); far = Door(3, 9); near = Door(2, 3); });
		Host.Frame();
		Assert.False(near.enterButton.activeSelf);
		Enter(far.gameObject, dude);
		Assert.False(far.enterButton.activeSelf);
		Assert.Equal(0, far.doorSound.plays);
		Enter(near.gameObject, dude);
		Assert.True(near.enterButton.activeSelf);
		Assert.Equal(1, near.enterButton.GetComponent<iTweenEvent>().plays);
		Assert.Equal(1, near.doorSound.plays);
		Exit(near.gameObject, dude);
		Assert.False(near.enterButton.activeSelf);
		// The door sound plays on entering and again on leaving, so the count is 2.
		Assert.Equal(2, near.doorSound.plays);
		Application.LoadLevel("controls");
		Host.Run(0.04f);
		// Loading "controls" then adds level3, the number of the door last entered, about 0.04 s
		// later.
		Assert.Equal(new[] { "controls", "level3 (additive)" }, Host.loads);
	}

	/// <summary>
	/// Builds a boss door for the given level, with its walker block starting off.
	/// </summary>
	static doorHeadTrigger Head(string level)
	{
		doorHeadTrigger d = Add<doorHeadTrigger>(Obj("head" + level));
		d.level = level;
		d.walkerBlock.SetActive(false);
		return d;
	}

	[Fact]
	public void BossDoorCrumblesOpenWhenItsBossWasJustBeaten()
	{
		doorHeadTrigger door = null;
		PlayerPrefs.SetString("p1justBeat", "105");
		Host.Layout(() => { pc = Player(); door = Head("105"); door.transform.position = new Vector3(40, 0, 0); });
		pc.cameraScript.beatTargets = new[] { door.transform };
		Host.Frame();
		Enter(door.gameObject, pc.gameObject);
		// The boss just beaten matches this door's level, so 1.5 s after entry the door has
		// crumbled, the player is frozen and the letterbox is on.
		Host.Run(1.5f);
		Assert.Equal(1, door.crumble.plays);
		Assert.True(pc.noMoving);
		Assert.True(pc.letterbox.renderer.enabled);
		Host.Frame();
		// cam2 moves to x 37, the door's x of 40 plus the -3 camera offset.
		Assert.Equal(37, pc.cam2.transform.position.x);
		Assert.Equal(0, door.openSound.plays);
		// 1.48 s later the open sound plays once and the open animation starts, but the blocker
		// stays up for a further second.
		Host.Run(1.48f);
		Assert.Equal(1, door.openSound.plays);
		Assert.True(door.bossDoor.IsPlaying("open"));
		Assert.True(door.blocker.activeSelf);
		Host.Run(1);
		Assert.False(door.blocker.activeSelf);
		Assert.True(door.walkerBlock.activeSelf);
	}

	[Fact]
	public void BossDoorOpensQuietlyOnlyForAClearedStage()
	{
		doorHeadTrigger cleared = null, fresh = null;
		// Level 205 is just beaten and already has a score, so its door opens without crumbling.
		// Door 404 has neither key and stays shut with nothing played.
		PlayerPrefs.SetString("p1justBeat", "205");
		PlayerPrefs.SetInt("p1pointscore205", 900);
		Host.Layout(() => { cleared = Head("205"); fresh = Head("404"); });
		Host.Run(2.6f);
		Assert.Equal(0, cleared.crumble.plays);
		Assert.True(cleared.bossDoor.IsPlaying("open"));
		Assert.False(cleared.blocker.activeSelf);
		Assert.Empty(fresh.bossDoor.played);
		Assert.True(fresh.blocker.activeSelf);
	}

	/// <summary>
	/// Builds a level-select button for level 101 that needs the given progress, with background
	/// 301, cutscene 1 and its own levelControl.
	/// </summary>
	static kb Kb(int required)
	{
		kb k = null;
		Host.Layout(() =>
		{
			k = Add<kb>(Prop("kb"));
			k.gotoLevel = "101";
			k.required = required;
			k.bg = 301;
			k.cutscene = 1;
			k.levelControl = Obj("lc").AddComponent<levelControl>();
			Tween(Obj("fader"), "fadeOut");
		});
		Host.Frame();
		return k;
	}

	[Fact]
	public void LevelSelectButtonShowsSavedScoreAndClipsAndLoadsTheLevel()
	{
		PlayerPrefs.SetInt("highestCloud", 3);
		PlayerPrefs.SetInt("p1pointscore101", 4200);
		PlayerPrefs.SetInt("jigscore101", 1);
		PlayerPrefs.SetInt("jigCloud", 2);
		// The highest cloud of 3 meets the requirement of 3, and the one earned piece selects the
		// paperclips02 art.
		kb k = Kb(3);
		Assert.Equal("4200", k.scoreGUI.text);
		Assert.Equal("2/3", k.keysGUI.text);
		Assert.Same(k.paperclips02, k.paperClips.renderer.material.mainTexture);
		PlayerPrefs.SetInt("p1pointscore101", 6000);
		// The score text is refreshed from PlayerPrefs, so a score changed after setup shows up
		// within 2 s.
		Host.Run(2);
		Assert.Equal("6000", k.scoreGUI.text);
		k.SendMessage("levelButton");
		Assert.Equal("101", PlayerPrefs.GetString("gotoLevel"));
		Assert.Equal(301, PlayerPrefs.GetInt("background"));
		Assert.Equal(1, PlayerPrefs.GetInt("cutscene"));
		Host.Frame();
		Assert.Equal(new[] { "levelLoad" }, Host.loads);
	}

	[Fact]
	public void LevelSelectButtonLockedOrShortOfPiecesLoadsNothing()
	{
		PlayerPrefs.SetInt("highestBeat", 1);
		// The highest beaten level of 1 is below the required 2, so the button is locked and hides
		// its clips.
		kb locked = Kb(2);
		Assert.Same(locked.lockedArt, locked.renderer.material.mainTexture);
		Assert.False(locked.paperClips.activeSelf);
		locked.SendMessage("levelButton");
		Assert.False(PlayerPrefs.HasKey("gotoLevel"));
		kb open = Kb(1);
		// requirement 5 is more pieces than are saved. The press still writes gotoLevel, yet no
		// scene loads on the next frame.
		open.requirement = 5;
		open.SendMessage("levelButton");
		Assert.Equal("101", PlayerPrefs.GetString("gotoLevel"));
		Host.Frame();
		Assert.Empty(Host.loads);
	}

	[Fact]
	public void LevelSelectPanelShowsOnlyWhileTheMainButtonIsPastMinus19()
	{
		levelSelectTrigger t = null;
		Host.Layout(() => t = Add<levelSelectTrigger>(Obj("panelTrigger")));
		// The panel is shown only when z is strictly below -19: -18 and -19 hide it and -20 shows
		// it.
		foreach (var (z, on) in new[] { (-18f, false), (-20f, true), (-19f, false) })
		{
			t.mainButton.position = new Vector3(0, 0, z);
			Host.Frame();
			Assert.Equal(on, t.@object.activeSelf);
		}
	}

	/// <summary>
	/// Collects every public GameObject field of BGloader by reflection, in the order GetFields
	/// returns them, and sets them all on or off before the first frame.
	/// </summary>
	static GameObject[] Backgrounds(bool on)
	{
		BGloader b = null;
		GameObject[] all = null;
		Host.Layout(() =>
		{
			b = Add<BGloader>(Obj("bgLoader"));
			all = typeof(BGloader).GetFields().Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(b)).ToArray();
			foreach (GameObject g in all) g.SetActive(on);
		});
		Host.Frame();
		return all;
	}

	[Fact]
	public void EachBackgroundCodeSwitchesOnItsBackground()
	{
		// The background code at index i switches on only the field at index i, so this array must
		// keep the same order as the fields.
		int[] codes = { 803, 101, 102, 201, 202, 3, 301, 302, 701, 702, 703, 3010, 3020 };
		for (int i = 0; i < codes.Length; i++)
		{
			PlayerPrefs.SetInt("background", codes[i]);
			GameObject[] all = Backgrounds(false);
			Assert.Equal(new[] { i }, Enumerable.Range(0, all.Length).Where(j => all[j].activeSelf));
		}
		PlayerPrefs.SetInt("background", 1);
		// Code 1 matches no background, so none is switched on.
		Assert.DoesNotContain(Backgrounds(false), g => g.activeSelf);
		PlayerPrefs.SetInt("background", 101);
		PlayerPrefs.SetInt("overworld", 1);
		// With overworld set and every background already on, only the one at index 1, code 101's,
		// is switched off.
		Assert.Equal(new[] { 1 }, Backgrounds(true).Select((g, j) => g.activeSelf ? -1 : j).Where(j => j >= 0));
	}

	[Fact]
	public void LightingCodesSetTheAmbientLight()
	{
		float d = 1 / 255f;
		// A channel set to 255 reads as 1 and each unset channel as 1/255. So sun is red, night is
		// green and fx3 is blue.
		Color sun = new Color(1, d, d, d), night = new Color(d, 1, d, d), fx3 = new Color(d, d, 1, d);
		// Overworld 1 overrides lighting 1 with the night colour. Lighting codes 3 and 4 both give
		// fx3.
		foreach (var (overworld, lighting, ambient) in new[] { (1, 1, night), (0, 1, sun), (0, 2, night), (0, 3, fx3), (0, 4, fx3) })
		{
			PlayerPrefs.SetInt("overworld", overworld);
			PlayerPrefs.SetInt("lighting", lighting);
			Host.Layout(() =>
			{
				lightControl l = Obj("lights").AddComponent<lightControl>();
				l.rsun = l.gnight = l.blightfx3 = 255;
			});
			Host.Frame();
			Assert.Equal(ambient, RenderSettings.ambientLight);
		}
		// The overworld case also logs this line.
		Assert.Contains("over world light", Host.log);
	}

	[Fact]
	public void SecondMenuIsHiddenOnTheOverworldAndShownInLevels()
	{
		// Overworld 1 hides the second menu, 0 shows it, and 2 leaves it as it was.
		foreach (var (overworld, before, after) in new[] { (1, true, false), (0, false, true), (2, false, false) })
		{
			PlayerPrefs.SetInt("overworld", overworld);
			menuSelection m = null;
			Host.Layout(() =>
			{
				m = Obj("menuSelection").AddComponent<menuSelection>();
				m.menu2 = new[] { Obj("a"), Obj("b") };
				foreach (GameObject g in m.menu2) g.SetActive(before);
			});
			Host.Frame();
			Assert.All(m.menu2, g => Assert.Equal(after, g.activeSelf));
		}
	}

	[Fact]
	public void TutorialPopUpComesOnEnterAndGoesOnExit()
	{
		OWtutorialControl tut = null;
		GameObject helper = Host.Prefab("helper");
		helper.tag = "tutorialOW";
		Host.Layout(() =>
		{
			Dude();
			tut = Obj("tutorial").AddComponent<OWtutorialControl>();
			tut.helperPrefab = helper;
			Fill(tut);
			tut.helperLoc.transform.position = new Vector3(3, 4, 0);
		});
		Host.Frame();
		Enter(tut.gameObject, dude);
		// The helper and its sound appear between 0.08 s and 0.12 s after entry, at the helperLoc
		// position.
		Host.Run(0.08f);
		Assert.Equal(0, tut.pushSound.plays);
		Host.Run(0.04f);
		GameObject shown = GameObject.FindWithTag("tutorialOW");
		Assert.Equal(new Vector3(3, 4, 0), shown.transform.position);
		Assert.Equal(1, tut.pushSound.plays);
		Exit(tut.gameObject, dude);
		// After leaving, the helper is still there at 0.32 s and destroyed by 0.36 s.
		Host.Run(0.32f);
		Assert.True(shown);
		Host.Run(0.04f);
		Assert.False(shown);
		// killbuttons hides the pop-ups and close button and plays the push sound a second time.
		tut.SendMessage("killbuttons");
		Assert.False(tut.allPopUps.activeSelf);
		Assert.False(tut.closeButton.activeSelf);
		Assert.Equal(2, tut.pushSound.plays);
	}

	static void Remote(int song) { Obj("remote").AddComponent<jukeBoxRemote>().songNumber = song; }

	[Fact]
	public void JukeboxKeepsItsSongAcrossScenesAndEachRemoteSwitchesIt()
	{
		jukeBox box = null;
		Host.Layout(() =>
		{
			box = Obj("jukeBox").AddComponent<jukeBox>();
			// Fills the ten song fields by reflection with child objects of the jukebox.
			for (int i = 1; i <= 10; i++) typeof(jukeBox).GetField("song" + i).SetValue(box, Obj("song" + i, box.gameObject));
			Remote(3);
		});
		int[] On() { return Enumerable.Range(1, 10).Where(i => ((GameObject)typeof(jukeBox).GetField("song" + i).GetValue(box)).activeSelf).ToArray(); }
		Assert.Equal(new[] { 3 }, On());
		Host.Scene("level", () => Remote(10));
		Host.Scene("quiet", () => Remote(100));
		Application.LoadLevel("level");
		Host.Frame();
		// The jukebox outlives the scene load, and that scene's remote switches it to song 10.
		Assert.True(box);
		Assert.Equal(new[] { 10 }, On());
		Application.LoadLevel("quiet");
		Host.Frame();
		// Remote 100 matches no song, so all ten are turned off.
		Assert.Empty(On());
	}

	[Fact]
	public void MenuMusicCarriesOverUntilALevelsMusicReplacesIt()
	{
		musicLevelSelect alone = null, select = null;
		menumusic menu = null;
		gamemusic game = null;
		Host.Scene("title", () => menu = Add<menumusic>(Obj("menuMusic")));
		Host.Scene("levelSelect", () => select = Add<musicLevelSelect>(Obj("selectMusic")));
		Host.Scene("level101", () => game = Add<gamemusic>(Obj("gameMusic")));
		Host.Layout(() => alone = Add<musicLevelSelect>(Obj("selectMusic")));
		// Select music that starts with no menu music present plays at once.
		Assert.Equal(1, alone.music.plays);
		foreach (string scene in new[] { "title", "levelSelect" }) { Application.LoadLevel(scene); Host.Frame(); }
		Assert.True(menu);
		// Menu music carried in from the title keeps playing, so the level-select music does not
		// start.
		Assert.Equal(0, select.music.plays);
		Application.LoadLevel("level101");
		Host.Run(0.04f);
		// A level's own music replaces the menu music, while both select-music objects survive and
		// the game music is tagged "sound".
		Assert.False(menu);
		Assert.True(alone && select);
		Assert.Equal(1, game.music.plays);
		Assert.Equal("sound", game.tag);
	}
}
