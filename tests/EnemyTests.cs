/*
 * Drives enemy, boss, trap and cutscene scripts through the moments a game produces: each test
 * lays out the player and its objects, then steps the host with trigger entries, SendMessage calls
 * and timed runs. Outcomes are read through short helpers that count spawned clones, tween plays
 * and recorded clips, and read score, cutscene state and transforms. Theories repeat one check
 * over several enemy classes by adding the component by Type and setting fields by reflection or
 * through dynamic. Most timings are pinned by two runs a few hundredths of a second apart,
 * consistent with 0.02-second frames, so each check places an event within a frame or two.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Enemies, bosses and cutscenes, each job started as the game starts it.
public class EnemyTests : GameTest
{
	/// <summary>
	/// Set by Lay to the player built for the current test; Score, Cut and every player check read
	/// through it.
	/// </summary>
	PlatformController pc;
	int Score => pc.scoring.score;
	/// <summary>
	/// True only while movement is locked and the letterbox is drawn, the two signs of a running
	/// cutscene in these checks.
	/// </summary>
	bool Cut => pc.noMoving && pc.letterbox.renderer.enabled;

	/// <summary>
	/// Builds the player first and the test's objects after it in one layout, then runs one frame,
	/// so each test's timings already include that frame, e.g. 0.02 + 0.6 + 13.38 = 14.0 s in the
	/// mine-boss test.
	/// </summary>
	void Lay(Action build) { Host.Layout(() => { pc = Player(); build(); }); Host.Frame(); }
	/// <summary>
	/// Counts GameObjects named name + "(Clone)": N("gun.projectile") counts the objects named
	/// gun.projectile(Clone).
	/// </summary>
	static int N(string name) => UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name == name + "(Clone)");
	/// <summary>
	/// Goes through iTweenEvent.GetEvent, which throws ArgumentException when the object has no
	/// event of that name, so every tween counted here must exist on the object.
	/// </summary>
	static int Plays(GameObject go, string tween) => iTweenEvent.GetEvent(go, tween).plays;
	/// <summary>
	/// Counts how often the clip appears in the Animation's played record, so restarts count again.
	/// </summary>
	static int Times(Animation a, string clip) => a.played.Count(c => c == clip);
	static float X(Component c) => c.transform.position.x;
	static float Yaw(Component c) => c.transform.eulerAngles.y;
	/// <summary>
	/// A tagged prop with a Collider; tests pass it to Enter and Exit as the object that touches a
	/// trigger and vary its tag to pick the reaction.
	/// </summary>
	static GameObject Body(string name, string tag) { GameObject go = Prop(name); go.tag = tag; go.AddComponent<Collider>(); return go; }
	static T On<T>(string name, string tag = "baddie") where T : Component => Add<T>(Body(name, tag));
	static projectileTurret Gun(string name) => Add<projectileTurret>(Obj(name));
	/// <summary>
	/// Adds T to a new object, lets set configure it and returns the object, which tests then use
	/// as a trigger zone.
	/// </summary>
	static GameObject Marker<T>(string name, Action<T> set) where T : Component { GameObject go = Obj(name); set(Add<T>(go)); return go; }

	// An awake enemy of that type whose baddie and self are its own object.
	static dynamic Foe(Type type, string name, string flag = "test")
	{
		GameObject go = Body(name, "baddie");
		// Adding the component by Type lets a Theory run one body over several enemy classes; the
		// dynamic result lets tests assign fields such as bomb or shooter that only some of them
		// declare.
		Component e = go.AddComponent(type);
		// Fill runs before the reflected assignments below, so those assignments win over anything
		// Fill puts in the same fields.
		Fill(e);
		// Sets test and the given flag to true; GetField gives null for a type without that public
		// field and ?. skips it, and with the default flag test is simply set twice.
		foreach (string f in new[] { "test", flag }) type.GetField(f)?.SetValue(e, true);
		// baddie and self point at the enemy's own object wherever those fields exist.
		foreach (string f in new[] { "baddie", "self" }) type.GetField(f)?.SetValue(e, go);
		// This shrink event is what the later Plays(go, "shrink") reads look up; they would throw
		// without it.
		Tween(go, "shrink");
		Prop("crinklePop");
		return e;
	}

	[Theory]
	[InlineData(typeof(Gablum))]
	[InlineData(typeof(baddieYibiki))]
	[InlineData(typeof(bossThatFollows))]
	[InlineData(typeof(dragons))]
	[InlineData(typeof(spaceBaddie))]
	public void AnEnemyWaitsHiddenUntilThePlayerEntersItsZone(Type type)
	{
		GameObject e = null, zone = null;
		Lay(() =>
		{
			// Built with Prop and without the test flag, unlike Foe, and the zone's baddie is this
			// object.
			e = Prop("imp");
			Component c = e.AddComponent(type);
			Fill(c);
			type.GetField("baddie")?.SetValue(c, e);
			zone = Marker<activateBaddie>("zone", z => z.baddie = e);
		});
		// After Lay's frame the enemy is inactive; the player entering the zone makes it active
		// during the Enter call.
		Assert.False(e.activeSelf);
		Enter(zone, pc.gameObject);
		Assert.True(e.activeSelf);
		// Assert.False on a GameObject uses UnityEngine.Object's bool conversion, which is false
		// once the object is destroyed; the zone is gone after one more frame.
		Host.Frame();
		Assert.False(zone);
	}

	[Theory]
	[InlineData(typeof(Gablum), "test", 0.1f, 0.6f)]
	[InlineData(typeof(baddieYibiki), "test", 0.1f, 0.6f)]
	[InlineData(typeof(baddie_Rock), "test", 0.1f, 0.2f)]
	[InlineData(typeof(bombguy), "normalguy", 0.1f, 0.6f)]
	[InlineData(typeof(bossThatFollows), "test", 0.1f, 0.6f)]
	[InlineData(typeof(dragons), "test", 0.1f, 0.6f)]
	[InlineData(typeof(mineBoss), "test", 0.1f, 0.6f)]
	[InlineData(typeof(snowstabber), "test", 0.1f, 0.6f)]
	[InlineData(typeof(spaceBaddie), "test", 0, 0.1f)]
	public void SnowballsWearAnEnemyDownThenItShrinksAwayForPoints(Type type, string flag, float shrinkAt, float endAt)
	{
		dynamic e = null;
		// Health 2 with hits of 1: the first snowball leaves the enemy standing for a full second
		// with no shrink, the second starts its death; bombguy is run with normalguy set instead
		// of test.
		Lay(() => { e = Foe(type, "imp", flag); e.health = 2; });
		GameObject go = e.gameObject;
		go.SendMessage("snowball", 1);
		Host.Run(1);
		Assert.True(go);
		Assert.Equal(0, Plays(go, "shrink"));
		go.SendMessage("snowball", 1);
		// shrinkAt brackets the shrink tween and flat poof, 0.1 s after the hit for most types and
		// 0 for spaceBaddie; the score is still 0 at that point.
		Host.Run(shrinkAt);
		Assert.Equal(1, Plays(go, "shrink"));
		Assert.Equal(1, N("imp.flatPoof"));
		Assert.Equal(0, Score);
		// Points come with the particle poof by endAt, 0.6 s for most types, 0.2 s for baddie_Rock
		// and 0.1 s for spaceBaddie, when the object is also gone.
		Host.Run(endAt - shrinkAt);
		Assert.Equal(1, N("imp.particlePoof"));
		Assert.Equal(100, Score);
		Assert.False(go);
	}

	[Theory]
	[InlineData(typeof(Gablum))]
	[InlineData(typeof(baddieYibiki))]
	[InlineData(typeof(bossThatFollows))]
	[InlineData(typeof(dragons))]
	[InlineData(typeof(mineBoss))]
	public void FireBurnsAnEnemyAtOnceEvenOneSnowballsCantKill(Type type)
	{
		dynamic e = null;
		// canDie is cleared on types that declare it, so the death below comes from fire alone.
		Lay(() => { e = Foe(type, "imp"); type.GetField("canDie")?.SetValue(e, false); });
		GameObject go = e.gameObject;
		// Only Gablum takes a snowball first; the hit sound still reads 0 after it, so the play
		// counted below belongs to the fire.
		if (type == typeof(Gablum)) go.SendMessage("snowball", 1);
		Host.Run(1);
		Assert.Equal(0, e.baddieHitSound.plays);
		go.SendMessage("fireBreath", 1);
		// The hit sound plays during the fireBreath call itself, before any frame runs.
		Assert.Equal(1, e.baddieHitSound.plays);
		// The burn lands between 0.08 and 0.10 s: no flat poof yet at 0.08, then particle and flat
		// poofs, 100 points and no object at 0.10.
		Host.Run(0.08f);
		Assert.Equal(0, N("imp.flatPoof"));
		Host.Run(0.02f);
		// Only baddieYibiki leaves a PartBurned clone.
		Assert.Equal(type == typeof(baddieYibiki) ? 1 : 0, N("imp.PartBurned"));
		Assert.Equal(1, N("imp.particlePoof"));
		Assert.Equal(1, N("imp.flatPoof"));
		Assert.Equal(100, Score);
		Assert.False(go);
	}

	[Theory]
	[InlineData(typeof(Gablum))]
	[InlineData(typeof(bossThatFollows))]
	[InlineData(typeof(dragons))]
	[InlineData(typeof(mineBoss))]
	[InlineData(typeof(spaceBaddie))]
	public void BombEnemiesDropTheirBombAtOnceAndMinesKillWithoutPoints(Type type)
	{
		dynamic a = null, b = null;
		// a and b both carry a bomb; a is hit by a snowball and b by the mine message.
		Lay(() => { a = Foe(type, "a"); b = Foe(type, "b"); a.bomb = b.bomb = true; });
		GameObject ga = a.gameObject, gb = b.gameObject;
		ga.SendMessage("snowball", 1);
		gb.SendMessage("mine");
		// Both bombs are spawned during the SendMessage calls, before any frame, and both enemies
		// are gone one frame later.
		Assert.Equal(1, N("a.armedBomb"));
		Assert.Equal(1, N("b.armedBomb"));
		Host.Frame();
		Assert.False(ga);
		Assert.False(gb);
		// Only 100 points for two deaths: the snowball kill scores and the mine kill does not.
		Assert.Equal(100, Score);
	}

	[Theory]
	[InlineData(typeof(Gablum))]
	[InlineData(typeof(baddieYibiki))]
	[InlineData(typeof(baddie_Rock))]
	[InlineData(typeof(bombguy))]
	[InlineData(typeof(bossThatFollows))]
	[InlineData(typeof(dragons))]
	[InlineData(typeof(mineBoss))]
	[InlineData(typeof(snowstabber))]
	[InlineData(typeof(spaceBaddie))]
	public void OnDeathShrinksAnEnemyAndTakesItASecondLaterForNoPoints(Type type)
	{
		GameObject go = null;
		Lay(() => go = Foe(type, "imp").gameObject);
		// OnDeath plays the shrink at once; the object goes between 0.98 and 1.02 s and no points
		// are given.
		go.SendMessage("OnDeath");
		Assert.Equal(1, Plays(go, "shrink"));
		Host.Run(0.98f);
		Assert.True(go);
		Host.Run(0.04f);
		Assert.False(go);
		Assert.Equal(0, Score);
	}

	[Theory]
	[InlineData(typeof(Gablum), "test", 1f)]
	[InlineData(typeof(bossThatFollows), "test", 1f)]
	[InlineData(typeof(dragons), "test", 1f)]
	[InlineData(typeof(spaceBaddie), "test", 1f)]
	[InlineData(typeof(baddieYibiki), "yibiki", 0.5f)]
	[InlineData(typeof(baddieYibiki), "scorpion", 0.8f)]
	[InlineData(typeof(baddieYibiki), "boogers", 1.5f)]
	public void AnAttackMarkerMakesTheEnemyStrikeAndFireAfterItsWindUp(Type type, string flag, float windUp)
	{
		dynamic e = null;
		GameObject mark = null;
		// shooter is a projectileTurret on its own object; the marker has attack set.
		Lay(() => { e = Foe(type, "imp", flag); e.shooter = Gun("gun"); mark = Marker<baddieDirections>("mark", d => d.attack = true); });
		// e is dynamic, so e.gameObject is too; the cast hands Enter a GameObject.
		Enter(mark, (GameObject)e.gameObject);
		Assert.True(e.animationTarget.IsPlaying("attack"));
		// The attack clip starts on entry and the shot comes between windUp − 0.02 and windUp +
		// 0.02 s: 1 s for most types, 0.5 for yibiki, 0.8 for scorpion and 1.5 for boogers.
		Host.Run(windUp - 0.02f);
		Assert.Equal(0, N("gun.projectile"));
		Host.Run(0.04f);
		Assert.Equal(1, N("gun.projectile"));
	}

	[Theory]
	[InlineData(typeof(Gablum))]
	[InlineData(typeof(bossThatFollows))]
	[InlineData(typeof(dragons))]
	[InlineData(typeof(spaceBaddie))]
	public void ADraccordionFliesRightWithTurnsAndAttackLayeredOver(Type type)
	{
		Animation a = null;
		// With draccordion set, Lay's one frame is enough for flyright to play, flyleft to loop,
		// and the turn and attack clips to sit on layers 3 and 4.
		Lay(() => { dynamic e = Foe(type, "imp"); e.draccordion = true; a = e.animationTarget; });
		Assert.True(a.IsPlaying("flyright"));
		Assert.Equal(WrapMode.Loop, a["flyleft"].wrapMode);
		Assert.Equal(3, a["turnleft"].layer);
		Assert.Equal(4, a["attack"].layer);
	}

	[Fact]
	public void GablumDragonsFireTwicePerCycleAndSnakesStrikeEveryThreeSeconds()
	{
		Gablum d = null, s = null, w = null;
		Lay(() =>
		{
			// Three Gablum variants at once: a dragon with a gun, a snake, and a short walker
			// whose walkSpeed of 2 becomes its shortloop speed.
			d = Foe(typeof(Gablum), "drag"); d.dragon = true; d.shooter = Gun("gun");
			s = Foe(typeof(Gablum), "snake"); s.snake = true;
			w = Foe(typeof(Gablum), "walk"); w.GablumShort = true; w.walkSpeed = 2;
		});
		Assert.True(w.animationTarget.IsPlaying("shortloop"));
		Assert.Equal(2, w.animationTarget["shortloop"].speed);
		Assert.True(d.animationTarget.IsPlaying("flyloop"));
		// By 1.4 s the dragon has fired once and the snake struck once, and by 4.7 s twice each.
		Host.Run(1.4f);
		Assert.Equal(1, N("gun.projectile"));
		Assert.Equal(1, Times(s.animationTarget, "attack"));
		Host.Run(3.3f);
		Assert.Equal(2, N("gun.projectile"));
		Assert.Equal(2, Times(s.animationTarget, "attack"));
		// Toggling both objects off and on does not stop them: a third shot and strike follow
		// within 3.4 s.
		foreach (Gablum g in new[] { d, s }) { g.gameObject.SetActive(false); g.gameObject.SetActive(true); }
		Host.Run(3.4f);
		Assert.Equal(3, N("gun.projectile"));
		Assert.Equal(3, Times(s.animationTarget, "attack"));
	}

	[Fact]
	public void YibikisFollowThePlayerAndWalkOrFlyWhereMarkersSay()
	{
		baddieYibiki f = null, s = null, p = null;
		GameObject right = null, fly = null;
		Lay(() =>
		{
			// f starts at x = 10 and follows; s is a scorpion walking one way left; p flies toward
			// targetB at x = 20.
			f = Foe(typeof(baddieYibiki), "f"); f.follows = true; f.transform.position = new Vector3(10, 0, 0);
			s = Foe(typeof(baddieYibiki), "s", "scorpion"); s.oneWayLeft = true;
			p = Foe(typeof(baddieYibiki), "p", "flightPath");
			p.targetB.transform.position = new Vector3(20, 0, 0);
			right = Marker<baddieDirections>("right", d => d.makeRight = true);
			fly = Marker<flightTrigger>("fly", t => t.flyLeft = true);
		});
		Host.Run(1);
		// After one second f has moved 2 units to x = 8 facing yaw 270, s has walked to x = −2 and
		// p has flown to x = 1.9; the third argument is xUnit's decimal precision, so each value
		// is compared rounded to one place.
		Assert.Equal(8, X(f), 1);
		Assert.Equal(270, Yaw(f));
		Assert.True(f.animationTarget.IsPlaying("run"));
		Assert.Equal(-2, X(s), 1);
		Assert.Equal(WrapMode.PingPong, p.animationTarget["run"].wrapMode);
		Assert.Equal(1.9f, X(p), 1);
		// Entering the makeRight marker holds s at −2 for about 0.9 s, then it walks right 2 units
		// by 1.9 s with its run clip at speed −1.
		Enter(right, s.gameObject);
		Host.Run(0.88f);
		Assert.Equal(-2, X(s), 1);
		Host.Run(1.02f);
		Assert.Equal(0, X(s), 1);
		Assert.Equal(-1, s.animationTarget["run"].speed);
		// The flyLeft trigger turns f to yaw 90 and starts its Take 001 clip during the Enter
		// call.
		Enter(fly, f.gameObject);
		Assert.Equal(90, Yaw(f));
		Assert.True(f.animationTarget.IsPlaying("Take 001"));
	}

	[Fact]
	public void TheRockTriggerRaisesTheRockBaddieWhichOpensAttacksAndShakesTheCamera()
	{
		baddie_Rock r = null;
		GameObject t = null;
		Lay(() =>
		{
			r = Foe(typeof(baddie_Rock), "rock");
			Tween(r.gameObject, "up", "attack");
			Prop("boomLow");
			t = Marker<rockTrigger>("rockT", k => k.baddie = r.gameObject);
		});
		// Timeline from the player's entry: crumble sound, poofs and up tween at once; poofs stop
		// and open plays by 1 s; idleOpen by 1.3 s; the attack tween by 1.6 s; camera shake by 2.0
		// s; boomLow played and the trigger gone by 2.26 s.
		Enter(t, pc.gameObject);
		Assert.Equal(1, r.crumbleSound.plays);
		Assert.True(r.poofs.isPlaying);
		Assert.Equal(1, Plays(r.gameObject, "up"));
		Host.Run(1);
		Assert.False(r.poofs.isPlaying);
		Assert.True(r.animationTarget.IsPlaying("open"));
		Host.Run(0.3f);
		Assert.True(r.animationTarget.IsPlaying("idleOpen"));
		Host.Run(0.3f);
		Assert.Equal(1, Plays(r.gameObject, "attack"));
		Host.Run(0.4f);
		Assert.True(pc.cameraScript.shakeTime > 0);
		Host.Run(0.26f);
		Assert.Equal(1, GameObject.Find("boomLow").audio.plays);
		Assert.False(t);
	}

	[Fact]
	public void ABombGuyTurnsAtTwoAndFiveThenBlowsUp_AShotBomberBlowsUpAtOnce()
	{
		bombguy w = null, b = null;
		Lay(() =>
		{
			// The walker has walk and turn events on its body and on its CharToTurn object; the
			// bomber has bomb set and is snowballed.
			w = On<bombguy>("walker");
			Tween(w.gameObject, "walkRight", "walkLeft");
			Tween(w.CharToTurn, "turnRight", "turnLeft");
			b = On<bombguy>("bomber"); b.bomb = true;
		});
		b.SendMessage("snowball", 1);
		// The snowballed bomber spawns its bomb and a flat poof and is gone within 0.1 s.
		Host.Run(0.1f);
		Assert.Equal(1, N("bomber.armedBomb"));
		Assert.Equal(1, N("bomber.flatPoof"));
		Assert.False(b);
		// By 2.0 s the walker has walked and turned right once; by 5.0 s it has turned left,
		// dropped its bomb and gone, and neither death has scored.
		Host.Run(1.9f);
		Assert.Equal(1, Plays(w.gameObject, "walkRight"));
		Assert.Equal(1, Plays(w.CharToTurn, "turnRight"));
		Assert.True(w.animationTarget.IsPlaying("walk"));
		Host.Run(3);
		Assert.Equal(1, Plays(w.CharToTurn, "turnLeft"));
		Assert.Equal(1, N("walker.armedBomb"));
		Assert.False(w);
		Assert.Equal(0, Score);
	}

	[Fact]
	public void TheBombGuyIntroRunsArmsPoofsAndGoes()
	{
		bombGuyBoss g = null;
		// bombGuyBoss runs from the start, is armed by 3 s, poofs and hides its bomb mesh by 4.5 s
		// and is gone by 5 s.
		Lay(() => g = Add<bombGuyBoss>(Prop("bgb")));
		Assert.True(g.animation.IsPlaying("run"));
		Host.Run(3);
		Assert.True(g.animation.IsPlaying("armed"));
		Host.Run(1.5f);
		Assert.Equal(1, N("bgb.particlePoof"));
		Assert.False(g.bombHide.renderer.enabled);
		Host.Run(0.5f);
		Assert.False(g);
	}

	[Fact]
	public void ABombGablumsArmedBombGoesOffAndIsGone()
	{
		Gablum g = null;
		Lay(() =>
		{
			// armedBomb is a prefab from Host.Prefab with an Animation and a mesh child whose
			// Renderer the armedBomb component hides.
			g = Foe(typeof(Gablum), "gab"); g.bomb = true;
			g.armedBomb = Host.Prefab("bomb");
			g.armedBomb.AddComponent<Animation>();
			GameObject mesh = Obj("mesh", g.armedBomb);
			mesh.AddComponent<Renderer>();
			Add<armedBomb>(g.armedBomb).bombHide = mesh;
		});
		g.SendMessage("snowball", 1);
		// The bomb clone exists right after the snowball call; it starts its armed clip by the
		// next frame, poofs and hides its mesh by 1.3 s and is gone by 1.8 s.
		GameObject bomb = GameObject.Find("bomb(Clone)");
		Host.Frame();
		Assert.True(bomb.animation.IsPlaying("armed"));
		Host.Run(1.3f);
		Assert.Equal(1, N("bomb.particlePoof"));
		Assert.False(bomb.GetComponent<armedBomb>().bombHide.renderer.enabled);
		Host.Run(0.5f);
		Assert.False(bomb);
	}

	[Fact]
	public void EnemyBoltsBreakSpikeCrates()
	{
		badCrate c = null;
		Lay(() => { Prop("boomSound"); c = On<badCrate>("crate", "crate"); Tween(c.gameObject, "pop"); });
		// The player touching the crate does nothing; only the badBolt-tagged body breaks it, with
		// a boom sound, an explosion and the pop tween at once, and the crate goes between 0.14
		// and 0.16 s.
		Enter(c.gameObject, pc.gameObject);
		Assert.Equal(0, Plays(c.gameObject, "pop"));
		Enter(c.gameObject, Body("bolt", "badBolt"));
		Assert.Equal(1, GameObject.Find("boomSound").audio.plays);
		Assert.Equal(1, N("crate.explosion"));
		Assert.Equal(1, Plays(c.gameObject, "pop"));
		Host.Run(0.14f);
		Assert.True(c);
		Host.Run(0.02f);
		Assert.False(c);
	}

	[Fact]
	public void ABossThatFollowsChasesWalksWhereMarkersSendItAndFliesItsPath()
	{
		bossThatFollows f = null, w = null, p = null;
		GameObject mark = null;
		Lay(() =>
		{
			// f starts at x = −10 and follows; w walks one way left with face and turn events; p
			// flies between targetA at (0, 10, 0) and targetB at (20, 10, 0).
			f = Foe(typeof(bossThatFollows), "f"); f.follows = true; f.transform.position = new Vector3(-10, 0, 0);
			w = Foe(typeof(bossThatFollows), "w"); w.oneWayLeft = true;
			Tween(w.gameObject, "faceLeft", "faceRight");
			Tween(w.child, "turn0", "turn180");
			p = Foe(typeof(bossThatFollows), "p"); p.flightPath = true;
			p.targetA.transform.position = new Vector3(0, 10, 0);
			p.targetB.transform.position = new Vector3(20, 10, 0);
			mark = Marker<baddieDirections>("mark", d => d.makeRight = d.flyRight = d.flyLeft = true);
		});
		Host.Run(1);
		Assert.Equal(-8, X(f), 1);
		Assert.Equal(90, Yaw(f));
		Assert.Equal(-2, X(w), 1);
		// faceLeft plays once per frame: 50 frames of 0.02 s in the second plus Lay's frame make
		// 51.
		Assert.Equal(51, Plays(w.gameObject, "faceLeft"));
		// A marker with makeRight, flyRight and flyLeft plays both turn tweens once on w's child
		// and sends it right, 2 units to x = 0 in the next second, with faceRight played on each
		// of those 50 frames.
		Enter(mark, w.gameObject);
		Assert.Equal(1, Plays(w.child, "turn0"));
		Assert.Equal(1, Plays(w.child, "turn180"));
		Host.Run(1);
		Assert.Equal(0, X(w), 1);
		Assert.Equal(50, Plays(w.gameObject, "faceRight"));
		// p is near x = 6.9 after two seconds and on targetB three seconds later.
		Assert.Equal(6.9f, X(p), 1);
		Host.Run(3);
		Assert.Equal(new Vector3(20, 10, 0), p.transform.position);
	}

	[Fact]
	public void AMineBossTurnsAtMarkersDiesToOtherBaddiesForNoPointsAndLeavesAt14s()
	{
		mineBoss a = null, b = null;
		GameObject fly = null, z = null;
		Lay(() =>
		{
			// a is tagged destroyall and b is not; only b turns at the flyLeft marker, to yaw 90
			// with its Take 001 clip.
			a = Foe(typeof(mineBoss), "a"); a.gameObject.tag = "destroyall";
			b = Foe(typeof(mineBoss), "b");
			fly = Marker<flightTrigger>("fly", t => t.flyLeft = true);
			z = Obj("zombie"); z.AddComponent<triggerZombie>();
		});
		Enter(fly, a.gameObject);
		Enter(fly, b.gameObject);
		Assert.Equal(0, Yaw(a));
		Assert.Equal(90, Yaw(b));
		Assert.True(b.animationTarget.IsPlaying("Take 001"));
		// The zombie trigger kills a by 0.6 s with a particle poof and no points, and is gone with
		// it.
		Enter(z, a.gameObject);
		Host.Run(0.6f);
		Assert.Equal(1, N("a.particlePoof"));
		Assert.False(a);
		Assert.False(z);
		Assert.Equal(0, Score);
		// b leaves at 14 s from its start: 0.02 (Lay) + 0.6 + 13.38 = 14.00 s still present, gone
		// by 14.04 s.
		Host.Run(13.38f);
		Assert.True(b);
		Host.Run(0.04f);
		Assert.False(b);
	}

	[Fact]
	public void TheSnowStabberWalksRightStabsWalksLeftAndStabsEveryTwelveSeconds()
	{
		snowstabber s = null;
		Lay(() => s = Foe(typeof(snowstabber), "stab"));
		// One 12 s cycle at 2 units per second: right to x = 6 facing 90 by 3 s, stab until 6 s,
		// back to x = 0 facing 270 by 9 s, stab until 12 s, then right again, x = 2 at 13 s.
		Host.Run(3);
		Assert.Equal(6, X(s), 1);
		Assert.Equal(90, Yaw(s));
		Assert.True(s.animationTarget.IsPlaying("run"));
		Host.Run(3);
		Assert.Equal(6, X(s), 1);
		Assert.True(s.animationTarget.IsPlaying("attack"));
		Host.Run(3);
		Assert.Equal(0, X(s), 1);
		Assert.Equal(270, Yaw(s));
		Host.Run(3);
		Assert.Equal(0, X(s), 1);
		Host.Run(1);
		Assert.Equal(2, X(s), 1);
		// Two snowballs of 1 kill it at its default health within a second, for 100 points.
		s.gameObject.SendMessage("snowball", 1);
		s.gameObject.SendMessage("snowball", 1);
		Host.Run(1);
		Assert.Equal(1, N("stab.particlePoof"));
		Assert.Equal(100, Score);
	}

	[Fact]
	public void ASpaceRockOpensAndIdlesOpen_ASpaceDragonFiresTwicePerCycle()
	{
		spaceBaddie r = null, d = null;
		Lay(() =>
		{
			r = Foe(typeof(spaceBaddie), "rock"); r.theRock = true;
			d = Foe(typeof(spaceBaddie), "drag"); d.dragon = true; d.shooter = Gun("gun");
		});
		// The space rock plays open from the first frame and idleOpen by 1 s.
		Assert.True(r.animationTarget.IsPlaying("open"));
		Assert.True(d.animationTarget.IsPlaying("flyloop"));
		Host.Run(1);
		Assert.True(r.animationTarget.IsPlaying("idleOpen"));
		// The dragon fires by 1.4 s and again by 4.7 s; after a disable and enable a third shot
		// follows within 3.4 s, as for the Gablum dragon.
		Host.Run(0.4f);
		Assert.Equal(1, N("gun.projectile"));
		Host.Run(3.3f);
		Assert.Equal(2, N("gun.projectile"));
		d.gameObject.SetActive(false);
		d.gameObject.SetActive(true);
		Host.Run(3.4f);
		Assert.Equal(3, N("gun.projectile"));
	}

	/// <summary>
	/// The boss, tagged miniBoss, gets a gun and every tween the boss tests count, on itself, its
	/// key and its twirkle; boomSound2 is looked up by name for its play count.
	/// </summary>
	spaceBoss Boss()
	{
		spaceBoss b = On<spaceBoss>("boss", "miniBoss");
		b.shooter = Gun("gun");
		Tween(b.gameObject, "shake", "faceLeft", "faceRight", "runLeft", "runRight", "jumpIn");
		Tween(b.key, "keyMove");
		Tween(b.twirkle, "move");
		Prop("boomSound2");
		return b;
	}

	[Fact]
	public void TheSpaceBossTauntsFiresThreeAndRefillsItsBar()
	{
		spaceBoss b = null;
		GameObject t = null;
		Lay(() => { b = Boss(); t = Marker<spaceBossTriggers>("start", s => { s.start = true; s.bossScript = b; }); });
		Assert.True(b.animationTarget.IsPlaying("idle"));
		// The player entering the start marker shows the taunt trigger; the boss entering hides it
		// and shakes the second camera.
		Enter(t, pc.gameObject);
		Assert.True(b.tuantTrigger.activeSelf);
		Enter(t, b.gameObject);
		Assert.False(b.tuantTrigger.activeSelf);
		Assert.Equal(1, Plays(pc.cam2, "Shake"));
		// The next 4 s fire three shots and leave health at 1 with the health display set up; 3
		// more seconds refill it to 99.
		Host.Run(4);
		Assert.Equal(3, N("gun.projectile"));
		Assert.Equal(1, b.health);
		Assert.True(b.healthSetUp.activeSelf);
		Host.Run(3);
		Assert.Equal(99, b.health);
		// The bar's x scale tracks health squared over 100: 99 × 0.99 = 98.01 here, and 27 × 0.27
		// = 7.29 in the damage test.
		Assert.Equal(98.01f, b.healthBar.transform.localScale.x, 2);
	}

	[Fact]
	public void TurnMarkersSendTheSpaceBossOnItsAttackRuns()
	{
		spaceBoss b = null;
		GameObject l = null, r = null;
		Lay(() =>
		{
			b = Boss();
			l = Marker<spaceBossTriggers>("l", s => { s.left = true; s.bossScript = b; });
			r = Marker<spaceBossTriggers>("r", s => { s.right = s.refill = true; s.bossScript = b; });
		});
		// Health 50 refills to 99 within 3 s of the player entering the refill marker, and the
		// player's entry plays no faceRight.
		b.health = 50;
		Enter(r, pc.gameObject);
		Host.Run(3);
		Assert.Equal(99, b.health);
		Assert.Equal(0, Plays(b.gameObject, "faceRight"));
		// The boss entering the right marker faces right and attacks by 1.6 s, has shot once, run
		// right and walks by 3.6 s, and idles by 6.6 s.
		Enter(r, b.gameObject);
		Host.Run(1.6f);
		Assert.Equal(1, Plays(b.gameObject, "faceRight"));
		Assert.True(b.animationTarget.IsPlaying("attack"));
		Host.Run(2);
		Assert.Equal(1, N("gun.projectile"));
		Assert.Equal(1, Plays(b.gameObject, "runRight"));
		Assert.True(b.animationTarget.IsPlaying("walk"));
		Host.Run(3);
		Assert.True(b.animationTarget.IsPlaying("idle"));
		Enter(l, b.gameObject);
		Host.Run(8.2f);
		// attackType 1, 2 and 3 fire 1, 3 and 2 shots on the left run, added to the one from the
		// right run: attackType 2 gives 1 + 3 = 4.
		Assert.Equal(1 + new[] { 1, 3, 2 }[b.attackType - 1], N("gun.projectile"));
		Assert.Equal(1, Plays(b.gameObject, "runLeft"));
		Assert.True(b.animationTarget.IsPlaying("idle"));
	}

	[Fact]
	public void FireAndSnowballsWearTheSpaceBossDownUntilItBlowsUpAndDropsTheKey()
	{
		spaceBoss b = null;
		GameObject fire = null;
		Lay(() => { b = Boss(); fire = Obj("fire"); fire.AddComponent<bossFireTrigger>(); });
		// takeDamage is switched on after 3 s, and the fire trigger touching the boss leaves it at
		// 97.
		Host.Run(3);
		pc.scoring.takeDamage = true;
		Enter(fire, pc.gameObject);
		Enter(fire, b.gameObject);
		Assert.Equal(97, b.health);
		Assert.Equal(Color.green, b.healthBar.renderer.material.color);
		// Colour bands: green at 97, yellow at 57 after 40, red at 27 after 30, with one bossHit
		// play counted by then.
		b.SendMessage("snowball", 40);
		Assert.Equal(Color.yellow, b.healthBar.renderer.material.color);
		b.SendMessage("snowball", 30);
		Assert.Equal(Color.red, b.healthBar.renderer.material.color);
		Assert.Equal(7.29f, b.healthBar.transform.localScale.x, 2);
		Assert.Equal(1, b.bossHit.plays);
		// 27 brings health to 0 and one more hit hides the bar, locks the player in a cutscene,
		// stops player damage and hides faceLeftTrigger; bossMusic is gone one frame later.
		b.SendMessage("snowball", 27);
		b.SendMessage("snowball", 1);
		Assert.Equal(0, b.healthBar.renderer.material.color.a);
		Assert.True(pc.noMoving && pc.scoring.inCin);
		Assert.False(pc.scoring.takeDamage);
		Assert.False(b.faceLeftTrigger.activeSelf);
		Host.Frame();
		Assert.False(b.bossMusic);
		// In the next 3.6 s: 17 bolt poofs, boomSound2 played five times, the boss model hidden
		// and the key tween played; a second later the key music has played and the collider and
		// health display are off.
		Host.Run(3.6f);
		Assert.Equal(5 + 12, N("boss.boltPoof"));
		Assert.Equal(5, GameObject.Find("boomSound2").audio.plays);
		Assert.False(b.actualGuy.activeSelf);
		Assert.Equal(1, Plays(b.key, "keyMove"));
		Host.Run(1);
		Assert.Equal(1, b.keyMusic.plays);
		Assert.False(b.collider.enabled);
		Assert.False(b.healthSetUp.activeSelf);
	}

	[Fact]
	public void TheSpaceBossCutsceneBringsTheBossInAndOpensTheFight()
	{
		spaceBoss b = null;
		triggerSpaceBoss t = null, end = null;
		Lay(() =>
		{
			b = Boss();
			Obj("gameMusic");
			t = Add<triggerSpaceBoss>(Obj("cut"));
			// t has the cutscene, music and fight flags; end only ends the fight; both share
			// leftFaceTrigger, which starts inactive.
			t.cut2 = t.cinematic = t.needsMusic = t.startFight = true;
			t.bossScript = b;
			t.leftFaceTrigger.SetActive(false);
			end = Add<triggerSpaceBoss>(Obj("end"));
			end.endFight = true;
			end.leftFaceTrigger = t.leftFaceTrigger;
		});
		// Entry starts the cut, the boss fight, a camera offset of 10, the intro sound and both
		// entrance tweens, but leaves leftFaceTrigger off.
		Enter(t.gameObject, pc.gameObject);
		Assert.True(Cut);
		Assert.True(pc.scoring.bossFight);
		Assert.Equal(10, pc.cameraScript.horOffset);
		Assert.Equal(1, b.introSound.plays);
		Assert.Equal(1, Plays(b.gameObject, "jumpIn"));
		Assert.Equal(1, Plays(b.twirkle, "move"));
		Assert.False(t.leftFaceTrigger.activeSelf);
		// By 1.1 s the cut is over, leftFaceTrigger is on and gameMusic is gone; boss music starts
		// between 7.98 and 8.02 s.
		Host.Run(1.1f);
		Assert.False(Cut);
		Assert.True(t.leftFaceTrigger.activeSelf);
		Assert.False(GameObject.Find("gameMusic"));
		Host.Run(6.88f);
		Assert.Equal(0, t.bossMusic.plays);
		Host.Run(0.04f);
		Assert.Equal(1, t.bossMusic.plays);
		// The end trigger turns leftFaceTrigger off; a torpedo-tagged body entering t turns it on
		// again.
		Enter(end.gameObject, pc.gameObject);
		Assert.False(t.leftFaceTrigger.activeSelf);
		Enter(t.gameObject, Body("torpedo", "torpedo"));
		Assert.True(t.leftFaceTrigger.activeSelf);
	}

	[Theory]
	[InlineData(typeof(triggerCutscene))]
	[InlineData(typeof(triggerCutsceneboss4))]
	[InlineData(typeof(triggerSpaceBoss))]
	public void AKeyCutsceneLooksLeftOnceForItsTime(Type type)
	{
		GameObject t = null;
		// The three cutscene types all take cut1 and cinematic, set through dynamic.
		Lay(() => { t = Obj("cut"); dynamic c = t.AddComponent(type); c.cut1 = c.cinematic = true; });
		Enter(t, pc.gameObject);
		Assert.True(Cut);
		// cut1 shifts the camera offset to −10 and holds the cutscene until between 1.08 and 1.12
		// s; a second entry starts nothing.
		Assert.Equal(-10, pc.cameraScript.horOffset);
		Host.Run(1.08f);
		Assert.True(Cut);
		Host.Run(0.04f);
		Assert.False(Cut);
		Enter(t, pc.gameObject);
		Assert.False(Cut);
	}

	[Fact]
	public void TheRockCutsceneRaisesThePipeBoomsAndPuffsForThreeSeconds()
	{
		bossRockBlock r = null;
		Lay(() =>
		{
			// With test set, the cutscene starts within Lay's frame.
			r = Add<bossRockBlock>(Obj("rocks")); r.test = true;
			Tween(r.cam, "pipeShake");
			Tween(r.pipe, "pipeUp");
			r.rockRigid.SetActive(false);
			r.BoomPoof.SetActive(false);
		});
		// At once both tweens have played, rockRigid is on and BoomPoof still off; BoomPoof is on
		// by 1 s; Poofs is not emitting at 1 s, emitting at 3 s and stopped at 6 s.
		Assert.Equal(1, Plays(r.cam, "pipeShake"));
		Assert.Equal(1, Plays(r.pipe, "pipeUp"));
		Assert.True(r.rockRigid.activeSelf);
		Assert.False(r.BoomPoof.activeSelf);
		Host.Run(1);
		Assert.True(r.BoomPoof.activeSelf);
		Assert.False(r.Poofs.particleEmitter.emit);
		Host.Run(2);
		Assert.True(r.Poofs.particleEmitter.emit);
		Host.Run(3);
		Assert.False(r.Poofs.particleEmitter.emit);
	}

	[Fact]
	public void TheFireSwitchWigglesEveryTimeButLightsTheFireOnce()
	{
		bossFireSwitch sw = null;
		bossRockBlock block = null;
		Lay(() =>
		{
			block = Add<bossRockBlock>(Obj("rocks"));
			// The block's boss is a BossMiniC1 object, and its fire starts inactive.
			block.boss = Add<BossMiniC1>(Obj("mini")).gameObject;
			block.fire.SetActive(false);
			sw = Add<bossFireSwitch>(Obj("mush"));
			sw.actionScript = block.gameObject;
			Tween(sw.itemToWiggle, "mushpop");
		});
		// The first entry starts a cut and lights the fire within 0.5 s; the second wiggles again,
		// two mushpop plays, but the grow sound stays at one, and the cut ends by 3 s.
		Enter(sw.gameObject, pc.gameObject);
		Assert.True(Cut);
		Host.Run(0.5f);
		Assert.True(block.fire.activeSelf);
		Enter(sw.gameObject, pc.gameObject);
		Assert.Equal(2, Plays(sw.itemToWiggle, "mushpop"));
		Assert.Equal(1, sw.growSound.plays);
		Host.Run(2.5f);
		Assert.False(Cut);
	}

	[Fact]
	public void BossMarkersTurnTheMiniBossAndFireTheCannon()
	{
		miniBossAnim m = null;
		GameObject far = null, near = null, mid = null, fire = null;
		Lay(() =>
		{
			m = On<miniBossAnim>("mini");
			Tween(m.gameObject, "buzz", "facePlayer", "far", "reset", "faceRight");
			bossCannon gun = Add<bossCannon>(Obj("cannon"));
			// A yaw of 180 turns the cannon's x axis around, so its shot leaves with velocity x =
			// −0.5.
			gun.transform.eulerAngles = new Vector3(0, 180, 0);
			far = Marker<bossTrigger>("far", t => t.far = true);
			near = Marker<bossTrigger>("near", t => t.near = true);
			mid = Marker<bossTrigger>("mid", t => t.middle = t.shoot = true);
			fire = Marker<bossTrigger>("fire", t => { t.shoot = true; t.bossShooter = gun.gameObject; });
		});
		// buzz plays at start; far plays facePlayer and far, mid (middle and shoot) plays far
		// again, near plays reset and, 0.2 s later, faceRight and buzz.
		Assert.Equal(1, Plays(m.gameObject, "buzz"));
		Assert.True(m.animationTarget.IsPlaying("idle"));
		Enter(far, m.gameObject);
		Assert.Equal(1, Plays(m.gameObject, "facePlayer"));
		Assert.Equal(1, Plays(m.gameObject, "far"));
		Enter(mid, m.gameObject);
		Assert.Equal(2, Plays(m.gameObject, "far"));
		Enter(near, m.gameObject);
		Assert.Equal(1, Plays(m.gameObject, "reset"));
		Host.Run(0.2f);
		Assert.Equal(1, Plays(m.gameObject, "faceRight"));
		Assert.Equal(2, Plays(m.gameObject, "buzz"));
		// The fire marker fires the cannon, with one poof, only when the mini boss enters, not the
		// player.
		Enter(fire, pc.gameObject);
		Assert.Equal(0, N("cannon.projectile"));
		Enter(fire, m.gameObject);
		Assert.Equal(-0.5f, GameObject.Find("cannon.projectile(Clone)").rigidbody.velocity.x, 3);
		Assert.Equal(1, N("cannon.poof"));
		Assert.Equal(1, N("cannon.projectile"));
	}

	[Theory]
	[InlineData(typeof(bossBoomTrigger), false)]
	[InlineData(typeof(bossBoomTrigger), true)]
	[InlineData(typeof(explosivesTrigger), false)]
	[InlineData(typeof(explosivesTrigger), true)]
	public void ATntSwitchBlowsTwiceAndTheCinematicOneShowsIt(Type type, bool cinematic)
	{
		dynamic s = null;
		GameObject sw = null;
		// switchArt is cast from dynamic so Tween gets a GameObject for the pop event.
		Lay(() => { sw = Obj("tnt"); s = sw.AddComponent(type); Fill(s); s.cinematic = cinematic; Tween((GameObject)s.switchArt, "pop"); });
		// Timeline from entry: pop at once; cut if cinematic, and the flag cleared, by 0.5 s;
		// first explosion with tntArt gone by 2.5 s; second by 2.7 s; cut ends between 4.48 and
		// 4.52 s; switch gone between 7.16 and 7.20 s.
		Enter(sw, pc.gameObject);
		Assert.Equal(1, Plays(s.switchArt, "pop"));
		Assert.False(Cut);
		Host.Run(0.5f);
		Assert.Equal(cinematic, Cut);
		Assert.False(s.cinematic);
		Host.Run(2);
		Assert.Equal(1, N("tnt.explosives"));
		Assert.False((GameObject)s.tntArt);
		Host.Run(0.2f);
		Assert.Equal(2, N("tnt.explosives"));
		Host.Run(1.78f);
		Assert.Equal(cinematic, Cut);
		Host.Run(0.04f);
		Assert.False(Cut);
		Host.Run(2.64f);
		Assert.True(sw);
		Host.Run(0.04f);
		Assert.False(sw);
	}

	[Fact]
	public void ABossMessageShowsOnceWhenThePlayerArrives()
	{
		bossMessage b = null;
		// Left untagged, and its message starts hidden.
		Lay(() => { b = On<bossMessage>("msgT", "Untagged"); b.message.SetActive(false); });
		Enter(b.gameObject, pc.gameObject);
		// One entry shows the message and disables its own collider.
		Assert.True(b.message.activeSelf);
		Assert.False(b.collider.enabled);
	}

	[Fact]
	public void TheSquidIdlesThenAttacksIsHitAndAttacksAgain()
	{
		bossSquid s = null;
		Lay(() => s = Add<bossSquid>(Obj("squid")));
		Assert.True(s.animationTarget.IsPlaying("idle"));
		// The die clip is on layer 3 from the first frame; played records each clip started, in
		// order: idle then attack by 6.9 s, hit and attack again by 9.1 s.
		Assert.Equal(3, s.animationTarget["die"].layer);
		Host.Run(6.9f);
		Assert.Equal(new[] { "idle", "attack" }, s.animationTarget.played);
		Host.Run(2.2f);
		Assert.Equal(new[] { "idle", "attack", "hit", "attack" }, s.animationTarget.played);
	}

	[Fact]
	public void TheEndPopSwapsTheGablumForTheGuy()
	{
		gablum_end_pop p = null;
		Lay(() => { p = Add<gablum_end_pop>(Obj("pop")); p.poof.SetActive(false); p.guy.SetActive(false); });
		// The Gablum is swapped for the poof and guy between 1.08 and 1.12 s.
		Host.Run(1.08f);
		Assert.True(p.Gablum.activeSelf);
		Host.Run(0.04f);
		Assert.False(p.Gablum.activeSelf);
		Assert.True(p.poof.activeSelf && p.guy.activeSelf);
	}

	[Fact]
	public void ACannonZoneFiresWhileThePlayerIsInsideAndGoesWithTheDestroyer()
	{
		activateBaddie z = null;
		projectileTurret gun = null;
		// deactOnStart leaves the gun inactive after Lay; it is not set to fire on its own.
		Lay(() => { gun = Gun("gun"); z = Add<activateBaddie>(Obj("zone")); z.baddie = gun.gameObject; z.cannon = z.canDeact = z.deactOnStart = true; });
		Assert.False(gun.gameObject.activeSelf);
		Enter(z.gameObject, pc.gameObject);
		// Two shots within 1.02 s of entry; leaving deactivates the gun, and reactivating it by
		// hand fires nothing in the next second.
		Host.Run(1.02f);
		Assert.Equal(2, N("gun.projectile"));
		Exit(z.gameObject, pc.gameObject);
		Assert.False(gun.gameObject.activeSelf);
		gun.gameObject.SetActive(true);
		Host.Run(1);
		Assert.Equal(2, N("gun.projectile"));
		Host.Frame();
		Assert.True(z);
		// A destroyer-tagged body leaving the zone removes the zone after a frame.
		Exit(z.gameObject, Body("wall", "destroyer"));
		Host.Frame();
		Assert.False(z);
	}

	[Fact]
	public void ASpawnPointSpawnsItsEnemyWhereItStands()
	{
		Lay(() =>
		{
			badGuySpawnAuto s = Add<badGuySpawnAuto>(Obj("spawn"));
			s.enemyToActivate = Host.Prefab("imp");
			// The position is set inside the layout, and the clone appears exactly there.
			s.transform.position = new Vector3(5, 2, 0);
		});
		Assert.Equal(new Vector3(5, 2, 0), GameObject.Find("imp(Clone)").transform.position);
	}

	[Fact]
	public void AnEnemySoundRepeatsWhileItIsAwake()
	{
		baddieSound s = null;
		Lay(() => { s = Add<baddieSound>(Obj("snd")); s.plays1 = s.plays2 = true; });
		// The log holds this line after Lay; with plays1 set, Sound1 plays five times in 0.5 s,
		// once per 0.1 s, while Sound2 stays silent.
		Assert.Contains("gablum jumping sound", Host.log);
		Host.Run(0.5f);
		Assert.Equal(5, s.Sound1.plays);
		Assert.Equal(0, s.Sound2.plays);
		// Disabling and enabling keeps the repeat going: five more plays in the next 0.5 s.
		s.gameObject.SetActive(false);
		s.gameObject.SetActive(true);
		Host.Run(0.5f);
		Assert.Equal(10, s.Sound1.plays);
	}

	[Fact]
	public void ASpawnerShootsItsProjectileWhenThePlayerEnters()
	{
		baddieSpawner s = null;
		Lay(() =>
		{
			Prop("boomSound");
			s = Add<baddieSpawner>(Obj("spawner"));
			s.transform.position = new Vector3(3, 1, 0);
			// Yaw 180 reverses x, so the shot, spawned at the spawner's position, moves at
			// velocity x = −5; the boom sound plays once.
			s.transform.eulerAngles = new Vector3(0, 180, 0);
		});
		Enter(s.gameObject, pc.gameObject);
		GameObject shot = GameObject.Find("spawner.projectile(Clone)");
		Assert.Equal(new Vector3(3, 1, 0), shot.transform.position);
		Assert.Equal(-5, shot.rigidbody.velocity.x, 3);
		Assert.Equal(1, GameObject.Find("boomSound").audio.plays);
	}

	[Fact]
	public void EnemyBulletsHurtOnlyThePlayerAndBreakOnWhatStopsThem()
	{
		GameObject[] b = new GameObject[5];
		// Five bullets: b0 meets the player, b1 a crate, b2 a destroyer, b3 a breakable block and
		// b4 a baddie.
		Lay(() => { for (int i = 0; i < 5; i++) b[i] = Add<bulletBaddie>(Obj("b" + i)).gameObject; });
		pc.scoring.takeDamage = true;
		Enter(b[4], Body("imp", "baddie"));
		Enter(b[1], Body("crate", "crate"));
		Enter(b[2], Body("wall", "destroyer"));
		Enter(b[3], Body("block", "breakBlock"));
		// Health still reads 4 after the four non-player hits; only b0 on the player takes it to
		// 3.
		Assert.Equal(4, pc.scoring.health);
		Enter(b[0], pc.gameObject);
		Assert.Equal(3, pc.scoring.health);
		// One frame later b1 and b2 are gone and b2 and b3 have each left a boom poof; b3 goes by
		// 0.7 s, b0 and b4 only by 4.2 s.
		Host.Frame();
		Assert.False(b[1]);
		Assert.False(b[2]);
		Assert.Equal(1, N("b2.boomPoof"));
		Assert.Equal(1, N("b3.boomPoof"));
		Host.Run(0.7f);
		Assert.False(b[3]);
		Assert.True(b[0] && b[4]);
		Host.Run(3.5f);
		Assert.False(b[0]);
		Assert.False(b[4]);
	}

	[Fact]
	public void ABuzzardFiresEveryHalfSecondUntilThePlayerIsFarAway()
	{
		buzzardRide z = null;
		Lay(() => { z = Add<buzzardRide>(Obj("buzz")); z.autoFire = true; z.transform.position = new Vector3(10, 0, 0); });
		// Two shots and two bullet sounds in 1.02 s, one per 0.5 s, with a distance of 10 logged
		// for the buzzard placed at x = 10.
		Host.Run(1.02f);
		Assert.Equal(2, N("buzz.projectile"));
		Assert.Equal(2, z.bulletSound.plays);
		Assert.Contains("Distance to dude: 10", Host.log);
		// With the player moved to x = 200, only one more shot comes in the next second instead of
		// two.
		pc.transform.position = new Vector3(200, 0, 0);
		Host.Run(1);
		Assert.Equal(3, N("buzz.projectile"));
	}

	[Fact]
	public void ATurretFiresOnItsTimerHoldsWhileShotAndABouncerFiresItOnce()
	{
		projectileTurret t = null;
		GameObject pad = null;
		Lay(() =>
		{
			// shootSpeed 3 becomes the shot's velocity x; two auto shots come in 1.02 s.
			t = Gun("gun"); t.autoFire = true; t.shootSpeed = 3;
			Tween(t.cannonActive, "fire");
			pad = Marker<activateWep>("pad", w => { w.bouncer = true; w.shooter = t.gameObject; Tween(w.itemToWiggle, "mushpop"); });
		});
		Host.Run(1.02f);
		Assert.Equal(2, N("gun.projectile"));
		Assert.Equal(3, GameObject.Find("gun.projectile(Clone)").rigidbody.velocity.x);
		Assert.Contains("started baby squids", Host.log);
		// shot = true holds the timer: no new shots for a second.
		t.shot = true;
		Host.Run(1);
		Assert.Equal(2, N("gun.projectile"));
		// The bouncer pad fires once at entry even while shot is set, and plays the cannon's fire
		// tween; clearing shot brings the next timed shot within 0.5 s.
		Enter(pad, pc.gameObject);
		Assert.Equal(3, N("gun.projectile"));
		Assert.Equal(1, Plays(t.cannonActive, "fire"));
		t.shot = false;
		Host.Run(0.5f);
		Assert.Equal(4, N("gun.projectile"));
	}

	[Fact]
	public void ABallOfDeathBoomsOnEverythingItTouches()
	{
		GameObject b = null;
		Lay(() => b = Add<ballOfDeath>(Obj("ball")).gameObject);
		Enter(b, pc.gameObject);
		// The ball leaves a boom poof for the player and for a baddie alike.
		Enter(b, Body("imp", "baddie"));
		Assert.Equal(2, N("ball.boomPoof"));
	}

	[Theory]
	[InlineData(typeof(triggerZombie), 0.6f)]
	[InlineData(typeof(mineExposion), 1f)]
	public void ABlastHurtsThePlayerCloseByShakesTheCameraFartherAndGoes(Type type, float life)
	{
		GameObject far = null, near = null;
		// The far blast at x = 10 shakes the camera within Lay's frame but leaves health at 4; the
		// near one at x = 3.3, laid out in a second Host.Layout, takes one point.
		Lay(() => { pc.scoring.takeDamage = true; far = Obj("far"); ((dynamic)far.AddComponent(type)).bomb = true; far.transform.position = new Vector3(10, 0, 0); });
		Assert.True(pc.cameraScript.shakeTime > 0);
		Assert.Equal(4, pc.scoring.health);
		Host.Layout(() => { near = Obj("near"); ((dynamic)near.AddComponent(type)).bomb = true; near.transform.position = new Vector3(3.3f, 0, 0); });
		Host.Frame();
		Assert.Equal(3, pc.scoring.health);
		// Each blast lasts life seconds: the near one is still there at life − 0.04 s after its
		// frame and gone 0.2 s later, as is the far one.
		Host.Run(life - 0.04f);
		Assert.True(near);
		Host.Run(0.2f);
		Assert.False(near);
		Assert.False(far);
	}

	[Fact]
	public void ZombieTriggersHurtThePlayerAndTakeTheirParentAlong()
	{
		triggerZombie jump = null, mine = null, timed = null;
		Gablum cart = null;
		Lay(() =>
		{
			// z1 makes the player jump and removes its Parent; z2 is built with the cart passed to
			// Obj and is a mine of damage 2 whose Parent is that cart; z3 is snowball-timed.
			jump = Add<triggerZombie>(Obj("z1")); jump.causeJump = jump.destroyParent = true;
			cart = Foe(typeof(Gablum), "cart"); cart.health = 5;
			mine = Add<triggerZombie>(Obj("z2", cart.gameObject)); mine.mine = true; mine.damage = 2; mine.Parent = cart.gameObject;
			timed = Add<triggerZombie>(Obj("z3")); timed.snowball = true;
		});
		pc.scoring.takeDamage = true;
		// The player touching z1 drops to health 3, z1's Parent is gone with a poof after a frame,
		// and within 0.1 s the player has risen above y = 0.
		Enter(jump.gameObject, pc.gameObject);
		Assert.Equal(3, pc.scoring.health);
		Host.Frame();
		Assert.False(jump.Parent);
		Assert.Equal(1, N("z1.poof"));
		Host.Run(0.1f);
		Assert.True(pc.transform.position.y > 0);
		// The player touching the mine takes 2 from the cart's health, 5 to 3.
		Enter(mine.gameObject, pc.gameObject);
		Assert.Equal(3, cart.health);
		// z3 poofs and removes its Parent within about 5 s without being touched.
		Host.Run(5);
		Assert.Equal(1, N("z3.poof"));
		Assert.False(timed.Parent);
	}

	[Fact]
	public void AMineHitsTheBaddieItTouchesAndABlockBreaksUnderABlast()
	{
		mineExposion m = null, s = null, timed = null;
		Gablum g = null;
		GameObject block = null;
		Lay(() =>
		{
			m = Add<mineExposion>(Obj("mine")); m.mine = true; m.damage = 2;
			s = Add<mineExposion>(Obj("ball"));
			timed = Add<mineExposion>(Obj("timed")); timed.snowball = true;
			g = Foe(typeof(Gablum), "imp"); g.health = 5;
			block = Add<blockBreak>(Body("block", "breakBlock")).gameObject;
		});
		// The mine touching the Gablum takes 2 from it, 5 to 3, and is gone with a poof after a
		// frame.
		Enter(m.gameObject, g.gameObject);
		Assert.Equal(3, g.health);
		Host.Frame();
		Assert.False(m.Parent);
		Assert.Equal(1, N("mine.poof"));
		// The plain mine on the block keeps its Parent until between 0.96 and 1.0 s after entry;
		// the block is gone by 4.2 s, and the snowball-timed mine poofs a second after that.
		Enter(s.gameObject, block);
		Host.Run(0.96f);
		Assert.True(s.Parent);
		Host.Run(0.04f);
		Assert.False(s.Parent);
		Host.Run(3.2f);
		Assert.False(block);
		Host.Run(1);
		Assert.Equal(1, N("timed.poof"));
		Assert.False(timed.Parent);
	}

	[Fact]
	public void ABossPlatformShakesCrumblesAndPoofsWhenTheDestroyerComes()
	{
		platBossCrumble p = null, q = null, timed = null;
		Lay(() =>
		{
			p = Add<platBossCrumble>(Obj("plat")); p.canpoof = p.canCrumble = true;
			Tween(p.block, "shake");
			// crumbleParts is parented under p and hidden, so the test can see it shown and
			// unparented later.
			p.crumbleParts.transform.parent = p.transform;
			p.crumbleParts.SetActive(false);
			q = Add<platBossCrumble>(Obj("plat2")); q.canpoof = true;
			timed = Add<platBossCrumble>(Obj("plat3")); timed.manaulDestruction = true;
		});
		// The player does not set the platform off; a destroyer does, shaking the block and
		// releasing crumbleParts to the root during the Enter call.
		Enter(p.gameObject, pc.gameObject);
		Assert.Equal(0, Plays(p.block, "shake"));
		Enter(p.gameObject, Body("wall", "destroyer"));
		Assert.Equal(1, Plays(p.block, "shake"));
		Assert.True(p.crumbleParts.activeSelf);
		Assert.Null(p.crumbleParts.transform.parent);
		// q gets the manualDestroy message and timed, with manaulDestruction set, gets none; all
		// three go between 0.98 and 1.02 s, p and q with a poof, while the released crumbleParts
		// stays.
		q.SendMessage("manualDestroy");
		Host.Run(0.98f);
		Assert.True(p && q && timed);
		Host.Run(0.04f);
		Assert.False(p || q || timed);
		Assert.Equal(1, N("plat.poof"));
		Assert.Equal(1, N("plat2.poof"));
		Assert.True(p.crumbleParts);
	}
}
