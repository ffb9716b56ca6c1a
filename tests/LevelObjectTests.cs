/*
 * Builds small level scenes, fires trigger contacts with Enter and Exit, advances time with
 * Host.Frame and Host.Run, then checks positions, active flags, tween play counts, sound plays and
 * log lines. Level creates the player's controller before the builder runs, so builders can parent
 * objects to the player or set its fields, and then runs one frame so start-up behaviour has
 * happened before the test acts. Clone, Plays and Count read results by clone name, event name or
 * tag. Timed checks bracket each deadline from both sides, for example 3.96 seconds and then 0.06
 * more for a four-second delay.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

// Level objects and triggers, each started as the level starts it.
public class LevelObjectTests : GameTest
{
	/// <summary>
	/// Set by each Level call; dude and camPos read through it, so they throw until Level has run.
	/// </summary>
	PlatformController pc;
	GameObject dude { get { return pc.gameObject; } }
	Vector3 camPos { get { return pc.cam2.transform.position; } }

	/// <summary>
	/// The player is made first inside the layout so build can use pc and dude; the trailing frame
	/// lets start-up code run, which checks made straight after Level rely on, such as a lift
	/// already hidden.
	/// </summary>
	void Level(Action build) { Host.Layout(() => { pc = Player(); build(); }); Host.Frame(); }

	/// <summary>
	/// A non-player object with a collider and the given tag, used to show that a trigger ignores
	/// anything but the player or reacts only to one tag, such as "torpedo".
	/// </summary>
	static GameObject Other(string tag) { GameObject g = Obj("other", tag: tag); g.AddComponent<Collider>(); return g; }

	static T Trig<T>(string name) where T : Component { return Add<T>(Obj(name)); }

	/// <summary>
	/// Counts how many times the named tween event on the object was played, so tests check that a
	/// tween started without waiting for it to finish.
	/// </summary>
	static int Plays(GameObject go, string name) { return iTweenEvent.GetEvent(go, name).plays; }

	/// <summary>
	/// Unity names instantiated copies with a "(Clone)" suffix; Find returns null when none exists,
	/// which the Assert.Null checks use to show nothing has spawned yet.
	/// </summary>
	static GameObject Clone(string name) { return GameObject.Find(name + "(Clone)"); }

	/// <summary>
	/// Counts the active objects carrying the tag, which is how spawned platforms and twinkles are
	/// counted.
	/// </summary>
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	/// <summary>
	/// The tag is set on the prefab itself so that copies made from it can be counted with Count.
	/// </summary>
	static GameObject Tagged(string name, string tag) { GameObject p = Host.Prefab(name); p.tag = tag; return p; }

	/// <summary>
	/// A named object with a collider and an optional tag, used as a target for breakers and as the
	/// base of physics bodies.
	/// </summary>
	static GameObject Block(string name, string tag = null)
	{
		GameObject b = Obj(name, tag: tag);
		b.AddComponent<Collider>();
		return b;
	}

	[Fact]
	public void ABoltBreaksABlockForTwentyPoints()
	{
		// The first Enter argument is the object whose trigger handler runs; the second is the
		// object entering it.
		GameObject block = null, shot = null;
		Level(() =>
		{
			block = Block("block");
			Add<blockBreak>(block).particlePoof = Host.Prefab("poof");
			shot = Obj("bolt");
			Add<bolt>(shot);
			Prop("boomSound2");
		});
		// Points and the poof appear at once, but the block only disappears after a short run,
		// because Unity destroys objects at the end of a frame.
		Enter(shot, block);
		Assert.Equal(20, pc.scoring.score);
		Assert.NotNull(Clone("poof"));
		Host.Run(0.1f);
		// Assert.False on a destroyed object relies on Unity's bool conversion, which is false
		// once it has been destroyed.
		Assert.False(block);
	}

	[Fact]
	public void AMineBlastBreaksABlockFourSecondsLater()
	{
		GameObject block = null, mine = null;
		Level(() =>
		{
			block = Block("block");
			Add<blockBreak>(block).particlePoof = Host.Prefab("poof");
			mine = Obj("mine");
			Add<mineExposion>(mine);
		});
		// Nothing breaks up to 3.96 seconds; by 4.02 the poof exists while the block is still
		// there, and 0.2 seconds later the block is gone.
		Enter(mine, block);
		Host.Run(3.96f);
		Assert.Null(Clone("poof"));
		Host.Run(0.06f);
		Assert.NotNull(Clone("poof"));
		Assert.True(block);
		Host.Run(0.2f);
		Assert.False(block);
	}

	[Fact]
	public void ASnowballBreaksACrateIntoAnOrb()
	{
		GameObject box = null, ball = null;
		Level(() =>
		{
			box = Block("crate", "breakBlock");
			// The crate sits at (3, 1, 0) so the orb's spawn point can be checked against it; a
			// one-item orb array leaves only one prefab to spawn.
			box.transform.position = new Vector3(3, 1, 0);
			Add<crate>(box).orb = new[] { Host.Prefab("orb") };
			Tween(box, "pop");
			ball = Obj("snowball");
			Add<snowball>(ball);
			Prop("boomSound");
		});
		Enter(ball, box);
		Assert.Equal(1, Plays(box, "pop"));
		Assert.NotNull(Clone("crate.explosion"));
		Host.Run(0.16f);
		Assert.Equal(new Vector3(3, 1, 0), Clone("orb").transform.position);
		Assert.False(box);
	}

	[Fact]
	public void TheBuggyBreaksACrateAndSpins()
	{
		buggyCrateTrigger box = null;
		Level(() =>
		{
			box = Trig<buggyCrateTrigger>("box");
			box.orb = new[] { Host.Prefab("orb") };
			Tween(box.gameObject, "pop");
			Prop("boomSound");
		});
		// Entering the box as the player counts as the buggy hitting it: one log line, one boom
		// sound, one spin on pc.buggy and no damage, then the orb and the box's removal 0.16
		// seconds later.
		Enter(box.gameObject, dude);
		Assert.Contains("hit box trigger with the buggy", Host.log);
		Assert.Equal(1, GameObject.Find("boomSound").audio.plays);
		Assert.Equal(1, Plays(pc.buggy, "spin"));
		Assert.Equal(0, box.damage);
		Host.Run(0.16f);
		Assert.NotNull(Clone("orb"));
		Assert.False(box);
	}

	[Fact]
	public void AHeadHitFlipsTheSwitchAndItsWheel()
	{
		GameObject head = null;
		onOff sw = null;
		Level(() =>
		{
			// offSpeed 0 and onSpeed 90 make the wheel's speed show which state the switch is in;
			// with its off child inactive the switch starts on.
			sw = Add<onOff>(Block("switch"));
			sw.offSpeed = 0;
			sw.onSpeed = 90;
			sw.SwitchTarget = Obj("wheel").AddComponent<Rotater>();
			sw.off.SetActive(false);
			// The head is a child of the player flagged as a head, so the switch sees a head hit
			// rather than a plain contact.
			head = Obj("head", dude);
			Add<headbreak>(head).head = true;
		});
		// Each hit toggles: the first shows off and stops the wheel at 0, the second shows on and
		// sets the wheel back to 90.
		Enter(head, sw.gameObject);
		Assert.False(sw.on.activeSelf);
		Assert.True(sw.off.activeSelf);
		Assert.Equal(0, sw.SwitchTarget.rotateSpeed);
		Enter(head, sw.gameObject);
		Assert.True(sw.on.activeSelf);
		Assert.False(sw.off.activeSelf);
		Assert.Equal(90, sw.SwitchTarget.rotateSpeed);
	}

	[Fact]
	public void TagChildsTagsOnlyDirectChildren()
	{
		GameObject wall = null, deep = null;
		// brick and deep are direct children of the wall and get "breakBlock"; chip is a
		// grandchild under deep and stays "Untagged".
		Host.Layout(() => { wall = Obj("wall"); Obj("brick", wall); deep = Obj("chip", Obj("deep", wall)); wall.AddComponent<tagChilds>(); });
		Host.Frame();
		Assert.Equal("breakBlock", GameObject.Find("brick").tag);
		Assert.Equal("breakBlock", GameObject.Find("deep").tag);
		Assert.Equal("Untagged", deep.tag);
	}

	[Fact]
	public void DisableOnStartHidesTheObjectAndItsChildren()
	{
		GameObject g = null, child = null;
		Host.Layout(() => { g = Obj("hint"); child = Obj("text", g); g.AddComponent<disableOnStart>(); });
		Host.Frame();
		// The child's own activeSelf is checked as well, and it would stay true if only the parent
		// were deactivated, so both objects must be switched off.
		Assert.False(g.activeSelf);
		Assert.False(child.activeSelf);
	}

	[Fact]
	public void DestroyAfterXPoofsAwayAfterItsSeconds()
	{
		GameObject g = null;
		// With canpoof set and no seconds given, the spark still exists at 0.96 seconds and by
		// 1.02 it is gone and a spark.poof copy exists.
		Host.Layout(() => { g = Obj("spark"); Add<destroyAfterX>(g).canpoof = true; });
		Host.Run(0.96f);
		Assert.True(g);
		Assert.Null(Clone("spark.poof"));
		Host.Run(0.06f);
		Assert.False(g);
		Assert.NotNull(Clone("spark.poof"));
	}

	[Fact]
	public void ACrumblingPlatformShakesCrumblesAndGoesASecondLater()
	{
		destroyTriggerAfterX d = null;
		Level(() =>
		{
			d = Trig<destroyTriggerAfterX>("crumble");
			d.canCrumble = d.canpoof = true;
			Tween(d.block, "shake");
		});
		// A baddie leaves the shake count at 0; only the player starts the crumble.
		Enter(d.gameObject, Other("baddie"));
		Assert.Equal(0, Plays(d.block, "shake"));
		Enter(d.gameObject, dude);
		Assert.Equal(1, Plays(d.block, "shake"));
		// The crumble parts are spawned with no parent, so they outlive the platform being
		// destroyed.
		Assert.Null(Clone("crumble.crumbleParts").transform.parent);
		// The platform goes between 0.96 and 1.02 seconds after the player's entry and leaves a
		// poof behind.
		Host.Run(0.96f);
		Assert.True(d);
		Host.Run(0.06f);
		Assert.False(d);
		Assert.NotNull(Clone("crumble.poof"));
	}

	[Fact]
	public void ManualDestructionRemovesThePlatformUntouched()
	{
		destroyTriggerAfterX d = null;
		// With manaulDestruction and seconds 2 the platform removes itself with no contact,
		// between 1.96 and 2.02 seconds after start.
		Host.Layout(() => { d = Trig<destroyTriggerAfterX>("crumble"); d.manaulDestruction = true; d.seconds = 2; });
		Host.Run(1.96f);
		Assert.True(d);
		Host.Run(0.06f);
		Assert.False(d);
	}

	[Fact]
	public void AFallingPlatformShakesFallsOnceAndIsDestroyed()
	{
		platFormFalling f = null;
		Level(() =>
		{
			f = Trig<platFormFalling>("fallTrigger");
			f.needsSound = f.destroyAfter = true;
			// The fall event is a MoveAdd of -5 on y over 0.5 seconds, so after 0.6 seconds the
			// platform should sit at y -5 to three decimals.
			iTweenEvent fall = Tween(f.fallPlat, "shake", "fall");
			fall.type = "MoveAdd";
			fall.values = new Hashtable { { "y", -5 }, { "time", 0.5f } };
			// The destroy script sits on the falling platform itself, which is why that platform
			// is gone 1.02 seconds after the entry.
			f.destroyScript = Add<destroyTriggerAfterX>(f.fallPlat);
		});
		// Kept in a local because the platform is checked after it has been destroyed.
		GameObject plat = f.fallPlat;
		Enter(f.gameObject, dude);
		// The second entry must not replay anything: shake, fall and the shake sound each stay at
		// one play.
		Enter(f.gameObject, dude);
		Assert.Equal(1, Plays(plat, "shake"));
		Assert.Equal(1, Plays(plat, "fall"));
		Assert.Equal(1, f.shakeSound.plays);
		Host.Run(0.6f);
		Assert.Equal(-5, plat.transform.position.y, 3);
		Host.Run(0.42f);
		Assert.False(plat);
	}

	[Fact]
	public void TheElevatorSwitchRaisesItWithACutsceneOnlyOnce()
	{
		eleTrigger sw = null;
		Level(() =>
		{
			sw = Ele("upSwitch", Lift());
			// cinematic makes the first press a cutscene: the player is frozen and the letterbox
			// shown, both cleared by five seconds later.
			sw.upTrigger = sw.cinematic = true;
		});
		GameObject lift = sw.elControl.gameObject;
		Enter(sw.gameObject, dude);
		Assert.Equal(1, Plays(lift, "goUp"));
		Assert.Equal(1, Plays(sw.switchArt, "pop"));
		Assert.True(pc.noMoving);
		Assert.True(pc.letterbox.renderer.enabled);
		Host.Run(5);
		Assert.False(pc.noMoving);
		Assert.False(pc.letterbox.renderer.enabled);
		// A second press raises the lift again, giving two goUp plays, but leaves the player free
		// to move.
		Enter(sw.gameObject, dude);
		Assert.Equal(2, Plays(lift, "goUp"));
		Assert.False(pc.noMoving);
	}

	[Fact]
	public void InsideTheElevatorItGoesTheWayItIsNot()
	{
		eleTrigger inside = null, top = null, bottom = null, down = null;
		Level(() =>
		{
			// The top and bottom triggers record where the lift is, and the inside trigger sends
			// it the other way: goUp, then goDown after top, then goUp again after bottom.
			elevatorcontrol el = Lift();
			inside = Ele("inside", el);
			inside.insideElevTrigger = true;
			top = Ele("top", el);
			top.isUp = true;
			bottom = Ele("bottom", el);
			bottom.isDown = true;
			down = Ele("downSwitch", el);
			down.downTrigger = true;
		});
		GameObject lift = inside.elControl.gameObject;
		Enter(inside.gameObject, dude);
		Assert.Equal(1, Plays(lift, "goUp"));
		Enter(top.gameObject, dude);
		Enter(inside.gameObject, dude);
		Assert.Equal(1, Plays(lift, "goDown"));
		Assert.Contains("you are in the elevator", Host.log);
		Enter(bottom.gameObject, dude);
		Enter(inside.gameObject, dude);
		Assert.Equal(2, Plays(lift, "goUp"));
		// The down switch adds a second goDown; with no cinematic flag the player is never frozen.
		Enter(down.gameObject, dude);
		Assert.Equal(2, Plays(lift, "goDown"));
		Assert.False(pc.noMoving);
	}

	/// <summary>
	/// A lift carrying the two tween events the elevator triggers play.
	/// </summary>
	static elevatorcontrol Lift()
	{
		elevatorcontrol el = Obj("elevator").AddComponent<elevatorcontrol>();
		Tween(el.gameObject, "goUp", "goDown");
		return el;
	}

	/// <summary>
	/// A trigger wired to the given lift, with a pop event on its switch art.
	/// </summary>
	static eleTrigger Ele(string name, elevatorcontrol el)
	{
		eleTrigger t = Trig<eleTrigger>(name);
		t.elControl = el;
		Tween(t.switchArt, "pop");
		return t;
	}

	[Fact]
	public void TheOldElevatorShowsAndHidesAndPlaysItsPositions()
	{
		elevatorOLD on = null, off = null;
		GameObject lift = null;
		Level(() =>
		{
			lift = Obj("lift");
			Tween(lift, "posA", "posB", "back2a");
			on = Trig<elevatorOLD>("showLift");
			on.elevator = lift;
			// disable on the show trigger hides the lift at start, which is checked right after
			// Level.
			on.disable = on.elevOn = true;
			off = Trig<elevatorOLD>("hideLift");
			off.elevator = lift;
			off.elevOff = true;
		});
		Assert.False(lift.activeSelf);
		Enter(on.gameObject, dude);
		Assert.True(lift.activeSelf);
		Enter(off.gameObject, dude);
		Assert.False(lift.activeSelf);
		// Two direct calls give four plays in all: posA twice and posB and back2a once each.
		on.posA();
		on.posB();
		Assert.Equal(2, Plays(lift, "posA"));
		Assert.Equal(1, Plays(lift, "posB"));
		Assert.Equal(1, Plays(lift, "back2a"));
	}

	[Fact]
	public void TheABPlatformIsThereOnlyWhileThePlayerIsInside()
	{
		movingPlatformAB ab = null;
		// disable hides the platform at start; only the player's entry shows it and the player's
		// exit hides it again.
		Level(() => { ab = Trig<movingPlatformAB>("abTrigger"); ab.disable = true; Tween(ab.elevator, "posA", "posB", "back2a"); });
		Assert.False(ab.elevator.activeSelf);
		Enter(ab.gameObject, Other("baddie"));
		Assert.False(ab.elevator.activeSelf);
		Enter(ab.gameObject, dude);
		Assert.True(ab.elevator.activeSelf);
		Exit(ab.gameObject, dude);
		Assert.False(ab.elevator.activeSelf);
		ab.posA();
		ab.posB();
		Assert.Equal(2, Plays(ab.elevator, "posA"));
		Assert.Equal(1, Plays(ab.elevator, "posB"));
		Assert.Equal(1, Plays(ab.elevator, "back2a"));
	}

	[Fact]
	public void TheRunnerSpawnsSegmentsInTurnAndClearsThem()
	{
		runnerController run = null;
		GameObject a = null, b = null, c = null;
		Level(() =>
		{
			run = Obj("runner").AddComponent<runnerController>();
			// The runner sits at z 4 and each segment list holds one prefab, so segment positions
			// can be predicted.
			run.transform.position = new Vector3(0, 0, 4);
			run.sun4 = new[] { Segment("sun") };
			run.entrance1 = new[] { Segment("entrance") };
			a = Loader(run);
			b = Loader(run);
			c = Loader(run);
		});
		Enter(a, dude);
		Enter(a, dude);
		Host.Run(1.02f);
		// The first segment lands at (120, 57, 4), taking its z from the runner's position.
		Assert.Equal(new Vector3(120, 57, 4), Clone("sun").transform.position);
		Enter(b, dude);
		Host.Run(1);
		Enter(c, dude);
		Host.Run(1.02f);
		// Loaders b and c are entered a second apart and the entrance segment lands at x 240, 120
		// beyond the first.
		Assert.Equal(new Vector3(240, 57, 4), Clone("entrance").transform.position);
		// Twenty seconds later the sun segment has been cleared while the entrance segment
		// remains.
		Host.Run(20);
		Assert.Null(Clone("sun"));
		Assert.NotNull(Clone("entrance"));
	}

	static Transform Segment(string name) { return Host.Prefab(name).transform; }

	static GameObject Loader(runnerController run)
	{
		GameObject g = Obj("loader");
		g.AddComponent<endlessLoader>().spawner = run;
		return g;
	}

	[Fact]
	public void AnExplosionPushesOnlyTheBodiesInItsRadius()
	{
		Rigidbody near = null, far = null;
		// Bodies at x 2 and x 10 with gravity off, so only the blast can change their velocity;
		// after one frame the near one moves in +x and the far one is untouched.
		Host.Layout(() => { near = Body(2); far = Body(10); Obj("blast").AddComponent<explode>(); });
		Host.Frame();
		Assert.True(near.velocity.x > 0);
		Assert.Equal(Vector3.zero, far.velocity);
	}

	/// <summary>
	/// Built on Block so each body has a collider besides its rigidbody.
	/// </summary>
	static Rigidbody Body(float x)
	{
		GameObject g = Block("body");
		g.transform.position = new Vector3(x, 0, 0);
		Rigidbody r = g.AddComponent<Rigidbody>();
		r.useGravity = false;
		return r;
	}

	[Fact]
	public void AnythingEnteringAMovingBlockTriggerMovesTheBlock()
	{
		movingBlock m = null;
		Host.Layout(() => { m = Trig<movingBlock>("blockTrigger"); Tween(m.block, "move"); });
		// Even a baddie triggers the block, unlike most triggers here.
		Enter(m.gameObject, Other("baddie"));
		Assert.Equal(1, Plays(m.block, "move"));
	}

	[Fact]
	public void AMovingPlatformGoesBackAndForthCarryingThePlayer()
	{
		movingPlatform p = null;
		Level(() =>
		{
			p = Obj("platform").AddComponent<movingPlatform>();
			p.moveX = 4;
			p.moveY = 0;
			p.timeToMove = 2;
			p.parentItem = true;
		});
		// Starting the player on the platform gives it zero offset, so once it is carried its x
		// must equal the platform's.
		dude.transform.position = p.transform.position;
		Enter(p.gameObject, dude);
		// With moveX 4 and timeToMove 2 the platform reaches x 4 after two seconds and returns to
		// x 0 after two more, to one decimal.
		Host.Run(2);
		Assert.Equal(4, p.transform.position.x, 1);
		Assert.Equal(p.transform.position.x, dude.transform.position.x, 3);
		Host.Run(2);
		Assert.Equal(0, p.transform.position.x, 1);
		Assert.Equal(p.transform.position.x, dude.transform.position.x, 3);
		Exit(p.gameObject, dude);
		Assert.Null(dude.transform.parent);
	}

	[Fact]
	public void ParentTriggersAttachAndDetachThePlayer()
	{
		parent ride = null, both = null;
		Level(() =>
		{
			ride = Obj("ride").AddComponent<parent>();
			ride.parentItem = true;
			both = Obj("both").AddComponent<parent>();
			both.parentItem = both.unparentItem = true;
		});
		Enter(ride.gameObject, dude);
		Assert.Same(ride.transform, dude.transform.parent);
		Exit(ride.gameObject, dude);
		Assert.Null(dude.transform.parent);
		Enter(ride.gameObject, dude);
		// After riding, entering a trigger with both flags leaves the player with no parent.
		Enter(both.gameObject, dude);
		Assert.Null(dude.transform.parent);
	}

	[Fact]
	public void ASpawnerPlacesAPlatformAndAnotherAfterEachPass()
	{
		platformSpawner s = null;
		Level(() =>
		{
			s = Trig<platformSpawner>("spawner");
			s.platform = Tagged("cloudPlat", "plat");
			s.transform.position = new Vector3(5, 2, 0);
		});
		// One platform is placed at the spawner's position at start, before any pass.
		Assert.Equal(new Vector3(5, 2, 0), Clone("cloudPlat").transform.position);
		Enter(s.gameObject, dude);
		Host.Run(1);
		Enter(s.gameObject, dude);
		// Measured from the first pass, the count is one at 3.96 seconds, two at 4.02 and still
		// two at 8.02.
		Host.Run(2.96f);
		Assert.Equal(1, Count("plat"));
		Host.Run(0.06f);
		Assert.Equal(2, Count("plat"));
		Host.Run(4);
		Assert.Equal(2, Count("plat"));
	}

	[Fact]
	public void APortalWithoutFadeMovesOnlyThePlayer()
	{
		portal door = null;
		Level(() =>
		{
			// port1 sends the player to the first entry of portLocations, here (9, 0, 3).
			pc.portLocations = new[] { Obj("exit") };
			pc.portLocations[0].transform.position = new Vector3(9, 0, 3);
			door = Obj("portal").AddComponent<portal>();
			door.port1 = true;
			door.needsFade = false;
		});
		Enter(door.gameObject, Other("baddie"));
		Host.Run(0.6f);
		// A baddie's entry leaves the player at the origin, where it starts.
		Assert.Equal(Vector3.zero, dude.transform.position);
		Enter(door.gameObject, dude);
		Host.Run(0.5f);
		Assert.Equal(new Vector3(9, 0, 3), dude.transform.position);
		// zpos follows the destination's z of 3.
		Assert.Equal(3, pc.zpos);
	}

	[Fact]
	public void ATwoWayPortalMovesThePlayerAndBlocksUntilItLeaves()
	{
		Twowayportal tp = null;
		// The teleporter at x 0 puts end A at (-10, 0, 2) and end B at (30, 0, 2).
		Level(() => { Screens(); tp = Teleporter(false, false, 0); tp.twoWay = true; });
		Host.Run(1);
		Enter(tp.pointA, dude);
		Assert.Equal(tp.pointB.transform.position, dude.transform.position);
		Assert.Equal(2, pc.zpos);
		Assert.True(pc.noMoving);
		Assert.Equal(1, pc.warpSound.plays);
		// Entering B straight after arriving does not send the player back; the port stays blocked
		// until the player leaves B.
		Enter(tp.pointB, dude);
		Assert.Equal(tp.pointB.transform.position, dude.transform.position);
		Host.Run(1);
		Assert.False(pc.noMoving);
		Exit(tp.pointB, dude);
		Host.Run(1);
		// After leaving and one more second the HUD has moved in once, and B then sends the player
		// to A.
		Assert.Equal(1, Plays(GameObject.Find("hudPARENT"), "moveIn"));
		Enter(tp.pointB, dude);
		Assert.Equal(tp.pointA.transform.position, dude.transform.position);
	}

	[Fact]
	public void FadingAndSpacePortalsMoveThePlayerOnTheirOwnTimes()
	{
		Twowayportal fade = null, space = null, both = null;
		Level(() =>
		{
			Screens();
			fade = Teleporter(true, false, 0);
			fade.additionalTtime = 0.5f;
			space = Teleporter(false, true, 100);
			both = Teleporter(true, true, 200);
		});
		GameObject fader = GameObject.Find("Fader"), hud = GameObject.Find("hudPARENT");
		Host.Run(1);
		// The fade teleporter's end B is inactive one second into the level.
		Assert.False(fade.pointB.activeSelf);
		Enter(fade.pointA, dude);
		Assert.Equal(1, Plays(hud, "moveOut"));
		Assert.Equal(1, Plays(fader, "quickFadeOut"));
		Host.Run(0.5f);
		Assert.Equal(1, Plays(fader, "quickFadeIn"));
		// Half a second in the fade-in has played but the player has not moved; with
		// additionalTtime 0.5 the move lands by one second.
		Assert.Equal(Vector3.zero, dude.transform.position);
		Host.Run(0.5f);
		Assert.Equal(fade.pointB.transform.position, dude.transform.position);
		Enter(space.pointA, dude);
		Assert.True(pc.spaceParts.isPlaying);
		Host.Run(1.46f);
		// The space move lands between 1.46 and 1.52 seconds, and the space particles have stopped
		// by 3.02.
		Assert.NotEqual(space.pointB.transform.position, dude.transform.position);
		Host.Run(0.06f);
		Assert.Equal(space.pointB.transform.position, dude.transform.position);
		Host.Run(1.5f);
		Assert.False(pc.spaceParts.isPlaying);
		Enter(both.pointA, dude);
		Host.Run(1);
		// With fade and space together, a second fade-out is counted within one second and the
		// player is at B by 1.3 seconds.
		Assert.Equal(2, Plays(fader, "quickFadeOut"));
		Host.Run(0.3f);
		Assert.Equal(both.pointB.transform.position, dude.transform.position);
	}

	/// <summary>
	/// Named HUD and fader objects with the tween events the portals play; the tests read their
	/// counts by these names.
	/// </summary>
	static void Screens()
	{
		Tween(Obj("hudPARENT"), "moveIn", "moveOut");
		Tween(Obj("Fader"), "quickFadeOut", "quickFadeIn");
	}

	static Twowayportal Teleporter(bool fade, bool space, float x)
	{
		Twowayportal tp = Obj("teleporter").AddComponent<Twowayportal>();
		tp.needsFade = fade;
		tp.space = space;
		// Ends at x minus 10 and x plus 30, both at z 2: for x 100 that gives 90 and 130.
		tp.pointA = End(tp, 1, x - 10);
		tp.pointB = End(tp, 2, x + 30);
		return tp;
	}

	/// <summary>
	/// A child end of the teleporter holding its port number and a link back to the teleporter.
	/// </summary>
	static GameObject End(Twowayportal tp, int port, float x)
	{
		GameObject g = Obj("end" + port, tp.gameObject);
		g.transform.position = new Vector3(x, 0, 2);
		Twowaychild c = g.AddComponent<Twowaychild>();
		c.port = port;
		c.parentScript = tp;
		return g;
	}

	[Fact]
	public void QuicksandSinksUnderThePlayerAndResets()
	{
		quickSandTrigger q = null;
		Level(() => { q = Trig<quickSandTrigger>("sandTrigger"); Tween(q.quickSand, "sink", "reset"); });
		// A baddie does not sink the sand; the player's entry plays sink once and the exit plays
		// reset once.
		Enter(q.gameObject, Other("baddie"));
		Assert.Equal(0, Plays(q.quickSand, "sink"));
		Enter(q.gameObject, dude);
		Assert.Equal(1, Plays(q.quickSand, "sink"));
		Exit(q.gameObject, dude);
		Assert.Equal(1, Plays(q.quickSand, "reset"));
	}

	[Fact]
	public void WaterTellsThePlayersFormItIsInWater()
	{
		water w = null;
		morphball form = null;
		Level(() =>
		{
			w = Obj("water").AddComponent<water>();
			form = Obj("ball", dude).AddComponent<morphball>();
			// The form is a child of the player sharing its CharacterController; the water sets
			// inwater on entry and clears it on exit.
			form.character = dude.GetComponent<CharacterController>();
			Tween(form.gameObject, "stop");
		});
		Enter(w.gameObject, dude);
		Assert.True(form.inwater);
		Exit(w.gameObject, dude);
		Assert.False(form.inwater);
	}

	[Fact]
	public void ACloudLetsThePlayerDropThroughWhileInside()
	{
		trigerCloud c = null;
		Level(() => c = Trig<trigerCloud>("cloudTrigger"));
		Enter(c.gameObject, dude);
		// The solid part is switched off while the player is inside and back on after leaving.
		Assert.False(c.standOn.activeSelf);
		Exit(c.gameObject, dude);
		Assert.True(c.standOn.activeSelf);
	}

	[Fact]
	public void ASecretHiderHidesItsWallWhileThePlayerIsInside()
	{
		GameObject wall = null;
		Level(() => { wall = Prop("wall"); wall.AddComponent<secretHider>(); });
		Enter(wall, dude);
		Assert.False(wall.renderer.enabled);
		Exit(wall, dude);
		Assert.True(wall.renderer.enabled);
	}

	[Fact]
	public void ASecretPathOpensWithTwinklesAndCloses()
	{
		secretPath p = null;
		Level(() =>
		{
			p = Trig<secretPath>("secret");
			p.secretBlock = new[] { Obj("b1"), Obj("b2") };
			// The second block sits at (3, 0, 0); the fx tag makes twinkles countable, and one
			// appears there.
			p.secretBlock[1].transform.position = new Vector3(3, 0, 0);
			p.twinkle = Tagged("twinkle", "fx");
			Prop("doorsound");
			Prop("uiPop");
		});
		// Entering plays the door sound once, hides both blocks and leaves two twinkles; leaving
		// plays the pop sound once and shows both blocks.
		Enter(p.gameObject, dude);
		Assert.Equal(1, GameObject.Find("doorsound").audio.plays);
		Assert.False(p.secretBlock[0].activeSelf || p.secretBlock[1].activeSelf);
		Assert.Equal(2, Count("fx"));
		Assert.Equal(new Vector3(3, 0, 0), GameObject.FindGameObjectsWithTag("fx")[1].transform.position);
		Exit(p.gameObject, dude);
		Assert.Equal(1, GameObject.Find("uiPop").audio.plays);
		Assert.True(p.secretBlock[0].activeSelf && p.secretBlock[1].activeSelf);
	}

	[Fact]
	public void AScrollStartTakesTheCameraOffThePlayer()
	{
		scroller s = null;
		GameObject start = null;
		Level(() =>
		{
			s = Obj("scroller").AddComponent<scroller>();
			Tween(s.gameObject, "move1");
			start = Obj("scrollStart");
			start.AddComponent<scrollerSet>().scrollerObject = s;
		});
		// runner mode is set on the camera before the entry that takes the camera off the player.
		pc.cameraScript.runner();
		Enter(start, dude);
		Assert.Equal(1, Plays(s.gameObject, "move1"));
		Assert.Equal(0, pc.cameraScript.horOffset);
		dude.transform.position = new Vector3(20, 0, 0);
		Host.Frame();
		// With the player moved to x 20, the camera stays at -3, so it no longer follows the
		// player.
		Assert.Equal(-3, camPos.x);
		// A repeated entry replays move1, giving two plays.
		Enter(start, dude);
		Assert.Equal(2, Plays(s.gameObject, "move1"));
	}

	[Fact]
	public void AScrollerTriggerLiftsTheMoverAndStopsTheCamera()
	{
		scrollerTrigger t = null;
		Level(() => { t = Trig<scrollerTrigger>("scrollUp"); Tween(t.moverUpper, "moveUp"); });
		Enter(t.gameObject, dude);
		Assert.Equal(1, Plays(t.moverUpper, "moveUp"));
		dude.transform.position = new Vector3(20, 0, 0);
		Host.Frame();
		// As with the scroll start, the camera holds at -3 after the player moves to x 20.
		Assert.Equal(-3, camPos.x);
	}

	[Fact]
	public void DownhillTriggersTiltTheSledAndLevelIt()
	{
		SledControl sled = null;
		downhillTrigger down = null, flat = null;
		Level(() =>
		{
			sled = Add<SledControl>(Obj("sled", dude));
			sled.dudesCC = dude.GetComponent<CharacterController>();
			down = Obj("slopeStart").AddComponent<downhillTrigger>();
			flat = Obj("slopeEnd").AddComponent<downhillTrigger>();
			// entering false makes this trigger level the sled, clearing downHill where the
			// default trigger set it.
			flat.entering = false;
		});
		Enter(down.gameObject, dude);
		Assert.True(sled.downHill);
		Enter(flat.gameObject, dude);
		Assert.False(sled.downHill);
	}

	[Fact]
	public void AnOffsetZoneCentresTheCameraOnThePlayer()
	{
		GameObject zone = null;
		Level(() => { zone = Obj("offsetZone"); zone.AddComponent<triggerOffset>(); });
		pc.cameraScript.runner();
		Host.Frame();
		// The camera sits at 7 with the player at the origin, at 0 inside the zone and at -3 after
		// leaving it.
		Assert.Equal(7, camPos.x);
		Enter(zone, dude);
		Host.Frame();
		Assert.Equal(0, camPos.x);
		Exit(zone, dude);
		Host.Frame();
		Assert.Equal(-3, camPos.x);
	}

	[Fact]
	public void APushZoneLetsThePlayerPushOnlyInside()
	{
		push p = null;
		GameObject zone = null;
		Level(() => { p = dude.AddComponent<push>(); zone = Obj("pushZone"); zone.AddComponent<triggerPushArea>(); });
		Rigidbody box = Block("box").AddComponent<Rigidbody>();
		// A hit pushing the box in +x, sent by hand through OnControllerColliderHit.
		var hit = new ControllerColliderHit(box.collider, Vector3.right);
		Enter(zone, dude);
		dude.SendMessage("OnControllerColliderHit", hit);
		// Inside the zone the hit gives the box a velocity of (2, 0, 0).
		Assert.Equal(new Vector3(2, 0, 0), box.velocity);
		Exit(zone, dude);
		// Reset so that any velocity seen afterwards comes only from the second hit, which outside
		// the zone must leave the box still.
		box.velocity = Vector3.zero;
		dude.SendMessage("OnControllerColliderHit", hit);
		Assert.Equal(Vector3.zero, box.velocity);
	}

	[Fact]
	public void CameraFollowZonesFrameThePlatformsTheyName()
	{
		triggerCameraFollow one = null, many = null;
		Level(() =>
		{
			pc.cameraScript.platforms = new Transform[3];
			for (int i = 0; i < 3; i++)
			{
				pc.cameraScript.platforms[i] = Obj("plat" + i).transform;
				// Platforms at x 10, 20 and 30; the camera x of 7 and then 27 sits 3 below the
				// first and last of them.
				pc.cameraScript.platforms[i].position = new Vector3(10 * (i + 1), 0, 0);
			}
			one = Obj("follow1").AddComponent<triggerCameraFollow>();
			many = Obj("follow13").AddComponent<triggerCameraFollow>();
			many.cameraFollow3 = true;
		});
		Enter(one.gameObject, dude);
		Host.Frame();
		Assert.Equal(7, camPos.x);
		Enter(many.gameObject, dude);
		Host.Frame();
		Assert.Equal(27, camPos.x);
	}

	[Fact]
	public void AnAnimationTriggerStartsAndStopsItsAnimations()
	{
		triggerUni go = null, halt = null;
		Level(() =>
		{
			go = Trig<triggerUni>("uni");
			go.start = go.animTwo = go.resetsOnExit = true;
			// playSpeed 2 yields a speed of 4 on the second animation by the time Level returns.
			go.playSpeed = 2;
			halt = Obj("halt").AddComponent<triggerUni>();
			halt.thingToAnimate = go.thingToAnimate;
			halt.thingToAnimate2 = go.thingToAnimate2;
			halt.stop = halt.animTwo = true;
			halt.playSpeed = 2;
		});
		Animation first = go.thingToAnimate, second = go.thingToAnimate2;
		Assert.Equal(4, second["Take 001"].speed);
		Enter(go.gameObject, dude);
		Assert.True(first.IsPlaying("Take 001") && second.IsPlaying("Take 001"));
		// With resetsOnExit, leaving stops the first animation while the second keeps playing.
		Exit(go.gameObject, dude);
		Assert.False(first.IsPlaying("Take 001"));
		Assert.True(second.IsPlaying("Take 001"));
		Enter(go.gameObject, dude);
		// The halt trigger shares both animations and, with stop set, leaves neither playing.
		Enter(halt.gameObject, dude);
		Assert.False(first.isPlaying || second.isPlaying);
	}

	[Fact]
	public void ResettingTheCartsRewindsTheirAnimations()
	{
		triggerUni cart = null;
		Level(() => cart = Add<triggerUni>(Obj("cart", tag: "minecart")));
		Animation first = cart.thingToAnimate;
		first.Play("Take 001");
		// The first animation is wound to time 3 so the rewind to 0 can be seen.
		first["Take 001"].time = 3;
		cart.thingToAnimate2.Play("Take 001");
		// Rewinding leaves the first animation playing at time 0; 0.1 seconds later both cart
		// animations have stopped.
		pc.scoring.resetCarts();
		Assert.Equal(0, first["Take 001"].time);
		Assert.True(first.IsPlaying("Take 001"));
		Host.Run(0.1f);
		Assert.False(first.isPlaying || cart.thingToAnimate2.isPlaying);
	}

	[Fact]
	public void ATutorialDoorPopsTheFirstTipAndClearsAll()
	{
		TutorialDoor d = null;
		// The first tip starts inactive; entering shows it, pops it and plays the tip sound once;
		// leaving hides all four tips.
		Level(() => { d = Trig<TutorialDoor>("tutDoor"); Tween(d.tut1, "pop"); d.tut1.SetActive(false); });
		Enter(d.gameObject, dude);
		Assert.True(d.tut1.activeSelf);
		Assert.Equal(1, Plays(d.tut1, "pop"));
		Assert.Equal(1, d.tutSound.plays);
		Exit(d.gameObject, dude);
		Assert.False(d.tut1.activeSelf || d.tut2.activeSelf || d.tut3.activeSelf || d.tut4.activeSelf);
	}

	[Fact]
	public void ATorpedoBouncesAMushroomAndFiresItsTurret()
	{
		activateWep w = null;
		Level(() =>
		{
			w = Trig<activateWep>("mushroom");
			w.bouncer = true;
			Tween(w.itemToWiggle, "mushpop");
			projectileTurret gun = Add<projectileTurret>(w.shooter);
			gun.projectile = Host.Prefab("squid").AddComponent<Rigidbody>();
			gun.shootSpeed = 5;
			Tween(gun.cannonActive, "fire");
		});
		// A baddie does not set off the mushroom; a torpedo does, popping it once and firing a
		// squid.
		Enter(w.gameObject, Other("baddie"));
		Assert.Equal(0, Plays(w.itemToWiggle, "mushpop"));
		Enter(w.gameObject, Other("torpedo"));
		Assert.Equal(1, Plays(w.itemToWiggle, "mushpop"));
		// shootSpeed 5 gives the squid a velocity of (5, 0, 0).
		Assert.Equal(new Vector3(5, 0, 0), Clone("squid").rigidbody.velocity);
		Assert.Equal(1, w.growSound.plays);
	}

	[Fact]
	public void AnOrbLocationPlacesItsOrb()
	{
		Host.Layout(() =>
		{
			GameObject spot = Obj("orbSpot");
			spot.transform.position = new Vector3(4, 6, 0);
			spot.AddComponent<orbLocation>().Orb = Host.Prefab("orb");
		});
		Host.Frame();
		// After one frame the orb stands at the spot's position, (4, 6, 0).
		Assert.Equal(new Vector3(4, 6, 0), Clone("orb").transform.position);
	}

	[Fact]
	public void ComingIntoViewPopsTheItem()
	{
		renderVisible r = null;
		Host.Layout(() => { r = Add<renderVisible>(Prop("sign")); Tween(r.itemToActivate, "pop"); });
		// Sent by hand because visibility is not simulated; the item pops once.
		r.gameObject.SendMessage("OnBecameVisible");
		Assert.Equal(1, Plays(r.itemToActivate, "pop"));
	}

	[Fact]
	public void ASnowballTrapRollsOneSnowballAndGoes()
	{
		snowballTrigger t = null;
		Level(() =>
		{
			t = Trig<snowballTrigger>("snowTrap");
			t.snowBall = Host.Prefab("bigSnowball");
			t.spawnLocation.transform.position = new Vector3(0, 20, 0);
		});
		// A baddie spawns no snowball; the player's entry logs a line and places one snowball at
		// the spawn point, (0, 20, 0).
		Enter(t.gameObject, Other("baddie"));
		Assert.Null(Clone("bigSnowball"));
		Enter(t.gameObject, dude);
		Assert.Contains("Debug - snowball time :)", Host.log);
		Assert.Equal(new Vector3(0, 20, 0), Clone("bigSnowball").transform.position);
		Host.Frame();
		// One frame later the trap itself has been destroyed.
		Assert.False(t);
	}
}
