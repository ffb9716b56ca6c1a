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

	void Level(Action more = null, string level = "101")
	{
		PlayerPrefs.SetString("player", "p1");
		PlayerPrefs.SetString("gotoLevel", level);
		Host.Layout(() => { pc = Player(); sk = pc.scoring; dude = pc.gameObject; more?.Invoke(); });
		Host.Frame();
	}

	static GameObject Off(string name) { GameObject go = Obj(name); go.SetActive(false); return go; }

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
		Assert.Equal("x3", sk.livesGUI.text);
		Assert.Equal("x7", sk.PaperClipsTotalGUI.text);
		Assert.Same(sk.paperclips0, sk.paperClipsArt.renderer.material.mainTexture);
	}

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
		Level(() => gift = Pickup<triggerpresent>("gift", p => { p.present = p.collectable = true; p.clipNumber = 2; }));
		Enter(gift.gameObject, dude);
		Host.Frame();
		Assert.False(gift);
		Assert.Equal("1000", sk.scoreGUI.text);
		Assert.Equal("x5", sk.PaperClipsTotalGUI.text);
		Assert.Same(sk.paperclips01, sk.paperClipsArt.renderer.material.mainTexture);
		Assert.Equal(5, PlayerPrefs.GetInt("p1totalClips"));
		Assert.Equal(1, PlayerPrefs.GetInt("p1clipsLevel101"));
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
		Assert.Equal(new Color(0, 0.5f, 1, 1), bow.renderer.material.color);
		Enter(gift.gameObject, dude);
		Assert.Equal(1000, sk.score);
		Assert.Equal(0, PlayerPrefs.GetInt("p1totalClips"));
		Assert.Equal(0, PlayerPrefs.GetInt("p1clipsLevel101"));
	}

	[Fact]
	public void CandyScoresAndEveryHundredthGivesALife()
	{
		Level(() => sk.face = new[] { Prop("face") });
		sk.buttonsSilver = 98;
		triggerpresent candy = Pickup<triggerpresent>("candy", p => p.candy = true);
		Enter(candy.gameObject, dude);
		Assert.Equal("99", sk.orbsGUI.text);
		Assert.Equal("x5", sk.livesGUI.text);
		Assert.Same(sk.faceSuperHappy, sk.face[0].renderer.material.mainTexture);
		GameObject parent = Obj("orbHolder");
		Pickup<triggerpresent>("orb", p => p.spaceOrb = true).transform.parent = parent.transform;
		Enter(parent.transform.GetChild(0).gameObject, dude);
		Host.Run(1);
		Assert.False(parent);
		Assert.Equal(200, sk.score);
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
			check.transform.position = new Vector3(30.7f, 2, 1);
			LevelSpawnTrigger t = Add<LevelSpawnTrigger>(check);
			Tween(t.itemToWiggle, "spin");
		});
		Enter(check, dude);
		Assert.Equal(1, pc.zpos);
		Assert.Equal(1, PlayerPrefs.GetInt("checkPointSave"));
		pc.transform.position = new Vector3(60, 0, 0);
		sk.health = 3;
		Enter(zone, dude);
		Assert.Equal("x4", sk.livesGUI.text);
		Assert.Equal(4, PlayerPrefs.GetInt("p1lives"));
		Host.Run(1.1f);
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
		Level(() => { summary = Off("bonusDone"); sk.bonusComplete = new[] { summary }; }, "801");
		sk.score = 300;
		sk.Candy();
		sk.takeDamage = true;
		sk.ApplyDamage(4);
		Assert.Equal(400, PlayerPrefs.GetInt("p1pointscore801"));
		Assert.Equal(5, sk.lives);
		Host.Run(1.1f);
		Assert.True(summary.activeSelf);
		Host.Run(1.3f);
		Assert.Equal("1", sk.buttonsBonusENDGUI.text);
		Assert.Equal("New Best - 400", sk.finalScoreBONUSGUI.text);
	}

	[Fact]
	public void DyingAtTheFinalBossShowsTheBossDeathMenu()
	{
		GameObject menu = null;
		Level(() => { menu = Off("bossDeath"); sk.menuBossDeath = new[] { menu }; });
		dude.SendMessage("isFinalBoss");
		sk.takeDamage = true;
		sk.ApplyDamage(4);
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
			end.fireworks.SetActive(false);
			menu = Off("complete");
			sk.menulevelComplete = new[] { menu };
		});
		sk.baddiePoint100();
		Enter(goal, dude);
		Assert.True(end.animationTarget.IsPlaying("Take 001"));
		Host.Run(2);
		Assert.Equal(100, PlayerPrefs.GetInt("p1pointscore101"));
		Assert.Equal("101", PlayerPrefs.GetString("p1justBeat"));
		Assert.Equal(1, pc.beatLevelSound.plays);
		Host.Run(5);
		Assert.True(end.fireworks.activeSelf);
		Assert.True(pc.endGuy.activeSelf);
		Host.Run(5);
		Assert.True(menu.activeSelf);
		Assert.Equal("0/3", sk.ClipCompleteGUI.text);
		Assert.Equal("New Best - 100", sk.finalScoreGUI.text);
	}

	[Fact]
	public void TheClosingBossDoorEndsTheLevelKeepingAHigherBest()
	{
		GameObject door = null;
		PlayerPrefs.SetInt("p1pointscore101", 500);
		Level(() => { door = Obj("door"); Add<bossDoor>(door).close = true; sk.menuCompleteButtons = new[] { Off("next") }; });
		sk.tenPoints();
		Enter(door, dude);
		Assert.True(door.GetComponent<bossDoor>().myDoorAnimation.IsPlaying("close"));
		Host.Run(0.5f);
		Assert.False(pc.keyboardEnabled);
		Assert.Equal(0, pc.howFast);
		Host.Run(11);
		Assert.Equal(500, PlayerPrefs.GetInt("p1pointscore101"));
		Assert.Equal("10", sk.finalScoreGUI.text);
		Assert.True(sk.menuCompleteButtons[0].activeSelf);
	}
}
