/*
 * Drives separate game scripts through the shared GameTest host, one test each. Every test builds
 * its objects inside Host.Layout, then advances the game with Host.Frame or Host.Run and fires
 * trigger callbacks with Enter and Exit. It then checks the positions, flags, tween plays and
 * PlayerPrefs values that result. Where a delay matters, the run is split just before and just
 * after the expected moment.
 */
using UnityEngine;
using Xunit;

// The classes and members the game was missing, each reached through the script that uses it.
public class MissingClassesTests : GameTest
{
	/// <summary>
	/// Set inside each Layout lambda, so later assertions can reach the player that the layout
	/// made.
	/// </summary>
	PlatformController pc;

	[Fact]
	public void ZoomZoneZoomsCam2OutWhileThePlayerIsInside()
	{
		GameObject zone = null;
		Host.Layout(() => { pc = Player(); zone = Obj("zone"); zone.AddComponent<camZoomtrigger>(); });
		Host.Frame();
		// This starting position is the baseline that the zoom moves along z and then restores.
		Assert.Equal(new Vector3(-3, 5, -30), pc.cam2.transform.position);
		Enter(zone, pc.gameObject);
		Host.Frame();
		Assert.Equal(-80, pc.cam2.transform.position.z);
		Exit(zone, pc.gameObject);
		Host.Frame();
		Assert.Equal(-30, pc.cam2.transform.position.z);
	}

	[Fact]
	public void RespawnStopsCam2FollowingUntilThePlayerIsBack()
	{
		// The spawn point's x of -20 is what the camera's x is checked against once the player is
		// back.
		Host.Layout(() => { pc = Player(); Obj("spawnPoint").transform.position = new Vector3(-20, 0, 0); });
		Host.Frame();
		pc.transform.position = new Vector3(40, 0, 0);
		pc.scoring.takeDamage = true;
		pc.scoring.health = 1;
		pc.scoring.ApplyDamage(1);
		Host.Run(0.5f);
		// Half a second after the fatal hit, cam2 still holds the -3 it had with the player at the
		// origin, so it has not followed the player's jump to x 40.
		Assert.Equal(-3, pc.cam2.transform.position.x);
		Host.Run(0.6f);
		// After 1.1 s in all, cam2 is at -23, which is the spawn x of -20 plus the same -3 offset.
		Assert.Equal(-23, pc.cam2.transform.position.x);
	}

	[Fact]
	public void CostumePickupsChangeThePlayersForm()
	{
		GameObject sub = null, dragon = null;
		Host.Layout(() =>
		{
			pc = Player();
			sub = Obj("sub"); Add<triggerpresent>(sub).submarine = true;
			dragon = Obj("dragonPickup"); Add<triggerpresent>(dragon).dragonCustume = true;
		});
		Host.Frame();
		Enter(sub, pc.gameObject);
		Assert.True(pc.submarine.activeSelf);
		// The submarine pickup also switches on coptor and zeroes world gravity, on top of showing
		// the submarine model.
		Assert.True(pc.coptor);
		Assert.Equal(Vector3.zero, Physics.gravity);
		Enter(dragon, pc.gameObject);
		Assert.True(pc.dragon.activeSelf);
		// Taking the dragon pickup while in the submarine swaps one form for the other and makes
		// dragBase the object that is flipped.
		Assert.False(pc.submarine.activeSelf);
		Assert.Same(pc.dragBase, pc.guyToFlip);
	}

	[Fact]
	public void PortalMovesThePlayerToItsDestinationHalfASecondLater()
	{
		GameObject door = null, there = null;
		Host.Layout(() =>
		{
			pc = Player();
			there = Obj("there");
			there.transform.position = new Vector3(50, 3, 2);
			// port2 picks the second entry here, so the player is expected at "there" and not at
			// "one".
			pc.portLocations = new[] { Obj("one"), there };
			door = Obj("portal");
			door.AddComponent<portal>().port2 = true;
			Tween(Obj("Fader"), "quickFadeOut", "quickFadeIn");
		});
		Host.Frame();
		Enter(door, pc.gameObject);
		// 0.44 s and then a further 0.06 s bracket the half-second delay: the player has not moved
		// before it and has arrived right at it.
		Host.Run(0.44f);
		Assert.Equal(Vector3.zero, pc.transform.position);
		Host.Run(0.06f);
		Assert.Equal(new Vector3(50, 3, 2), pc.transform.position);
		// zpos takes the destination's z of 2.
		Assert.Equal(2, pc.zpos);
	}

	[Fact]
	public void BackInTheInGameOptionsReturnsToThePauseMenu()
	{
		ezButtonsInGame buttons = null;
		Host.Layout(() =>
		{
			pc = Player();
			buttons = pc.scoring.GameButtonsMenu;
			optionsSelect options = Add<optionsSelect>(Obj("options"));
			options.selectedObject = new[] { Obj("row0") };
			options.method = new[] { "resUp" };
			options.pauseScript = buttons;
		});
		Host.Frame();
		// startBack pressed while the options screen is open returns to the pause menu, so time
		// stays frozen at scale 0.
		Host.SetButton("startBack", true);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(buttons.pauseScript.menuPause.activeSelf);
	}

	[Fact]
	public void TheTwentiethValentineHeartOpensTheEndDoor()
	{
		vday_endDoor door = null;
		Host.Layout(() => { pc = Player(); door = Add<vday_endDoor>(Obj("enddoor")); });
		Host.Frame();
		// The door opens only on the twentieth heart, and the player is frozen from that moment.
		for (int i = 0; i < 20; i++) pc.SendMessage("vheart");
		Assert.True(door.doorAnimation.IsPlaying("open"));
		Assert.True(pc.noMoving);
		Host.Run(1);
		Assert.False(door.blocker.activeSelf);
		// The blocker clears after 1 s, and the player can move again by 2.6 s.
		Host.Run(1.6f);
		Assert.False(pc.noMoving);
	}

	[Fact]
	public void UnlockingAWorldUnlocksItsWarpButton()
	{
		GameObject trigger = null;
		worldWarpButton button = null;
		// Progress keys are prefixed with this player name, which is why the unlock lands under
		// "player1worldUnlocked2".
		PlayerPrefs.SetString("player", "player1");
		Host.Layout(() =>
		{
			pc = Player();
			button = Add<worldWarpButton>(Obj("warp2"));
			Tween(button.gameObject, "pop");
			trigger = Obj("unlock2");
			unlockWorld unlock = trigger.AddComponent<unlockWorld>();
			unlock.world = 2;
			unlock.gamePadScript = button;
		});
		Enter(trigger, pc.gameObject);
		Assert.False(button.lockedArt.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("player1worldUnlocked2"));
	}

	[Fact]
	public void AnOwnedShopItemPutsItsCostumePieceOnOrTakesItOff()
	{
		lockItems wear = null, takeOff = null;
		costumeselector selector = null;
		// Both items are marked owned. Item 5 turns the third costume on and item 6 turns it off,
		// so the calls are checked in that order.
		PlayerPrefs.SetInt("item5", 1);
		PlayerPrefs.SetInt("item6", 1);
		Host.Layout(() =>
		{
			selector = Obj("selector").AddComponent<costumeselector>();
			selector.costumes = new[] { Obj("c1"), Obj("c2"), Obj("c3") };
			selector.costumes[2].SetActive(false);
			wear = Add<lockItems>(Prop("item5"));
			wear.itemNumber = 5;
			wear.selector = selector;
			takeOff = Add<lockItems>(Prop("item6"));
			takeOff.itemNumber = 6;
			takeOff.selector = selector;
		});
		Host.Frame();
		wear.selecyItem();
		Assert.True(selector.costumes[2].activeSelf);
		takeOff.selecyItem();
		Assert.False(selector.costumes[2].activeSelf);
	}

	[Fact]
	public void TheBoss2CutsceneIntroducesTheBossAndFillsItsHealth()
	{
		GameObject trigger = null;
		boss2 boss = null;
		Host.Layout(() =>
		{
			pc = Player();
			boss = Add<boss2>(Obj("boss2"));
			Tween(boss.healthBar, "fill");
			boss.healthSetUp.SetActive(false);
			trigger = Obj("cutscene");
			triggerCutscene cut = Add<triggerCutscene>(trigger);
			cut.cut2 = cut.cinematic = cut.needsMusic = true;
			cut.bossScript = boss;
		});
		Enter(trigger, pc.gameObject);
		Assert.True(boss.animationTarget.IsPlaying("intro"));
		Assert.True(boss.healthSetUp.activeSelf);
		// The health bar's fill tween has played exactly once 2 s into the cutscene.
		Host.Run(2);
		Assert.Equal(1, boss.healthBar.GetComponent<iTweenEvent>().plays);
	}

	[Fact]
	public void TheFinalBossCutsceneIntroducesTheBossThenIdlesIt()
	{
		GameObject trigger = null;
		boss4 boss = null;
		Host.Layout(() =>
		{
			pc = Player();
			boss = Add<boss4>(Obj("boss4"));
			Tween(boss.healthBar, "fill");
			trigger = Obj("cutscene");
			triggerCutsceneboss4 cut = Add<triggerCutsceneboss4>(trigger);
			cut.cut2 = cut.cinematic = cut.needsMusic = true;
			cut.bossScript = boss;
		});
		Enter(trigger, pc.gameObject);
		Assert.True(boss.animationTarget.IsPlaying("intro"));
		// By 3 s the intro has handed over to the idle animation.
		Host.Run(3);
		Assert.True(boss.animationTarget.IsPlaying("idle"));
		Assert.Equal(1, boss.healthBar.GetComponent<iTweenEvent>().plays);
	}

	[Fact]
	public void TheFireSwitchHoldsTheMiniBossForTheFireCutscene()
	{
		GameObject fireSwitch = null;
		BossMiniC1 boss = null;
		Host.Layout(() =>
		{
			pc = Player();
			boss = Add<BossMiniC1>(Obj("miniBoss"));
			boss.transform.position = new Vector3(30, 0, 0);
			bossRockBlock block = Add<bossRockBlock>(Obj("rockBlock"));
			block.boss = boss.gameObject;
			fireSwitch = Obj("mushroom");
			bossFireSwitch sw = Add<bossFireSwitch>(fireSwitch);
			sw.actionScript = block.gameObject;
			Tween(sw.itemToWiggle, "mushpop");
		});
		Host.Frame();
		Enter(fireSwitch, pc.gameObject);
		// The boss's x is sampled right after the switch. It must stay unchanged through 2.9 s and
		// be smaller by 3.1 s.
		float stopped = boss.transform.position.x;
		Host.Run(2.9f);
		Assert.Equal(stopped, boss.transform.position.x);
		Host.Run(0.2f);
		Assert.True(boss.transform.position.x < stopped);
	}

	[Fact]
	public void SnowballsRelayedToBoogersTakeItDownForPoints()
	{
		GameObject part = null;
		boogers enemy = null;
		Host.Layout(() =>
		{
			pc = Player();
			enemy = Add<boogers>(Obj("boogers"));
			Tween(enemy.gameObject, "shrink");
			part = Obj("head", enemy.gameObject);
			part.AddComponent<sendMessgeUp>().script = enemy;
		});
		Host.Frame();
		// Each snowball sent to the child part reaches the enemy through sendMessgeUp, and each
		// one plays the hit sound once.
		for (int i = 0; i < 3; i++) part.SendMessage("snowball", 1);
		Assert.Equal(3, enemy.baddieHitSound.plays);
		Host.Run(0.5f);
		// Half a second after the third hit the enemy has been destroyed, and 100 points have been
		// added.
		Assert.False(enemy);
		Assert.Equal(100, pc.scoring.score);
	}
}
