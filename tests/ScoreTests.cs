/*
 * Runs the score keeper, HUD, pickups, hazards, level-end triggers, and the shop and save scripts
 * against PlayerPrefs. Level writes player slot "p1" and the level number before laying out the
 * player, so per-level keys read "p1" plus a name plus the level, for example "p1pointscore101".
 * Keys set before Level or Layout are the saved state the scripts load at start. Pickup and Off
 * build props; the later tests lay out one script with Host.Layout and check its GUI text,
 * textures and the PlayerPrefs it leaves.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Score, HUD, lives, pickups, level end and saves, through the player as a level joins them.
public class ScoreTests : GameTest
{
	PlatformController pc;
	scoreKeeper sk;
	GameObject dude;

	/// <summary>
	/// The level string defaults to "101" and ends every per-level key the scripts write.
	/// </summary>
	void Level(Action more = null, string level = "101")
	{
		PlayerPrefs.SetString("player", "p1");
		PlayerPrefs.SetString("gotoLevel", level);
		// sk and dude come from the player, so every test that calls Level shares this wiring.
		Host.Layout(() => { pc = Player(); sk = pc.scoring; dude = pc.gameObject; more?.Invoke(); });
		Host.Frame();
	}

	/// <summary>
	/// Inactive objects for menus the scripts are expected to switch on.
	/// </summary>
	static GameObject Off(string name) { GameObject go = Obj(name); go.SetActive(false); return go; }

	/// <summary>
	/// set runs after Fill, so the test's flags are applied on a fully wired pickup.
	/// </summary>
	static T Pickup<T>(string name, Action<T> set) where T : Component
	{
		T c = Add<T>(Prop(name));
		set(c);
		return c;
	}

	[Fact]
	public void TheHudLoadsTheSavedLivesAndClips()
	{
		PlayerPrefs.SetInt("p1lives", 3);
		PlayerPrefs.SetInt("p1totalClips", 7);
		Level();
		// Saved lives 3 and clips 7 appear as "x3" and "x7", with the paperclips0 art.
		Assert.Equal("x3", sk.livesGUI.text);
		Assert.Equal("x7", sk.PaperClipsTotalGUI.text);
		Assert.Same(sk.paperclips0, sk.paperClipsArt.renderer.material.mainTexture);
	}

	/// <summary>
	/// Overworld 0 shows the HUD by 0.5 s with three pops; overworld 1 keeps it hidden with none.
	/// Both play "moveIn" once.
	/// </summary>
	[Theory]
	[InlineData(0, true, 3)]
	[InlineData(1, false, 0)]
	public void TheHudAppearsAfterHalfASecondWithThreePopsExceptInTheOverworld(int overworld, bool shown, int pops)
	{
		GameObject hud = null;
		PlayerPrefs.SetInt("overworld", overworld);
		Level(() => { hud = Obj("hud"); sk.gameHud = new[] { hud }; });
		Assert.False(hud.activeSelf);
		Host.Run(0.5f);
		Assert.Equal(shown, hud.activeSelf);
		Host.Run(1.6f);
		Assert.Equal(pops, sk.pop.plays);
		Assert.Equal(1, sk.hudParent.GetComponents<iTweenEvent>().First(e => e.tweenName == "moveIn").plays);
	}

	[Fact]
	public void ANewPresentScoresAndSavesItsClip()
	{
		triggerpresent gift = null;
		PlayerPrefs.SetInt("p1totalClips", 4);
		// Clip 2 of level 101, not yet saved, with 4 clips in total.
		Level(() => gift = Pickup<triggerpresent>("gift", p => { p.present = p.collectable = true; p.clipNumber = 2; }));
		Enter(gift.gameObject, dude);
		Host.Frame();
		// Entering destroys the gift, scores 1000 and raises the total to 5, shown with the
		// paperclips01 art.
		Assert.False(gift);
		Assert.Equal("1000", sk.scoreGUI.text);
		Assert.Equal("x5", sk.PaperClipsTotalGUI.text);
		Assert.Same(sk.paperclips01, sk.paperClipsArt.renderer.material.mainTexture);
		Assert.Equal(5, PlayerPrefs.GetInt("p1totalClips"));
		Assert.Equal(1, PlayerPrefs.GetInt("p1clipsLevel101"));
		// The saved flag key joins slot, "clip", clip number and level: "p1" + "clip" + "2" +
		// "101".
		Assert.Equal(1, PlayerPrefs.GetInt("p1clip2101"));
	}

	[Fact]
	public void APresentAlreadyCollectedIsBlueAndScoresWithoutSaving()
	{
		triggerpresent gift = null;
		GameObject bow = null;
		PlayerPrefs.SetInt("p1clip1101", 1);
		Level(() =>
		{
			gift = Pickup<triggerpresent>("gift", p => { p.present = p.collectable = true; p.clipNumber = 1; });
			bow = Prop("bow");
			bow.transform.parent = gift.transform;
		});
		// A clip already saved for this level tints the bow (0, 0.5, 1, 1) at start.
		Assert.Equal(new Color(0, 0.5f, 1, 1), bow.renderer.material.color);
		Enter(gift.gameObject, dude);
		Assert.Equal(1000, sk.score);
		// It still scores 1000 but writes no totals.
		Assert.Equal(0, PlayerPrefs.GetInt("p1totalClips"));
		Assert.Equal(0, PlayerPrefs.GetInt("p1clipsLevel101"));
	}

	[Fact]
	public void CandyScoresAndEveryHundredthGivesALife()
	{
		Level(() => sk.face = new[] { Prop("face") });
		// 98 candies, so the next one makes 99 and the orb after it makes 100.
		sk.buttonsSilver = 98;
		triggerpresent candy = Pickup<triggerpresent>("candy", p => p.candy = true);
		Enter(candy.gameObject, dude);
		Assert.Equal("99", sk.orbsGUI.text);
		Assert.Equal("x5", sk.livesGUI.text);
		// The candy leaves lives at 5 and shows the super-happy face.
		Assert.Same(sk.faceSuperHappy, sk.face[0].renderer.material.mainTexture);
		GameObject parent = Obj("orbHolder");
		Pickup<triggerpresent>("orb", p => p.spaceOrb = true).transform.parent = parent.transform;
		// The orb is entered through the child while its parent is checked for removal.
		Enter(parent.transform.GetChild(0).gameObject, dude);
		Host.Run(1);
		Assert.False(parent);
		Assert.Equal(200, sk.score);
		// Reaching 100 adds a life, shown as "x6" and saved, and the face returns to normal; a 1up
		// then gives 7.
		Assert.Equal("x6", sk.livesGUI.text);
		Assert.Equal(6, PlayerPrefs.GetInt("p1lives"));
		Assert.Same(sk.faceNorm, sk.face[0].renderer.material.mainTexture);
		Enter(Pickup<triggerpresent>("1up", p => p.freeGuy = true).gameObject, dude);
		Assert.Equal(7, sk.lives);
	}

	[Fact]
	public void AHeartRefillsHealthToThreeIconByIcon()
	{
		Level();
		sk.health = 1;
		sk.health2.renderer.enabled = sk.health3.renderer.enabled = false;
		Enter(Pickup<triggerpresent>("heart", p => p.heart = true).gameObject, dude);
		Assert.Equal(3, sk.health);
		// Health is 3 at once, but the third icon only shows after 0.4 s, with three pops in all.
		Assert.False(sk.health3.renderer.enabled);
		Host.Run(0.4f);
		Assert.True(sk.health3.renderer.enabled);
		Assert.Equal(3, sk.pop.plays);
	}

	[Fact]
	public void DamageLandsOnlyWhileTakeDamageIsOn()
	{
		Level();
		sk.health = 3;
		sk.ApplyDamage(1);
		// The first call is ignored; after 1.1 s one of two quick calls lands, and another lands
		// only after 1.1 s more.
		Assert.Equal(3, sk.health);
		Host.Run(1.1f);
		sk.ApplyDamage(1);
		sk.ApplyDamage(1);
		Assert.Equal(2, sk.health);
		Assert.False(sk.health3.renderer.enabled);
		Assert.Equal(1, sk.takeDamageSound.plays);
		Host.Run(1.1f);
		sk.ApplyDamage(1);
		Assert.False(sk.health2.renderer.enabled);
		Assert.True(sk.health1.renderer.enabled);
	}

	[Fact]
	public void AKillZoneCostsALifeAndRespawnsAtTheCheckpoint()
	{
		GameObject zone = null, check = null;
		Level(() =>
		{
			zone = Obj("pit");
			zone.AddComponent<triggerDeath>();
			GameObject spawn = Obj("spawnPoint");
			spawn.AddComponent<LevelSpawn>();
			Obj("uiPop2").AddComponent<AudioSource>();
			check = Obj("flag");
			// The flag sits at x 30.7.
			check.transform.position = new Vector3(30.7f, 2, 1);
			LevelSpawnTrigger t = Add<LevelSpawnTrigger>(check);
			Tween(t.itemToWiggle, "spin");
		});
		Enter(check, dude);
		// Touching the flag sets zpos 1 and saves checkPointSave 1.
		Assert.Equal(1, pc.zpos);
		Assert.Equal(1, PlayerPrefs.GetInt("checkPointSave"));
		pc.transform.position = new Vector3(60, 0, 0);
		sk.health = 3;
		Enter(zone, dude);
		// Entering twice costs only one life: 4 left, shown and saved.
		Enter(zone, dude);
		Assert.Equal("x4", sk.livesGUI.text);
		Assert.Equal(4, PlayerPrefs.GetInt("p1lives"));
		Host.Run(1.1f);
		// The respawn is expected at (30, 2, 1) after 1.1 s, with full health and movement back
		// one second later.
		Assert.Equal(new Vector3(30, 2, 1), pc.transform.position);
		Host.Run(1);
		Assert.Equal(3, sk.health);
		Assert.False(pc.noMoving);
	}

	[Fact]
	public void TheMineKillZoneHurtsOnlyAVulnerablePlayer()
	{
		GameObject zone = null;
		Level(() => { zone = Obj("mine"); zone.AddComponent<triggerDeathMineEdition>(); });
		sk.health = 3;
		Enter(zone, dude);
		// With takeDamage off the mine does nothing; with it on, health drops to 0.
		Assert.Equal(3, sk.health);
		sk.takeDamage = true;
		Enter(zone, dude);
		Assert.Equal(0, sk.health);
	}

	[Fact]
	public void LosingTheLastLifeShowsTheDeathMenuAndResetsLives()
	{
		GameObject menu = null;
		PlayerPrefs.SetInt("p1lives", 1);
		Level(() => { menu = Off("deathMenu"); sk.menuDeath = new[] { menu }; });
		sk.takeDamage = true;
		// One life and a 4-point hit: the death menu shows, the player is disabled, lives reset to
		// 5 in the save, and pausing is blocked.
		sk.ApplyDamage(4);
		Host.Frame();
		Assert.True(menu.activeSelf);
		Assert.False(dude.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("p1lives"));
		Assert.Equal(1, sk.diedSound.plays);
		Assert.False(sk.GameButtonsMenu.canPause);
	}

	[Fact]
	public void DyingInBonusModeShowsTheBonusSummary()
	{
		GameObject summary = null;
		PlayerPrefs.SetInt("bonusMode", 1);
		// Bonus mode on level "801" writes its best under p1pointscore801.
		Level(() => { summary = Off("bonusDone"); sk.bonusComplete = new[] { summary }; }, "801");
		sk.score = 300;
		sk.Candy();
		sk.takeDamage = true;
		sk.ApplyDamage(4);
		// 300 plus the candy is saved as the new best, 400, and lives stay at 5.
		Assert.Equal(400, PlayerPrefs.GetInt("p1pointscore801"));
		Assert.Equal(5, sk.lives);
		Host.Run(1.1f);
		Assert.True(summary.activeSelf);
		Host.Run(1.3f);
		Assert.Equal("1", sk.buttonsBonusENDGUI.text);
		// The summary shows 1.1 s after dying; 1.3 s later it reads "1" and "New Best - 400".
		Assert.Equal("New Best - 400", sk.finalScoreBONUSGUI.text);
	}

	[Fact]
	public void DyingAtTheFinalBossShowsTheBossDeathMenu()
	{
		GameObject menu = null;
		Level(() => { menu = Off("bossDeath"); sk.menuBossDeath = new[] { menu }; });
		// isFinalBoss turns the final hit into the boss death menu after losing one life.
		dude.SendMessage("isFinalBoss");
		sk.takeDamage = true;
		sk.ApplyDamage(4);
		Assert.Equal("x4", sk.livesGUI.text);
		Assert.True(menu.activeSelf);
		Assert.False(dude.activeSelf);
	}

	[Fact]
	public void ReachingTheGoalEndsTheLevelSavesTheBestAndShowsTheSummary()
	{
		GameObject goal = null, menu = null;
		beatLevel end = null;
		PlayerPrefs.SetInt("p1pointscore101", 50);
		Level(() =>
		{
			end = Add<beatLevel>(goal = Obj("goal"));
			// Fireworks start off so the goal can be seen turning them on.
			end.fireworks.SetActive(false);
			menu = Off("complete");
			sk.menulevelComplete = new[] { menu };
		});
		sk.baddiePoint100();
		Enter(goal, dude);
		Assert.True(end.animationTarget.IsPlaying("Take 001"));
		Host.Run(2);
		// By 2 s the 100 points replace the saved best of 50 and "101" is stored as p1justBeat.
		Assert.Equal(100, PlayerPrefs.GetInt("p1pointscore101"));
		Assert.Equal("101", PlayerPrefs.GetString("p1justBeat"));
		Assert.Equal(1, pc.beatLevelSound.plays);
		Host.Run(5);
		Assert.True(end.fireworks.activeSelf);
		Assert.True(pc.endGuy.activeSelf);
		Host.Run(5);
		Assert.True(menu.activeSelf);
		Assert.Equal("0/3", sk.ClipCompleteGUI.text);
		// By 12 s the complete menu shows "0/3" clips and "New Best - 100".
		Assert.Equal("New Best - 100", sk.finalScoreGUI.text);
	}

	[Fact]
	public void TheClosingBossDoorEndsTheLevelKeepingAHigherBest()
	{
		GameObject door = null;
		PlayerPrefs.SetInt("p1pointscore101", 500);
		Level(() => { door = Obj("door"); Add<bossDoor>(door).close = true; sk.menuCompleteButtons = new[] { Off("next") }; });
		// Ten points against a saved best of 500.
		sk.tenPoints();
		Enter(door, dude);
		Assert.True(door.GetComponent<bossDoor>().myDoorAnimation.IsPlaying("close"));
		Host.Run(0.5f);
		Assert.False(pc.keyboardEnabled);
		// Half a second after the door closes, the keyboard is off and howFast is 0.
		Assert.Equal(0, pc.howFast);
		Host.Run(11);
		Assert.Equal(500, PlayerPrefs.GetInt("p1pointscore101"));
		// The higher best is kept, and the final text is plain "10" with the next button shown.
		Assert.Equal("10", sk.finalScoreGUI.text);
		Assert.True(sk.menuCompleteButtons[0].activeSelf);
	}

	[Fact]
	public void AKeyOpensTheBossDoorAndASpaceKeyRaisesTheSteps()
	{
		bossDoor key = null, space = null;
		Level(() =>
		{
			key = Add<bossDoor>(Obj("keyDoor"));
			key.key = true;
			space = Add<bossDoor>(Obj("spaceDoor"));
			space.spaceKey = true;
			// Each step gets the "moveUp" tween the door plays.
			foreach (GameObject step in new[] { space.step1, space.step2, space.step3 }) Tween(step, "moveUp");
			pc.cameraScript.beatTargets = new[] { dude.transform, space.step1.transform };
		});
		Enter(key.gameObject, dude);
		Enter(space.gameObject, dude);
		Host.Frame();
		// Both doors are destroyed once used; the key door opens and drops its blocker, and the
		// space door starts the letterboxed cutscene and raises step3.
		Assert.False(key);
		Assert.True(key.myDoorAnimation.IsPlaying("open"));
		Assert.False(key.blocker.activeSelf);
		Assert.False(space);
		Assert.True(pc.letterbox.renderer.enabled);
		Assert.True(pc.noMoving);
		Assert.Equal(1, space.step3.GetComponent<iTweenEvent>().plays);
		// Fill named the door's field prop "keyDoor.keyPoof", so the count of 2 means that prop
		// plus one more object whose name starts the same way.
		Assert.Equal(2, GameObject.FindObjectsOfType(typeof(GameObject)).Count(o => o.name.StartsWith("keyDoor.keyPoof")));
	}

	[Fact]
	public void PowerUpPickupsChangeFormAndFuelOnlyTheFuelOneIsUsedUp()
	{
		Level();
		powerUps jet = Pickup<powerUps>("jetPickup", p => p.powerUpType = 7);
		powerUps fuel = Pickup<powerUps>("fuelPickup", p => p.powerUpType = 10);
		Enter(jet.gameObject, dude);
		Enter(fuel.gameObject, dude);
		Host.Frame();
		Assert.True(pc.jetpackDude.activeSelf);
		// The jet pickup stays in the scene while the fuel one is destroyed, and the fuel gauge
		// shows.
		Assert.True(jet);
		Assert.False(fuel);
		Assert.True(pc.canJet);
		Assert.True(pc.fuelParent.activeSelf);
	}

	[Fact]
	public void FuelStaysAndPowerDownTurnsTheSnowBackOn()
	{
		// The snow prop is found by name after the power-down.
		Level(() => Prop("snow"));
		triggerpresent fuel = Pickup<triggerpresent>("fuel", p => p.fuel = true);
		triggerpresent down = Pickup<triggerpresent>("down", p => p.powerDown = p.snowSwitchOn = true);
		Enter(fuel.gameObject, dude);
		Assert.True(pc.canJet);
		Enter(down.gameObject, dude);
		Host.Frame();
		// The fuel present stays; the power-down is removed, turns snow on and leaves guyToFlip on
		// boxBase.
		Assert.True(fuel);
		Assert.False(down);
		Assert.True(GameObject.Find("snow").particleEmitter.emit);
		Assert.Same(pc.boxBase, pc.guyToFlip);
		fuel.SendMessage("altLight");
		// altLight swaps the normal light for the alternate one.
		Assert.False(fuel.lightNorm.activeSelf);
		Assert.True(fuel.lightAlt.activeSelf);
	}

	[Fact]
	public void AGiftBoxOpensOnceForTenPointsAndABouncerAlwaysBounces()
	{
		present box = null;
		Level(() => { box = Add<present>(Prop("box")); box.bouncer = true; Tween(box.itemToWiggle, "pop"); });
		Enter(box.gameObject, dude);
		Assert.Equal("10", sk.scoreGUI.text);
		Assert.True(box.animationTarget.IsPlaying("open"));
		// Particles start 0.3 s after opening, and the bounce lifts the player.
		Assert.False(box.OpenParts.particleEmitter.emit);
		Host.Run(0.3f);
		Assert.True(box.OpenParts.particleEmitter.emit);
		Assert.True(pc.transform.position.y > 0);
		// A second touch scores nothing, and a box flagged isUsed still opens without points;
		// growSound plays three times in all.
		Enter(box.gameObject, dude);
		present opened = Add<present>(Prop("opened"));
		opened.SendMessage("isUsed");
		Enter(opened.gameObject, dude);
		Assert.True(opened.animationTarget.IsPlaying("open"));
		Assert.Equal(10, sk.score);
		Assert.Equal(3, box.growSound.plays);
	}

	[Fact]
	public void CurrencySpendsOnlyWhatTheBalanceCovers()
	{
		CurrencyTracker bank = null;
		PlayerPrefs.SetInt("currency", 2);
		Host.Layout(() => bank = Add<CurrencyTracker>(Obj("bank")));
		Host.Frame();
		Assert.Equal("2", bank.currencyGUI.text);
		bank.SendMessage("add5");
		bank.SendMessage("spend10");
		// add5 makes 7, spend10 is refused and spend3 leaves 4, in both the text and the save.
		Assert.Equal("7", bank.currencyGUI.text);
		Assert.Equal(7, PlayerPrefs.GetInt("currency"));
		bank.SendMessage("spend3");
		Assert.Equal("4", bank.currencyGUI.text);
		Assert.Equal(4, PlayerPrefs.GetInt("currency"));
	}

	[Fact]
	public void ALockedShopItemIsBoughtThroughThePopupWhenTheCashCovers()
	{
		lockItems item = null, popup = null;
		PlayerPrefs.SetInt("currency", 30);
		Host.Layout(() =>
		{
			item = Add<lockItems>(Prop("item3"));
			item.itemNumber = 3;
			item.cost = 25;
			popup = Add<lockItems>(Prop("popup"));
			// Item and popup share one confirm object; the item reaches the popup through
			// puConfirm.
			item.popupConfirm = popup.popupConfirm = popup.gameObject;
			item.puConfirm = popup;
			popup.guyFace = Add<faceAnimations>(Obj("guy"));
			Tween(popup.gameObject, "pop");
			popup.gameObject.SetActive(false);
		});
		Host.Frame();
		item.SendMessage("selecyItem");
		Assert.True(popup.gameObject.activeSelf);
		// Selecting shows the popup with the cost, 25.
		Assert.Equal("25", item.confirmText.text);
		popup.SendMessage("unlockItem");
		// 30 minus 25 leaves 5, saves item3 as bought, hides the item and plays oooh.
		Assert.Equal(5, PlayerPrefs.GetInt("currency"));
		Assert.Equal("5", popup.currencyGUI.text);
		Assert.Equal(1, PlayerPrefs.GetInt("item3"));
		Assert.False(item.renderer.enabled);
		Assert.False(popup.gameObject.activeSelf);
		Assert.Equal(1, popup.guyFace.ooohSound.plays);
		popup.gameObject.SetActive(true);
		popup.SendMessage("unlockItem");
		// A second buy with 5 left is refused and plays frown.
		Assert.Equal(5, PlayerPrefs.GetInt("currency"));
		Assert.Equal(1, popup.guyFace.frownSound.plays);
		popup.SendMessage("closePUConfrim");
		Assert.False(popup.gameObject.activeSelf);
	}

	[Fact]
	public void DeletingOneSaveSlotLeavesTheOthers()
	{
		deleteProfile del = null;
		foreach (string p in new[] { "player1", "player2" })
		{
			PlayerPrefs.SetInt(p + "lives", 3);
			PlayerPrefs.SetInt(p + "pointscore101", 500);
			PlayerPrefs.SetInt(p + "totalClips", 9);
			PlayerPrefs.SetInt(p + "clip2803", 1);
			PlayerPrefs.SetInt(p + "BN1002", 1);
		}
		Host.Layout(() => del = Obj("delete").AddComponent<deleteProfile>());
		del.player = "player2";
		// The coroutine's effects are checked at once, with no frame run.
		del.StartCoroutine(del.deletePlayer());
		Assert.Contains("calling delete for player2", Host.log);
		foreach (string k in new[] { "lives", "pointscore101", "totalClips", "clip2803", "BN1002" })
		{
			Assert.False(PlayerPrefs.HasKey("player2" + k));
			Assert.True(PlayerPrefs.HasKey("player1" + k));
		}
	}

	static progressParent Row(string level, int required)
	{
		progressParent row = Add<progressParent>(Prop("row" + level));
		row.gotoLevel = row.levelName = level;
		row.paperClipsRequired = required;
		// levelText is a Prop from Fill, which has no TextMesh, so one is added.
		row.levelText.AddComponent<TextMesh>();
		return row;
	}

	[Fact]
	public void LevelRowsShowLockedIncompleteOrTheirBest()
	{
		progressParent locked = null, open = null, fresh = null;
		PlayerPrefs.SetString("player", "p1");
		PlayerPrefs.SetInt("p1totalClips", 5);
		PlayerPrefs.SetInt("p1clipsLevel102", 2);
		PlayerPrefs.SetInt("p1pointscore102", 700);
		PlayerPrefs.SetInt("p1BN102", 1);
		Host.Layout(() => { locked = Row("103", 10); open = Row("102", 3); fresh = Row("101", 0); });
		Host.Frame();
		// 5 clips against 10 required: locked text, alternate bar art and no button.
		Assert.Equal("Locked \n Requires 10 Paperclips", locked.levelText.GetComponent<TextMesh>().text);
		Assert.Same(locked.AltBar, locked.barArt.renderer.material.mainTexture);
		Assert.False(locked.button.activeSelf);
		Assert.Equal("102", open.levelText.GetComponent<TextMesh>().text);
		// Level 102 shows its 2 clips, its best of 700 and, with p1BN102 set, buttonTexture; 101
		// with no save reads "Incomplete".
		Assert.Same(open.paperclips02, open.paperClipsArt.renderer.material.mainTexture);
		Assert.Equal("High Score - 700", open.highScoreGUI.text);
		Assert.Same(open.buttonTexture, open.button.renderer.material.mainTexture);
		Assert.Equal("Incomplete", fresh.highScoreGUI.text);
	}

	[Fact]
	public void TheWorldTotalShowsThePlayersClips()
	{
		worldTotals total = null;
		PlayerPrefs.SetString("player", "p1");
		PlayerPrefs.SetInt("p1totalClips", 12);
		Host.Layout(() => total = Add<worldTotals>(Obj("total")));
		Host.Frame();
		// The total reads as the saved clips over 50.
		Assert.Equal("12/50", total.PaperClipsTotalGUI.text);
	}

	[Fact]
	public void TheScoreSaverSumsTheNumberedBests()
	{
		scoreSaver saver = null;
		PlayerPrefs.SetInt("pointscore1", 100);
		PlayerPrefs.SetInt("pointscore4", 20);
		PlayerPrefs.SetInt("pointscore17", 3);
		PlayerPrefs.SetInt("pointscore-95", 4);
		Host.Layout(() => saver = Obj("saver").AddComponent<scoreSaver>());
		Host.Frame();
		Assert.Equal(120, saver.c1);
		// The expected values match 100 + 20 = 120 for c1 and 100 + 20 + 3 + 4 = 127 for
		// cCombined.
		Assert.Equal(127, saver.cCombined);
	}

	static appearAfterX Helper(string level)
	{
		appearAfterX a = Add<appearAfterX>(Obj("helper" + level));
		a.level = level;
		// Each helper both shows a message and removes its junk.
		a.showMessage = a.removeSomething = true;
		return a;
	}

	[Fact]
	public void HelpersAppearForAJustBeatenOrScoredLevel()
	{
		appearAfterX beat = null, scored = null, none = null;
		PlayerPrefs.SetString("player", "p1");
		PlayerPrefs.SetString("p1justBeat", "102");
		PlayerPrefs.SetInt("p1pointscore101", 10);
		Level(() => { beat = Helper("102"); scored = Helper("101"); none = Helper("103"); });
		Enter(beat.gameObject, dude);
		Host.Run(0.2f);
		// Only the beaten level's helper is entered; the scored level's helper appears on its own,
		// and level 103, with neither, keeps its junk.
		Assert.True(beat.helper.activeSelf);
		Assert.True(beat.helper_message.activeSelf);
		Assert.False(beat.junkToRemove.activeSelf);
		Assert.True(scored.helper.activeSelf);
		Assert.False(scored.junkToRemove.activeSelf);
		Assert.False(none.helper.activeSelf);
		Assert.True(none.junkToRemove.activeSelf);
	}

	[Fact]
	public void TheBonusPanelOpensTheGamesTheButtonTotalReaches()
	{
		miniGameUI ui = null;
		PlayerPrefs.SetString("player", "p1");
		PlayerPrefs.SetInt("p1buttonTotal", 20);
		PlayerPrefs.SetInt("p1pointscore802", 640);
		Host.Layout(() => ui = Add<miniGameUI>(Obj("bonusPanel")));
		// Checked straight after layout, with no frame: bar 1 and bar 2's best of 640 show, bar 3
		// stays hidden at 20 buttons.
		Assert.False(ui.questions.activeSelf);
		Assert.True(ui.bonus1bar.activeSelf);
		Assert.Equal("High Score 0", ui.score1GUI.text);
		Assert.Equal("High Score 640", ui.score2GUI.text);
		Assert.False(ui.bonus3bar.activeSelf);
	}

	[Fact]
	public void TheStartTriggerPutsThePlayerAtTheSpawnPoint()
	{
		GameObject start = null, spawn = null;
		Level(() =>
		{
			spawn = Obj("spawnPoint");
			spawn.transform.position = new Vector3(-5, 3, 0);
			spawn.AddComponent<LevelSpawn>();
			start = Obj("start");
			start.AddComponent<startTrigger>();
		});
		// spawnStuff runs before the start trigger so it has a spawn point to move to.
		spawn.SendMessage("spawnStuff");
		Enter(start, dude);
		Assert.Equal(new Vector3(-5, 3, 0), pc.transform.position);
	}

	[Fact]
	public void AutoTextTypesOneLetterPerTickAndRestartsOnWriteText()
	{
		autoText t = null;
		Host.Layout(() => { t = Add<autoText>(Obj("tut")); t.Text = "Hi"; t.additionalLines = new[] { "go" }; });
		Host.Run(0.1f);
		// "Hi" is typed by 0.1 s and the extra line follows by 0.4 s.
		Assert.Equal("Hi", t.wordsTEXT.text);
		Host.Run(0.3f);
		Assert.Equal("Hi\ngo", t.wordsTEXT.text);
		t.SendMessage("WriteText", "Yo");
		// WriteText clears the text and plays the sound once; "Yo" is complete 0.2 s later.
		Assert.Equal("", t.wordsTEXT.text);
		Assert.Equal(1, t.tutorialSound.plays);
		Host.Run(0.2f);
		Assert.Equal("Yo", t.wordsTEXT.text);
	}
}
