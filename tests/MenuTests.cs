/*
 * Drives the game's title, menu, pause, options, HUD-resizing, audio, tutorial and loader
 * components by building small scenes inside Host.Layout or Host.Scene. Input and time are pushed
 * through Host, and the results are read back from component fields, PlayerPrefs, Host.loads and
 * Host.log. The static helpers turn a press into a down, frame, up sequence, and they fill in
 * cursor rows by reflection. They also prepare the start and pause menus with their panels hidden
 * and their tweens registered, so that Plays can count them. Many facts set PlayerPrefs or Screen
 * values before the layout is built, so the components find them already in place when they start.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Title, menus, options, pause and loading, each job through the scripts as a scene joins them.
public class MenuTests : GameTest
{
	/// <summary>
	/// Holds the button for exactly one Host.Frame and then releases it, so a component polling for
	/// the press sees it on one frame only.
	/// </summary>
	static void Press(string button) { Host.SetButton(button, true); Host.Frame(); Host.SetButton(button, false); }
	static void Key(KeyCode key) { Host.SetKey(key, true); Host.Frame(); Host.SetKey(key, false); }
	/// <summary>
	/// The axis returns to zero and a second frame runs, so consecutive Stick calls count as
	/// separate pushes rather than one held push.
	/// </summary>
	static void Stick(string axis, float v) { Host.SetAxis(axis, v); Host.Frame(); Host.SetAxis(axis, 0); Host.Frame(); }
	/// <summary>
	/// Reads the play counter of the named iTweenEvent on go; facts compare it with how many times
	/// that tween should have started.
	/// </summary>
	static int Plays(GameObject go, string name) { return iTweenEvent.GetEvent(go, name).plays; }
	/// <summary>
	/// Creates the uiUp and uiDown props that cursor facts later find by name to count their audio
	/// plays.
	/// </summary>
	static void Ui() { Prop("uiUp"); Prop("uiDown"); }

	// A menu cursor on go: one row object per method, each a step lower on screen.
	static T Cursor<T>(GameObject go, GameObject target, params string[] methods) where T : Component
	{
		T c = Add<T>(go);
		// Row i sits at y = -i, so rows a, b, c are at 0, -1, -2 and a cursor on row 2 ends at (0,
		// -2, 0). Fields are set by name, so one helper fits every cursor type declaring
		// selectedObject, method and objectWithScript.
		typeof(T).GetField("selectedObject").SetValue(c, methods.Select((m, i) => { GameObject row = Obj("row " + m); row.transform.position = new Vector3(0, -i, 0); return row; }).ToArray());
		typeof(T).GetField("method").SetValue(c, methods);
		typeof(T).GetField("objectWithScript").SetValue(c, target);
		return c;
	}

	static startScreenMenu Menu()
	{
		// With totalEverything 120, a slot holding 20 clips and 10 buttons reads 25%, which is 30
		// of 120.
		startScreenMenu m = Add<startScreenMenu>(Obj("menu"));
		m.totalEverything = 120;
		// The panels start hidden so that facts can see the menu turn them on itself.
		m.startMenu.SetActive(false);
		m.optionsMenu.SetActive(false);
		m.deleteObject.SetActive(false);
		// Registers the fader and camera tweens so that Plays can count them, e.g. two meneOut
		// plays in the back-navigation fact.
		Tween(m.fader, "menuHalfFade", "meneOut");
		Tween(m.camHolder, "toStart", "startSaveMenu");
		return m;
	}

	static pauseMenu Pause()
	{
		pauseMenu p = Add<pauseMenu>(Obj("pauseMenu"));
		Tween(p.fader, "menuHalfFade", "meneOut");
		// All four pause objects start inactive; pausing must switch each one on and resuming must
		// switch them off again.
		foreach (GameObject g in new[] { p.menuPause, p.buttResume, p.buttMainMenu, p.buttRestart }) g.SetActive(false);
		return p;
	}

	/// <summary>
	/// Builds one 64x64 GUITexture button at (x, 10) and attaches T, then returns the inset as it
	/// stands after Host.Layout has finished.
	/// </summary>
	static Rect Inset<T>(float x, Action<T> set = null) where T : Component
	{
		T c = null;
		Host.Layout(() =>
		{
			GameObject g = Obj("button");
			g.AddComponent<GUITexture>().pixelInset = new Rect(x, 10, 64, 64);
			c = g.AddComponent<T>();
			// Optional flags are set in the same layout pass that creates the component, before
			// the inset is read.
			set?.Invoke(c);
		});
		// c is captured from the lambda, so Host.Layout must have run it by the time it returns.
		return c.guiTexture.pixelInset;
	}

	static void Load(string scene)
	{
		// Every scene loaded through Load gets a levelControl on a "loader" object, so its
		// behaviour depends only on the scene name and the prefs.
		Host.Scene(scene, () => Obj("loader").AddComponent<levelControl>());
		Application.LoadLevel(scene);
	}

	[Fact]
	public void TitleLoadsTheHubOneSecondIn()
	{
		Host.Layout(() => Obj("title").AddComponent<TitleControl>());
		Host.Run(0.98f);
		// The hub load is pinned to one second: nothing has loaded by 0.98 s, and "loadHub"
		// appears once 1.00 s has passed.
		Assert.Empty(Host.loads);
		Host.Run(0.02f);
		Assert.Equal(new[] { "loadHub" }, Host.loads);
	}

	[Fact]
	public void StartEnterOnTheTitleFadesTheLogoAndLoadsTheHubLevel()
	{
		titleScript t = null;
		// loading starts hidden so the fact can see startEnter activate it alongside the logo
		// fade.
		Host.Layout(() => { t = Add<titleScript>(Obj("title")); Tween(t.titleLogo, "fade"); t.loading.SetActive(false); });
		Press("startEnter");
		Assert.Equal(1, Plays(t.titleLogo, "fade"));
		Assert.True(t.loading.activeSelf);
		Host.Run(0.98f);
		Assert.Empty(Host.loads);
		Host.Run(0.02f);
		Assert.Equal(new[] { "level100" }, Host.loads);
	}

	[Fact]
	public void TitleIntroWalksInFliesAndWinksOnItsTimeline()
	{
		titleSequence s = null;
		// Cumulative checkpoints are 2 s run, 6.02 s smile, 8.62 s fire and goUp, 13.62 s fire
		// out, 16.22 s wink and 16.52 s face again.
		Host.Layout(() => { s = Add<titleSequence>(Obj("intro")); Tween(s.dude, "walkIn", "goUp", "wiggle", "moveDown"); });
		Host.Run(2);
		Assert.Equal(1, Plays(s.dude, "walkIn"));
		Assert.True(s.animationTarget.IsPlaying("run"));
		Host.Run(4.02f);
		Assert.True(s.smile.activeSelf && !s.face.activeSelf);
		Host.Run(2.6f);
		Assert.True(s.fire.isPlaying && s.fireLight.activeSelf);
		Assert.Equal(1, Plays(s.dude, "goUp"));
		Host.Run(5);
		Assert.True(!s.fire.isPlaying && !s.fireLight.activeSelf);
		// Play counts are non-negative integers, so a product of 1 means wiggle and moveDown each
		// played exactly once.
		Assert.Equal(1, Plays(s.dude, "wiggle") * Plays(s.dude, "moveDown"));
		Host.Run(2.6f);
		Assert.True(s.wink.activeSelf && !s.face.activeSelf);
		Host.Run(0.3f);
		Assert.True(!s.wink.activeSelf && s.face.activeSelf);
		Assert.Equal(new[] { "run", "idleRight", "jumpLand", "idleRight" }, s.animationTarget.played);
		Assert.Equal(WrapMode.Loop, s.animationTarget["run"].wrapMode);
	}

	[Fact]
	public void IntroTextScrollsUpFiveUnitsASecondFor104Seconds()
	{
		introScroller s = null;
		// Scrolling runs at five units a second: about 5 after 1 s, and about 520 after 105 s. The
		// scroll therefore stopped at 104 s, since carrying on to 105 s would have reached 525.
		Host.Layout(() => { s = Obj("credits").AddComponent<introScroller>(); s.scroll = true; });
		Host.Run(1);
		Assert.InRange(s.transform.position.y, 5, 5.2f);
		Host.Run(104);
		Assert.False(s.scroll);
		Assert.InRange(s.transform.position.y, 519, 521);
	}

	[Fact]
	public void SaveSlotPickedOnTheStartScreenStartsANewGameInIt()
	{
		startScreenMenu m = null;
		startScreenSelect sel = null;
		// The slot 2 prefs exist before the layout is built; slot 1 has none and shows 0%.
		PlayerPrefs.SetInt("player2totalClips", 20);
		PlayerPrefs.SetInt("player2buttonTotal", 10);
		Host.Layout(() => { Ui(); m = Menu(); sel = Cursor<startScreenSelect>(m.selector, m.gameObject, "player1", "player2", "player3"); });
		// The slot labels are filled by 3.18 s, and the start menu appears between 3.18 s and 3.2
		// s.
		Host.Run(3.18f);
		Assert.Equal(new[] { "20", "10", "25%" }, new[] { m.p2PaperClipsTotalGUI.text, m.p2ButtonTotalGUI.text, m.p2PercentGUI.text });
		Assert.Equal("0%", m.p1PercentGUI.text);
		Assert.False(m.startMenu.activeSelf);
		Host.Run(0.02f);
		Assert.True(m.startMenu.activeSelf);
		Stick("Vertical", -1);
		Assert.Equal("player2", sel.methodToCall);
		// Default 9 in the beginning check tells a stored 0 apart from a missing key; the new game
		// writes every key shown and then loads levelLoad.
		Press("buttA");
		Assert.Equal("player2", PlayerPrefs.GetString("player"));
		Assert.Equal(1, PlayerPrefs.GetInt("overworld"));
		Assert.Equal("000", PlayerPrefs.GetString("gotoLevel"));
		Assert.Equal("Paperland Overworld", PlayerPrefs.GetString("onLevelName"));
		Assert.Equal(0, PlayerPrefs.GetInt("beginning", 9));
		Assert.Equal(new[] { "levelLoad" }, Host.loads);
	}

	[Fact]
	public void DeletingASaveSlotClearsItAndReturnsToTheSaveMenu()
	{
		startScreenMenu m = null;
		PlayerPrefs.SetInt("player3totalClips", 40);
		Host.Layout(() => { m = Menu(); m.deleteScript = Obj("delete").AddComponent<deleteProfile>(); });
		Host.Run(3.2f);
		Assert.Equal("40", m.p3PaperClipsTotalGUI.text);
		// The state codes seen here are 1 top menu, 2 save menu, 3 delete selection (selector2)
		// and 4 delete confirmation (selector3).
		m.toSaveMenu();
		Press("buttY");
		Assert.True(m.state == 3 && m.selector2.activeSelf && !m.selector.activeSelf);
		m.delete3();
		Assert.True(m.state == 4 && m.selector3.activeSelf);
		Assert.Equal("player3", m.deleteScript.player);
		// DELETE removes slot 3's keys at once; after 1.3 s the menu is back at state 2 with the
		// slot label reset to "0".
		m.SendMessage("DELETE");
		Assert.True(m.deleteObject.activeSelf);
		Assert.False(PlayerPrefs.HasKey("player3totalClips"));
		Host.Run(1.3f);
		Assert.True(m.state == 2 && m.selector.activeSelf && !m.deleteObject.activeSelf);
		Assert.Equal("0", m.p3PaperClipsTotalGUI.text);
	}

	[Fact]
	public void BackStepsUpAMenuLevelAndEnterQuitsFromTheExitPrompt()
	{
		startScreenMenu m = null;
		Host.Layout(() => m = Menu());
		Host.Run(3.2f);
		// startEnter on the top menu does not quit; only the exit prompt opened by exitGame quits
		// on startEnter.
		Press("startEnter");
		Assert.False(Host.quit);
		m.toSaveMenu();
		Press("buttY");
		Press("startBack");
		Assert.True(m.state == 2 && m.selector.activeSelf && !m.selector2.activeSelf);
		Press("startBack");
		Assert.True(m.state == 1 && m.startMenu.activeSelf && m.selector.activeSelf);
		Host.Run(1);
		Assert.False(m.selector.activeSelf);
		m.options();
		Assert.True(m.optionsMenu.activeSelf && !m.startMenu.activeSelf);
		Press("startBack");
		Assert.True(m.state == 1 && !m.optionsMenu.activeSelf && m.startMenu.activeSelf);
		m.exitGame();
		Press("startBack");
		Assert.True(m.state == 1 && !m.exitMenu.activeSelf);
		m.exitGame();
		Press("startEnter");
		Assert.True(Host.quit);
		// These counts are the totals over every back press and exit prompt in the sequence above.
		Assert.Equal(5, m.clickLow.plays);
		Assert.Equal(2, Plays(m.fader, "meneOut"));
	}

	[Fact]
	public void MenuCursorStepsOncePerPushStopsAtTheEndsAndCallsItsRow()
	{
		startScreenSelect c = null;
		GameObject target = null;
		Host.Layout(() => { Ui(); target = Obj("target"); c = Cursor<startScreenSelect>(Obj("cursor"), target, "a", "b", "c"); });
		Assert.Equal(0, c.state);
		// Holding -1 across two frames moves the cursor once, because it steps on a push and not
		// while the axis is held.
		Host.SetAxis("Vertical", -1);
		Host.Frame();
		Host.Frame();
		Assert.Equal(1, c.state);
		// -0.2 does not count as a release, so returning to -1 is not a new push and the state
		// stays 1.
		Host.SetAxis("Vertical", -0.2f);
		Host.Frame();
		Host.SetAxis("Vertical", -1);
		Host.Frame();
		Assert.Equal(1, c.state);
		// After a real release, two down pushes reach row 2 and the extra push at the bottom is
		// refused. uiUp has played twice, once for each accepted step (0 to 1, 1 to 2).
		Stick("Vertical", 0.1f);
		Stick("Vertical", -1);
		Stick("Vertical", -1);
		Assert.Equal(2, c.state);
		Assert.Equal(new Vector3(0, -2, 0), c.transform.position);
		Assert.Equal(2, GameObject.Find("uiUp").audio.plays);
		// From row 2, three up pushes give 2 to 1 to 0 and one refused push at the top, so uiDown
		// plays twice.
		Stick("Vertical", 1);
		Stick("Vertical", 1);
		Stick("Vertical", 1);
		Assert.Equal(0, c.state);
		Assert.Equal(2, GameObject.Find("uiDown").audio.plays);
		Assert.Equal("a", c.methodToCall);
		Press("buttA");
		// buttA invokes the selected row's method on the target, which logs "call method".
		Assert.Equal(new[] { "call method" }, Host.log);
	}

	[Fact]
	public void EscapePausesFreezingTimeAndEscapeAgainResumes()
	{
		pauseMenu p = null;
		Host.Layout(() => p = Pause());
		Host.Frame();
		// Pausing sets Time.timeScale to 0 and plays menuHalfFade; Escape again restores 1 and
		// plays meneOut.
		Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(p.paused && p.menuPause.activeSelf && p.buttResume.activeSelf && p.buttMainMenu.activeSelf && p.buttRestart.activeSelf);
		Assert.Equal(1, Plays(p.fader, "menuHalfFade"));
		Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.False(p.paused || p.menuPause.activeSelf || p.buttResume.activeSelf || p.buttRestart.activeSelf);
		Assert.Equal(1, Plays(p.fader, "meneOut"));
	}

	[Fact]
	public void LeavingTheAppPausesAndTheMenuRestartsOrExits()
	{
		pauseMenu p = null;
		Host.Scene("level101", () => p = Pause());
		Application.LoadLevel("level101");
		Host.Frame();
		// An app pause freezes time, but returning from it leaves the game paused until a menu
		// action.
		p.SendMessage("OnApplicationPause", true);
		Assert.Equal(0, Time.timeScale);
		p.SendMessage("OnApplicationPause", false);
		Assert.True(p.paused);
		// restart restores time scale 1, and after one frame the current level, level101, is
		// loaded again.
		p.restart();
		Assert.Equal(1, Time.timeScale);
		Host.Frame();
		Assert.Equal(new[] { "level101", "level101" }, Host.loads);
		// With canPause false, pauseGame leaves the game running; with needsPause false, an app
		// pause does not pause.
		p.canPause = false;
		p.pauseGame();
		Assert.False(p.paused);
		Assert.Equal(1, Time.timeScale);
		p.needsPause = false;
		p.canPause = true;
		p.SendMessage("OnApplicationPause", true);
		Assert.False(p.paused);
		p.pauseGame();
		// exit restores time scale 1 and, one frame later, loads menuTitle.
		p.exit();
		Assert.Equal(1, Time.timeScale);
		Host.Frame();
		Assert.Equal("menuTitle", Application.loadedLevelName);
	}

	[Fact]
	public void PauseCursorPicksResumeWhileTheVisualCursorOnlyFollows()
	{
		pauseMenu p = null;
		pauseSelect sel = null;
		pauseSelectVisual vis = null;
		Host.Layout(() =>
		{
			Ui();
			p = Pause();
			// Both cursors sit under menuPause and drive the same pauseMenu, with the same three
			// rows.
			sel = Cursor<pauseSelect>(Obj("cursor", p.menuPause), p.gameObject, "resume", "restart", "exit");
			vis = Cursor<pauseSelectVisual>(Obj("visual", p.menuPause), p.gameObject, "resume", "restart", "exit");
			vis.control2 = p.gameObject;
		});
		Host.Frame();
		p.pauseGame();
		Stick("Vertical", -1);
		Assert.Equal("restart", sel.methodToCall);
		Assert.Equal("restart", vis.methodToCall);
		Assert.Equal(new Vector3(0, -1, 0), vis.transform.position);
		Stick("Vertical", 1);
		// One push down and one up give two plays on each sound, so both cursors play the step
		// sounds.
		Assert.Equal(new[] { 2, 2 }, new[] { GameObject.Find("uiUp").audio.plays, GameObject.Find("uiDown").audio.plays });
		// The visual cursor's callMethod only logs and leaves the game paused, while startEnter on
		// pauseSelect resumes it.
		vis.callMethod();
		Assert.True(p.paused);
		Press("startEnter");
		Assert.False(p.paused);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { "call method visual only script", "call method from tv UI" }, Host.log);
		p.pauseGame();
		// camControls on the visual cursor also unpauses through control2.
		vis.camControls();
		Assert.False(p.paused);
	}

	[Fact]
	public void TitleOptionsChangeVideoSettingsAndApplyThemOnEnter()
	{
		startScreenMenu m = null;
		optionsSelect o = null;
		qualitySettings q = null;
		Screen.resolutions = new[] { new Resolution { width = 800, height = 600 }, new Resolution { width = 1280, height = 720 } };
		// AA pref 1 shows as "Off"; after toggling to "On", Enter saves AA 0, so the pref reads
		// inverted to the label.
		PlayerPrefs.SetInt("AA", 1);
		Host.Layout(() =>
		{
			Ui();
			m = Menu();
			q = Add<qualitySettings>(Obj("quality"));
			q.cam.AddComponent<DepthOfFieldScatter>();
			o = Cursor<optionsSelect>(Obj("options", m.optionsMenu), m.gameObject, "res", "full", "aa", "shadows", "dof");
			o.qualityScript = q;
			o.inGameMenu = false;
		});
		Host.Run(3.2f);
		m.options();
		// Rows are res, full, aa, shadows, dof; one vertical push moves a row, and a horizontal
		// push changes that row's value.
		Assert.Equal(new[] { "1024x768", "yes", "Off", "On", "On" }, new[] { o.resolution.text, o.fullScreenText.text, o.AAText.text, o.ShadText.text, o.DOFText.text });
		Stick("Horizontal", 1);
		Assert.Equal("1280x720", o.resolution.text);
		Stick("Vertical", -1);
		Stick("Horizontal", -1);
		Assert.Equal("Off", o.fullScreenText.text);
		Stick("Vertical", -1);
		Stick("Horizontal", 1);
		Assert.Equal("On", o.AAText.text);
		Stick("Vertical", -1);
		Stick("Vertical", -1);
		Stick("Horizontal", 1);
		Assert.Equal("Off", o.DOFText.text);
		// Level 2 matches the awake table entry for shadows 0 and AA 1; applying AA 0 gives 0, the
		// shadows 0, AA 0 entry.
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Press("startEnter");
		// fullS 1 ends with Screen.fullScreen false and depth 1 disables DepthOfFieldScatter; the
		// awake fact below shows the same mapping.
		Assert.Equal(new[] { 1280, 1, 0, 1 }, new[] { PlayerPrefs.GetInt("setX"), PlayerPrefs.GetInt("fullS"), PlayerPrefs.GetInt("AA"), PlayerPrefs.GetInt("depth") });
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.True(Screen.width == 1280 && !Screen.fullScreen && !q.cam.GetComponent<DepthOfFieldScatter>().enabled);
		Press("startBack");
		Assert.False(m.optionsMenu.activeSelf);
	}

	[Fact]
	public void OptionsScreenShowsTheFirstResolution()
	{
		options o = null;
		Screen.resolutions = new[] { new Resolution { width = 800, height = 600 }, new Resolution { width = 1280, height = 720 } };
		Host.Layout(() => o = Add<options>(Obj("options")));
		Host.Frame();
		Assert.Equal("800x600", o.resolution.text);
		// The log lists the two resolutions twice in order, while the label keeps the first,
		// 800x600.
		Assert.Equal(new[] { "800x600", "1280x720", "800x600", "1280x720" }, Host.log);
	}

	[Fact]
	public void EachSavedVideoOptionIsAppliedOnAwake()
	{
		// Each triple is shadows, AA and the expected quality level: (0,0) gives 0, (1,1) gives 1,
		// (0,1) gives 2 and (1,0) gives 3.
		foreach (int[] c in new[] { new[] { 0, 0, 0 }, new[] { 1, 1, 1 }, new[] { 0, 1, 2 }, new[] { 1, 0, 3 } })
		{
			PlayerPrefs.SetInt("shadows", c[0]);
			PlayerPrefs.SetInt("AA", c[1]);
			// Quality is reset to 9 before each layout so the assertion sees the level set on
			// awake and not one left from the previous case.
			QualitySettings.SetQualityLevel(9, true);
			Host.Layout(() => Add<qualitySettings>(Obj("quality")).cam.AddComponent<DepthOfFieldScatter>());
			Assert.Equal(c[2], QualitySettings.GetQualityLevel());
		}
		PlayerPrefs.SetInt("fullS", 1);
		PlayerPrefs.SetInt("depth", 1);
		PlayerPrefs.SetInt("setX", 800);
		PlayerPrefs.SetInt("setY", 600);
		qualitySettings q = null;
		Host.Layout(() => { q = Add<qualitySettings>(Obj("quality")); q.cam.AddComponent<DepthOfFieldScatter>(); });
		Assert.True(Screen.width == 800 && Screen.height == 600 && !Screen.fullScreen);
		Assert.False(q.cam.GetComponent<DepthOfFieldScatter>().enabled);
		PlayerPrefs.SetInt("fullS", 0);
		PlayerPrefs.SetInt("depth", 0);
		// setX 0 makes applySettings use a width of 1024, and with fullS 0 and depth 0 the result
		// is full screen with depth of field on.
		PlayerPrefs.SetInt("setX", 0);
		q.applySettings();
		Assert.True(Screen.width == 1024 && Screen.fullScreen && q.cam.GetComponent<DepthOfFieldScatter>().enabled);
	}

	[Fact]
	public void ControlLayoutNudgedAndSavedIsReadBackOntoTheJumpButton()
	{
		setControls s = null;
		PlayerPrefs.SetInt("jumpX", 10);
		Host.Layout(() => s = Obj("layout").AddComponent<setControls>());
		Host.Frame();
		// The nudges move by 5 but land on keys whose names differ from the methods: jumpXUp turns
		// 10 into 15 on jumpX, jumpRight writes jumpY 5, and padXDown writes padY -5.
		s.jumpXUp();
		s.jumpRight();
		s.jumpSizeUp();
		Assert.Equal(new[] { 15, 5, 0 }, new[] { PlayerPrefs.GetInt("jumpX"), PlayerPrefs.GetInt("jumpY"), PlayerPrefs.GetInt("jumpH") });
		s.padXDown();
		Assert.Equal(-5, PlayerPrefs.GetInt("padY"));
		// jumpH stays 0 after jumpSizeUp, and jumpW holds 5 once saveControls has run.
		s.saveControls();
		Assert.Equal(5, PlayerPrefs.GetInt("jumpW"));
		SetCOntrolMover mover = null;
		Host.Layout(() =>
		{
			GameObject g = Obj("jump");
			g.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 64, 64);
			mover = g.AddComponent<SetCOntrolMover>();
			mover.jumpbutton = true;
		});
		Host.Frame();
		Host.Frame();
		// The 64x64 inset at the origin becomes 89x89 at (455, 145), and the stored centre is 455
		// + 89/2 = 499.5 by 145 + 89/2 = 189.5.
		Assert.Equal(new Rect(455, 145, 89, 89), mover.guiTexture.pixelInset);
		Assert.Equal(new Vector2(499.5f, 189.5f), mover.startingScreenCenter);
	}

	[Fact]
	public void ResizeLeftMovesButtonsBySideForTheScreenWidth()
	{
		// The same start x gives different results per screen, and at 800x600 the inset is
		// returned exactly as built.
		Assert.Equal(new Rect(720, 150, 119, 119), Inset<buttonResizeLeft>(300));
		Assert.Equal(new Rect(125, 175, 74, 74), Inset<buttonResizeLeft>(100));
		Host.SetScreen(960, 640);
		Assert.Equal(new Rect(135, 85, 94, 94), Inset<buttonResizeLeft>(100));
		Host.SetScreen(800, 600);
		Assert.Equal(new Rect(300, 10, 64, 64), Inset<buttonResizeLeft>(300));
	}

	[Fact]
	public void ResizeRightStacksSavedOffsetsAndDeviceShiftsPerFlag()
	{
		PlayerPrefs.SetInt("padX", 5);
		PlayerPrefs.SetInt("fireW", 3);
		// One component with both joystick and fireButton set picks up the saved padX and fireW
		// offsets together.
		Assert.Equal(new Rect(480, 310, 104, 107), Inset<buttonResizeRight>(0, b => b.joystick = b.fireButton = true));
		Host.SetScreen(960, 640);
		Assert.Equal(new Rect(100, 25, 159, 159), Inset<buttonResizeRight>(0, b => b.joystickRight = true));
	}

	[Fact]
	public void ButtonResizeMovesButtonsBySideForTheScreenWidth()
	{
		// buttresize is checked against the same screens as buttonResizeLeft but gives different
		// results, so the two are not interchangeable.
		Assert.Equal(new Rect(770, 140, 139, 139), Inset<buttonresize>(300));
		Assert.Equal(new Rect(125, 140, 124, 124), Inset<buttonresize>(100));
		Host.SetScreen(960, 640);
		Assert.Equal(new Rect(645, 10, 199, 199), Inset<buttonresize>(300));
	}

	[Fact]
	public void ScreenWidthScalesThePadMovesTheHudAndSwapsInRetinaArt()
	{
		dpad_DeviceScale pad = null;
		ResizeHud right = null, left = null;
		Retina_Exchange art = null;
		Host.Layout(() =>
		{
			pad = Obj("dpad").AddComponent<dpad_DeviceScale>();
			pad.transform.position = new Vector3(1, 2, 3);
			right = Obj("hudR").AddComponent<ResizeHud>();
			right.rightSide = true;
			left = Obj("hudL").AddComponent<ResizeHud>();
			left.leftSide = true;
			left.transform.localPosition = new Vector3(-2, 1, 0);
			art = Add<Retina_Exchange>(Prop("art"));
		});
		Host.Frame();
		// At the default screen, the pad shrinks to 0.6 and moves, the right HUD x becomes 1.1,
		// and the left HUD x moves from -2 to 0.
		Assert.Equal(new Vector3(0.6f, 0.6f, 1), pad.transform.localScale);
		Assert.Equal(new Vector3(-370.1f, 4.3f, 3), pad.transform.position);
		Assert.Equal(1.1f, right.transform.localPosition.x);
		Assert.Equal(new Vector3(0, 1, 0), left.transform.localPosition);
		// No texture is set at the default screen; only a component built after the switch to
		// 2048x1536 shows retTexture.
		Assert.Null(art.renderer.material.mainTexture);
		Host.SetScreen(2048, 1536);
		Host.Layout(() => art = Add<Retina_Exchange>(Prop("art")));
		Host.Frame();
		Assert.Same(art.retTexture, art.renderer.material.mainTexture);
	}

	[Fact]
	public void MutedGameUnmutesOnTheFirstPressOfTheSoundButton()
	{
		audioToggle t = null;
		// sound 1 means muted: start-up sets volume 0 and shows the ghost bars. Each push toggles
		// between volume 0.7 with pref 0 and volume 0 with pref 1.
		PlayerPrefs.SetInt("sound", 1);
		Host.Layout(() => t = Add<audioToggle>(Prop("soundButton")));
		Host.Frame();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(t.ghostBars.renderer.enabled);
		t.SendMessage("push");
		Assert.Equal(0.7f, AudioListener.volume);
		Assert.False(t.ghostBars.renderer.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 9));
		t.SendMessage("push");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	/// <summary>
	/// Stands in for any object tagged "sound" and records which of the two messages it received
	/// last.
	/// </summary>
	class Heard : MonoBehaviour
	{
		public string last;
		void changeToGamePad() { last = "pad"; }
		void changeToTV() { last = "tv"; }
	}

	[Fact]
	public void GamepadAudioChoiceReachesEverySoundObjectAndIsSaved()
	{
		audioToGamepad a = null;
		Heard heard = null;
		audioGamepadOneShot shot = null;
		audioGamepadOneShotNoTag noTag = null;
		// With audioGamepad 1 at start-up, tagged objects hear changeToGamePad, the notice shows,
		// and both one-shot components read 1.
		PlayerPrefs.SetInt("audioGamepad", 1);
		Host.Layout(() =>
		{
			a = Add<audioToGamepad>(Obj("audio"));
			GameObject music = Prop("music");
			music.tag = "sound";
			heard = music.AddComponent<Heard>();
			shot = music.AddComponent<audioGamepadOneShot>();
			noTag = Prop("sfx").AddComponent<audioGamepadOneShotNoTag>();
		});
		Host.Frame();
		Assert.Equal("pad", heard.last);
		Assert.True(a.gamePadMessage.activeSelf);
		Assert.Equal(new[] { 1, 1 }, new[] { shot.audioGamePad, noTag.audioGamePad });
		a.switchAudio();
		Assert.Equal("tv", heard.last);
		Assert.False(a.gamePadMessage.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("audioGamepad", 9));
		// cameraManagerWii.switchAudio flips the stored pref on each call, 0 to 1 and back to 0.
		cameraManagerWii wii = Obj("wii").AddComponent<cameraManagerWii>();
		wii.switchAudio();
		Assert.Equal(1, PlayerPrefs.GetInt("audioGamepad"));
		wii.switchAudio();
		Assert.Equal(0, PlayerPrefs.GetInt("audioGamepad", 9));
	}

	[Fact]
	public void OptionsCameraFadesOutMovesToAViewAndFadesIn()
	{
		cameraOptiosScreen c = null;
		Host.Layout(() =>
		{
			c = Add<cameraOptiosScreen>(Obj("cam"));
			Tween(c.fader, "fadeIn", "fadeOut");
			c.camPos1.transform.position = new Vector3(10, 2, -5);
			c.sync1.SetActive(false);
		});
		Host.Frame();
		// fadeIn plays once on start. pos1 fades out and moves the camera only at 0.5 s, showing
		// sync1 alone, and then fades in.
		Assert.Equal(1, Plays(c.fader, "fadeIn"));
		c.pos1();
		Host.Run(0.48f);
		Assert.Equal(Vector3.zero, c.transform.position);
		Host.Run(0.02f);
		Assert.Equal(new Vector3(10, 2, -5), c.transform.position);
		Assert.True(c.sync1.activeSelf && !c.sync2.activeSelf && !c.sync3.activeSelf);
		Assert.Equal(2, Plays(c.fader, "fadeIn"));
		c.pos6();
		Host.Run(0.5f);
		Assert.Equal(new Vector3(600, 2, -5), c.transform.position);
		c.loadHub2();
		Assert.Equal(2, PlayerPrefs.GetInt("chapter"));
		// pos1, pos6 and loadHub2 each played fadeOut, giving three in all; the hub loads 0.5 s
		// after loadHub2.
		Assert.Equal(3, Plays(c.fader, "fadeOut"));
		Host.Run(0.48f);
		Assert.Empty(Host.loads);
		Host.Run(0.02f);
		Assert.Equal(new[] { "loadHub" }, Host.loads);
	}

	[Fact]
	public void NewGameGoesThroughTheLoaderToTheOverworld()
	{
		PlayerPrefs.SetInt("overworld", 1);
		PlayerPrefs.SetInt("checkPointSave", 3);
		Load("levelLoad");
		Host.Scene("controls", () => Obj("loader").AddComponent<levelControl>());
		Host.Run(2);
		// Gravity is set to -20 by 2 s. Between 2 s and 2.04 s, controls loads and then overWorld
		// is added, and checkPointSave is reset to 0.
		Assert.Equal(-20, Physics.gravity.y);
		Assert.Equal(new[] { "levelLoad" }, Host.loads);
		Host.Run(0.04f);
		Assert.Equal(new[] { "levelLoad", "controls", "overWorld (additive)" }, Host.loads);
		Assert.Equal(0, PlayerPrefs.GetInt("checkPointSave", 9));
	}

	[Fact]
	public void LoaderScenesBranchOnTheirNameAndTheSavedLevel()
	{
		PlayerPrefs.SetString("gotoLevel", "203");
		PlayerPrefs.SetInt("cutscene", 1);
		Load("controls");
		Host.Run(0.02f);
		// In the controls scene, gotoLevel 203 adds level203cut when cutscene is 1 and level203
		// when it is 0.
		Assert.Equal("level203cut (additive)", Host.loads.Last());
		PlayerPrefs.SetInt("cutscene", 0);
		Load("controls");
		Host.Run(0.04f);
		Assert.Equal("level203 (additive)", Host.loads.Last());
		Load("loadAfterLevel");
		Host.Run(0.04f);
		// loadAfterLevel marks complete1-0 at once, then loads level100 about one second later.
		Assert.Equal(1, PlayerPrefs.GetInt("complete1-0"));
		Host.Run(0.98f);
		Assert.Equal("loadAfterLevel", Host.loads.Last());
		Host.Run(0.02f);
		Assert.Equal("level100", Host.loads.Last());
	}

	[Fact]
	public void MenuLoadersOpenTheirScenes()
	{
		levelControl c = null;
		GameObject fader = null;
		PlayerPrefs.SetInt("checkPointSave", 4);
		Host.Layout(() => { c = Obj("loader").AddComponent<levelControl>(); fader = Obj("fader"); Tween(fader, "fadeOut"); });
		Host.Frame();
		// levelLoad plays the fader's fadeOut and clears checkPointSave before its scene load.
		c.levelLoad();
		Assert.Equal(1, Plays(fader, "fadeOut"));
		Assert.Equal(0, PlayerPrefs.GetInt("checkPointSave", 9));
		c.endLevel();
		c.backLevelSelect();
		c.backTitle();
		c.level100();
		c.loadTitle();
		c.loadTitleNoSound();
		c.loadAfterLevel();
		Host.Frame();
		// Loads take effect on the next frame and keep call order. loadTitle and loadTitleNoSound
		// both open soundTitle, and backTitle opens paperTitle.
		Assert.Equal(new[] { "levelLoad", "levelSelect", "levelSelectNoMusic", "paperTitle", "level100", "soundTitle", "soundTitle", "loadAfterLevel" }, Host.loads);
	}

	[Fact]
	public void LoadingScreenShowsTheLevelStaysThroughTheLoadThenSlidesAway()
	{
		loadingScript l = null;
		PlayerPrefs.SetString("gotoLevel", "203");
		PlayerPrefs.SetString("onLevelName", "Paper Peaks");
		Host.Scene("loadTitle", () =>
		{
			Obj("loader").AddComponent<levelControl>();
			l = Add<loadingScript>(Obj("loadingstuff"));
			// Textures are named art0 to art32 so the chosen index can be read back from the name.
			l.textures = Enumerable.Range(0, 33).Select(i => new Texture("art" + i)).ToArray();
			foreach (GameObject g in new[] { l.guy, l.textThing, l.loaderthing, l.imageArt })
			{
				g.transform.parent = l.transform;
				Tween(g, "move");
			}
		});
		Application.LoadLevel("loadTitle");
		Host.Run(0.02f);
		Assert.Equal("Paper Peaks", l.levelNameGUI.text);
		Assert.Equal("art7", l.imageArt.renderer.material.mainTexture.name);
		Host.Run(2);
		// The loading object outlives the level100 load, plays its move tweens once each, and is
		// gone within another second.
		Assert.Equal(new[] { "loadTitle", "level100" }, Host.loads);
		Assert.True(l);
		Assert.Equal(1, Plays(l.guy, "move") * Plays(l.textThing, "move") * Plays(l.loaderthing, "move"));
		Host.Run(1);
		Assert.False(l);
	}

	[Fact]
	public void LoadingArtFollowsTheLevelCode()
	{
		// Each pair maps a gotoLevel code to the expected art index; "000" uses the last texture,
		// 32.
		foreach (var (code, art) in new[] { ("101", 0), ("503", 28), ("605", 19), ("803", 31), ("000", 32) })
		{
			PlayerPrefs.SetString("gotoLevel", code);
			loadingScript l = null;
			Host.Layout(() => { l = Add<loadingScript>(Obj("loadingstuff")); l.textures = Enumerable.Range(0, 33).Select(i => new Texture("art" + i)).ToArray(); });
			Host.Frame();
			Assert.Equal("art" + art, l.imageArt.renderer.material.mainTexture.name);
		}
	}

	[Fact]
	public void LoadLevelAddsNoControlsAndGoesASecondLater()
	{
		loadLevel l = null;
		Host.Layout(() => l = Obj("load").AddComponent<loadLevel>());
		Host.Run(0.98f);
		// noControls is added at once, and the loader object is destroyed at the one-second mark.
		Assert.Equal(new[] { "noControls (additive)" }, Host.loads);
		Assert.True(l);
		Host.Run(0.02f);
		Assert.False(l);
	}

	[Fact]
	public void SkipButtonShowsAfterTwoSecondsAndSkipsTheIntro()
	{
		skipButton s = null;
		Host.Layout(() =>
		{
			s = Add<skipButton>(Obj("skip"));
			s.skipArt.SetActive(false);
			// The skip flow relies on a cameraOptiosScreen on an object named MenubuttonScrips
			// with a fadeIn tween to play.
			Tween(Add<cameraOptiosScreen>(Obj("MenubuttonScrips")).fader, "fadeIn");
		});
		Host.Run(1.98f);
		Assert.False(s.skipArt.activeSelf);
		Host.Run(0.02f);
		Assert.True(s.skipArt.activeSelf);
		s.skip();
		// skip opens soundTitle one frame later, and the art had appeared at two seconds.
		Host.Frame();
		Assert.Equal(new[] { "soundTitle" }, Host.loads);
	}

	[Fact]
	public void MenuMoverSlidesInEachTimeItIsShown()
	{
		GameObject menu = null;
		Host.Layout(() => { menu = Obj("menu"); Tween(menu, "moveIn"); menu.AddComponent<menuMover>(); });
		// moveIn plays on first enable and again on each reactivation.
		Assert.Equal(1, Plays(menu, "moveIn"));
		menu.SetActive(false);
		menu.SetActive(true);
		Assert.Equal(2, Plays(menu, "moveIn"));
	}

	[Fact]
	public void PressedButtonBouncesEvenWhilePaused()
	{
		// With timeScale 0 the bounce still peaks at 1.1 within 15 frames and settles back to one,
		// so it does not wait on scaled time.
		Time.timeScale = 0;
		buttonPressTween b = Obj("button").AddComponent<buttonPressTween>();
		b.press();
		float top = 0;
		for (int i = 0; i < 15; i++) { Host.Frame(); top = Math.Max(top, b.transform.localScale.y); }
		Assert.Equal(1.1f, top, 3);
		Assert.True(b.transform.localScale == Vector3.one);
	}

	[Fact]
	public void TutorialPagesShowOneAtATimeAndTheCloseButtonGoesToItsPlace()
	{
		tutorial t = null;
		tutCloseButton close = null;
		Host.Layout(() =>
		{
			t = Add<tutorial>(Obj("tutorial"));
			Obj("text", t.tut3).SetActive(false);
			close = Add<tutCloseButton>(Obj("close"));
			close.closeLocation.position = new Vector3(3, 4, 5);
		});
		Host.Frame();
		Assert.Equal(new Vector3(3, 4, 5), close.transform.position);
		t.showTut3();
		// Only the requested page is active; GameObject.Find sees only active objects, so the
		// hidden text under tut3 was reactivated with its page.
		Assert.Equal(new[] { false, false, true, false }, new[] { t.tut1, t.tut2, t.tut3, t.tut4 }.Select(g => g.activeSelf));
		Assert.True(GameObject.Find("text"));
		t.showTut2();
		Assert.Equal(new[] { false, true, false, false }, new[] { t.tut1, t.tut2, t.tut3, t.tut4 }.Select(g => g.activeSelf));
	}

	[Fact]
	public void TutorialZonePopsTheActionButtonThatOpensAndClosesTheTutorial()
	{
		swipeTutActivate zone = null;
		actionButton button = null;
		GameObject dude = null, parent = null, tutSwipe = null;
		Host.Layout(() =>
		{
			dude = Obj("dude", tag: "Player");
			dude.AddComponent<Collider>();
			zone = Add<swipeTutActivate>(Obj("zone"));
			zone.currentTutParent = parent = Obj("currentTutParent");
			tutSwipe = Obj("tutSwipe", parent);
			parent.SetActive(false);
			GameObject pop = Obj("actionButtonParent");
			Tween(pop, "pop");
			button = Add<actionButton>(Obj("ButtonAction", pop));
			button.currentTutParent = parent;
		});
		Host.Frame();
		Assert.False(zone.tut1.activeSelf || zone.swipeTut.activeSelf);
		// Entering the zone shows the tutorial parent and pops the action button, and leaving
		// hides both.
		Enter(zone.gameObject, dude);
		Assert.True(parent.activeSelf);
		Assert.Equal(1, Plays(zone.actionButtonParent, "pop"));
		button.openTut();
		Assert.True(tutSwipe.activeSelf && button.closeButton.activeSelf);
		// Opening a tutorial freezes time and closing it restores timeScale 1.
		Assert.Equal(0, Time.timeScale);
		button.closeTut();
		Assert.False(tutSwipe.activeSelf || button.closeButton.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Exit(zone.gameObject, dude);
		Assert.False(parent.activeSelf || button.gameObject.activeSelf);
		Enter(zone.gameObject, dude);
		Assert.True(button.gameObject.activeSelf);
		zone.openTut();
		Assert.True(tutSwipe.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// The button's own trigger also hides and shows the tutorial parent, not just the zone's.
		Exit(button.gameObject, dude);
		Assert.False(parent.activeSelf);
		Enter(button.gameObject, dude);
		Assert.True(parent.activeSelf);
	}

	[Fact]
	public void MovieStartsTwoSecondsIn()
	{
		moviePlayer p = null;
		Host.Layout(() => p = Add<moviePlayer>(Prop("screen")));
		Host.Run(1.98f);
		Assert.False(p.movTexture.isPlaying);
		Host.Run(0.02f);
		// The movie starts at two seconds and is set as the renderer's main texture.
		Assert.True(p.movTexture.isPlaying);
		Assert.Same(p.movTexture, p.renderer.material.mainTexture);
	}

	[Fact]
	public void TeaserIdlesThenTheMutoidAttacksAfterFourSeconds()
	{
		teaserAnmation t = null;
		Host.Layout(() => t = Add<teaserAnmation>(Obj("teaser")));
		Host.Run(3.98f);
		// Both idles loop from the start, and the mutoid attack plays on layer 2 at four seconds.
		Assert.Equal(WrapMode.Loop, t.miniBossAnim["idle"].wrapMode);
		Assert.Equal(WrapMode.Loop, t.mutoidAnim["idle"].wrapMode);
		Assert.Empty(t.mutoidAnim.played);
		Host.Run(0.02f);
		Assert.True(t.mutoidAnim.IsPlaying("attack"));
		Assert.Equal(2, t.mutoidAnim["attack"].layer);
	}

	[Fact]
	public void RatePromptAsksOnlyAfterTwoLevelsBeaten()
	{
		// With highestBeat 1 nothing logs in 3 s; with 2 the prompt logs between 2.98 s and 3.02
		// s.
		PlayerPrefs.SetInt("highestBeat", 1);
		Host.Layout(() => Obj("rate").AddComponent<rateApp>());
		Host.Run(3);
		Assert.Empty(Host.log);
		PlayerPrefs.SetInt("highestBeat", 2);
		Host.Layout(() => Obj("rate").AddComponent<rateApp>());
		Host.Run(2.98f);
		Assert.Empty(Host.log);
		Host.Run(0.04f);
		Assert.Equal(new[] { "rate app started" }, Host.log);
	}
}
