/*
 * Drives the player built by GameTest.Player through the Host. Each test lays out a level, sets
 * axes, buttons, keys or touches, and advances frames or time. It then asserts on positions,
 * velocities, which form is active, animation clips, tween and sound play counts, and logged text.
 * Level, Press, Driver and Form are the shared steps: pc is set inside each Level call, and cc is
 * read from it on every use, so both only work after Level. Weapon, hitbox and touch-stick tests
 * build their own small scenes with Hit, Ammo, Shots, Clones and Stick, and read results from
 * Target's counters and from clone counts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The player: controller, forms, weapons.
public class PlayerTests : GameTest
{
	/// <summary>
	/// Assigned only inside Level's layout callback; in tests that never call Level it stays null,
	/// so cc and Form can't be used there.
	/// </summary>
	PlatformController pc;
	/// <summary>
	/// Looks the CharacterController up on every access instead of caching it, so it always follows
	/// the current pc; with pc still null the member access throws.
	/// </summary>
	CharacterController cc { get { return pc.GetComponent<CharacterController>(); } }

	// A level: the player under gravity, its forms under it.
	void Level(Action more = null)
	{
		// Everything in the callback, including the test's extra step, is built before the single
		// Frame below, so added objects already exist when the scripts first run.
		Host.Layout(() =>
		{
			pc = Player();
			pc.MainGravity = -10;
			// guyToFlip points at boxBase, which Player gave a "flip" tween; the jump test counts
			// that tween's plays to see the air flip.
			pc.guyToFlip = pc.boxBase;
			foreach (GameObject f in new[] { pc.mainChar, pc.spaceGuy, pc.jetpackDude, pc.buggy, pc.dragon, pc.sledDude })
				f.transform.parent = pc.transform;
			// Runs after the player exists, so a callback may read pc and the fields Fill gave it.
			more?.Invoke();
		});
		Host.Frame();
	}

	/// <summary>
	/// Holds the button for exactly one Host.Frame; the release comes with no frame after it, so
	/// the next frame a test runs sees the button up.
	/// </summary>
	void Press(string button)
	{
		Host.SetButton(button, true);
		Host.Frame();
		Host.SetButton(button, false);
	}

	/// <summary>
	/// Builds a form-animation script the way the scene would. The form first gets the three tweens
	/// such scripts look up, then the component is added, then its public field named character is
	/// set by reflection to the player's CharacterController, and Fill supplies the other
	/// engine-type fields. If T has no public field named character, GetField returns null and the
	/// call throws, so only such types fit.
	/// </summary>
	T Driver<T>(GameObject form) where T : Component
	{
		Tween(form, "turnRight", "turnLeft", "stop");
		T d = form.AddComponent<T>();
		typeof(T).GetField("character").SetValue(d, cc);
		Fill(d);
		return d;
	}

	/// <summary>
	/// The form numbers and the object each one activates are tabled in
	/// PowerUpSwitchesOnOneFormWithItsSettings.
	/// </summary>
	void Form(int type) { pc.SendMessage("powerUp", type); }

	[Fact]
	public void ThePlayerRunsAndJumpsOnceMoreInTheAir()
	{
		Level();
		pc.runSpeed = 12;
		Host.SetAxis("Horizontal", 1);
		// With runSpeed 12 and the stick fully right, x is expected at 8 after one second; holding
		// buttX then expects 20 one second later, 12 units in that second.
		Host.Run(1);
		Assert.Equal(8, pc.transform.position.x, 3);
		Host.SetButton("buttX", true);
		Host.Run(1);
		Assert.Equal(20, pc.transform.position.x, 3);
		Host.SetAxis("Horizontal", 0);
		// z is set to 3 so the next check can see the jump pull it back to 0.
		pc.transform.position = new Vector3(20, 0, 3);
		Press("buttA");
		Assert.Equal(0, pc.transform.position.z);
		Assert.True(pc.transform.position.y > 0);
		Host.Run(0.2f);
		iTweenEvent flip = pc.boxBase.GetComponent<iTweenEvent>();
		// The second press, in the air, plays boxBase's flip once and logs "jump face".
		Press("buttA");
		Assert.Equal(1, flip.plays);
		Assert.Contains("jump face", Host.log);
		Host.Run(0.2f);
		// A third press neither flips again nor jumps: jumpSound stays at two plays, one per real
		// jump.
		Press("buttA");
		Assert.Equal(1, flip.plays);
		Assert.Equal(2, pc.jumpSound.plays);
		Host.Run(3);
		Assert.True(cc.isGrounded);
	}

	[Fact]
	public void InTheAirFallIsCappedAndControlIsAQuarter()
	{
		Level();
		// Clearing the floor that Player set at height 0 leaves the player falling the whole time.
		cc.floor = null;
		pc.fallspeed = -5;
		Host.SetAxis("Horizontal", 1);
		Host.Run(2);
		Assert.Equal(2, cc.velocity.x, 3);
		// Expected: x velocity 2 under full stick and y velocity settled at -15.4, still -15.4 one
		// frame later.
		Assert.Equal(-15.4f, cc.velocity.y, 3);
		Host.Frame();
		Assert.Equal(-15.4f, cc.velocity.y, 3);
	}

	[Fact]
	public void PowerUpSwitchesOnOneFormWithItsSettings()
	{
		Level();
		// dragonJump feeds the jumpSpeed expected for type 9 in the table.
		pc.dragonJump = 40;
		// Each row holds the powerUp number, the one object expected active among all listed, and
		// the expected gravity, runnerStyle and jumpSpeed. Type 1 comes last, so the player ends
		// as mainChar. jetpackDude is listed for both 7 and 12, so the active objects are taken
		// Distinct before comparing.
		var forms = new (int type, GameObject form, float g, bool runner, float jump)[] {
			(2, pc.spaceGuy, -10, false, 16), (3, pc.submarine, 0, false, 16), (4, pc.sledDude, -20, true, 39),
			(5, pc.sledDude2, -10, true, 39), (6, pc.cartDude, -20, true, 39), (7, pc.jetpackDude, -10, false, 16),
			(8, pc.boxCoptor, -8, false, 16), (9, pc.dragon, -30, true, 40), (11, pc.buggy, -10, true, 16),
			(12, pc.jetpackDude, -10, true, 16), (1, pc.mainChar, -10, false, 16) };
		GameObject[] all = forms.Select(f => f.form).ToArray();
		foreach (var f in forms)
		{
			Form(f.type);
			// Exactly one listed object may be active after each powerUp.
			Assert.Equal(new[] { f.form }, all.Where(o => o.activeSelf).Distinct());
			Assert.Equal(f.g, Physics.gravity.y);
			Assert.Equal(f.runner, pc.runnerStyle);
			Assert.Equal(f.jump, pc.jumpSpeed);
			// Type-specific settings: coptor only for 3, canJet only for 8, camera heightOffset 3
			// only for 5 (else 7), radius 1.8 and center.y 1.66 only for 11 (else 0.5 and 0).
			Assert.Equal(f.type == 3, pc.coptor);
			Assert.Equal(f.type == 8, pc.canJet);
			Assert.Equal(f.type == 5 ? 3 : 7, pc.cameraScript.heightOffset);
			Assert.Equal(f.type == 11 ? 1.8f : 0.5f, cc.radius);
			Assert.Equal(f.type == 11 ? 1.66f : 0, cc.center.y);
		}
		Assert.Same(pc.GPBGnorm, pc.GPbackground.renderer.material.mainTexture);
		// After nodragonCostume the first powerUp 9 leaves the dragon off; the same message one
		// second later turns it on.
		pc.nodragonCostume();
		Form(9);
		Assert.False(pc.dragon.activeSelf);
		Host.Run(1);
		Form(9);
		Assert.True(pc.dragon.activeSelf);
	}

	[Fact]
	public void RunnerFormsRunRightAndCoptorFormsFlyOnTheirLane()
	{
		Level();
		// Form 4 is a runner, so even with the stick pushed left x is expected at 12 after one
		// second.
		Form(4);
		Host.SetAxis("Horizontal", -1);
		Host.Run(1);
		Assert.Equal(12, pc.transform.position.x, 3);
		Form(3);
		// Form 3 starts at z=2; with Vertical up and buttA pressed it is expected at y=8 and z=0
		// after 0.98 s, with no jump sound played.
		pc.transform.position = new Vector3(0, 0, 2);
		Host.SetAxis("Horizontal", 0);
		Host.SetAxis("Vertical", 1);
		Press("buttA");
		Host.Run(0.98f);
		Assert.Equal(8, pc.transform.position.y, 3);
		Assert.Equal(0, pc.transform.position.z);
		Assert.Equal(0, pc.jumpSound.plays);
	}

	[Fact]
	public void JetFuelDrainsRecoloursTheBarAndRunsOut()
	{
		GameObject can = null;
		// A fuel can with powerUpType 10, built inside Level so it exists at the first frame.
		Level(() => { can = Obj("fuel"); can.AddComponent<powerUps>().powerUpType = 10; });
		Form(7);
		pc.thrust = 15;
		// Collecting the can shows the fuel gauge before any thrust is used.
		Enter(can, pc.gameObject);
		Assert.True(pc.fuelParent.activeSelf);
		Material bar = pc.fuelbar.renderer.material;
		Host.SetButton("LB", true);
		Host.Run(1);
		Assert.True(pc.transform.position.y > 3);
		// After one second of LB, jetFuel is expected at 85 and the bar's x scale at 72.25.
		Assert.Equal(85, pc.jetFuel, 2);
		Assert.Equal(72.25f, pc.fuelbar.transform.localScale.x, 2);
		// The bar goes green, then yellow after two more seconds and red after two more; after 1.7
		// more the fuel runs out, jetting stops and the gauge hides.
		Assert.Equal(Color.green, bar.color);
		Host.Run(2);
		Assert.Equal(Color.yellow, bar.color);
		Host.Run(2);
		Assert.Equal(Color.red, bar.color);
		Host.Run(1.7f);
		Assert.False(pc.canJet);
		Assert.False(pc.fuelParent.activeSelf);
		float top = pc.transform.position.y;
		Host.Run(1);
		// With jetting gone, the player falls from the height reached.
		Assert.True(pc.transform.position.y < top);
	}

	[Fact]
	public void AHitStopsTimeHopsAndHidesTheFootAWhile()
	{
		Level();
		pc.scoring.takeDamage = true;
		Host.SetAxis("Horizontal", 1);
		// Broadcast reaches every script on the player, including scoring, whose takeDamage was
		// turned on just above.
		pc.gameObject.BroadcastMessage("ApplyDamage", 1);
		// A hit drops Time.timeScale to 0.1 and hides footBopper until 0.1 s later.
		Assert.Equal(0.1f, Time.timeScale);
		Assert.False(pc.footBopper.activeSelf);
		Host.Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(pc.transform.position.y > 0);
		// The hop after the hit lifts the player, but the held stick doesn't move x.
		Assert.Equal(0, pc.transform.position.x);
		Host.Run(0.4f);
		Assert.True(pc.canControl);
		// Control returns by 0.5 s while footBopper is still hidden; it is shown again 0.1 s after
		// that.
		Assert.False(pc.footBopper.activeSelf);
		Host.Run(0.1f);
		Assert.True(pc.footBopper.activeSelf);
	}

	[Fact]
	public void ACrateSpinsTheBuggyBackThenHurts()
	{
		GameObject crate = null;
		Level(() =>
		{
			crate = Obj("crate");
			// The crate's orb list holds one Host prefab; boomSound is created as a prop for the
			// crate's scripts.
			Add<buggyCrateTrigger>(crate).orb = new[] { Host.Prefab("orb") };
			Tween(crate, "pop");
			Prop("boomSound");
		});
		Form(11);
		pc.scoring.takeDamage = true;
		Enter(crate, pc.gameObject);
		// Entering the crate plays the buggy's "spin" tween, which Player added.
		Assert.Equal(1, pc.buggy.GetComponent<iTweenEvent>().plays);
		Host.Run(0.38f);
		Assert.True(pc.transform.position.x < 0);
		// The buggy is pushed back to x<0 within 0.38 s while health is still 4; 0.02 s later
		// health is 1.
		Assert.Equal(4, pc.scoring.health);
		Host.Run(0.02f);
		Assert.Equal(1, pc.scoring.health);
	}

	[Fact]
	public void CutscenesLockThePlayerBehindTheLetterbox()
	{
		// The two beat targets are built before the first frame for the camera script to read.
		Level(() => pc.cameraScript.beatTargets = new[] { Obj("door1").transform, Obj("door2").transform });
		Host.SetAxis("Horizontal", 1);
		pc.SendMessage("cutscenebeat2");
		Assert.True(pc.letterbox.renderer.enabled);
		Assert.False(pc.hudLeft.activeSelf);
		// For 3.4 s of the cutscene the held stick doesn't move the player; by 3.6 s the letterbox
		// is off and x grows.
		Host.Run(3.4f);
		Assert.Equal(0, pc.transform.position.x);
		Host.Run(0.2f);
		Assert.False(pc.letterbox.renderer.enabled);
		Assert.True(pc.transform.position.x > 0);
		pc.SendMessage("cutsceneLeft");
		// cutsceneLeft shifts the camera to horOffset -10 and freezes movement until cutsceneEnd
		// restores the HUD and movement.
		Assert.Equal(-10, pc.cameraScript.horOffset);
		Assert.True(pc.noMoving);
		pc.SendMessage("cutsceneEnd");
		Assert.True(pc.hudLeft.activeSelf && pc.hudRight.activeSelf);
		Assert.False(pc.noMoving);
	}

	[Fact]
	public void AtTheLevelEndThePlayerWinksThenWalksOnStage()
	{
		beatLevel goal = null;
		// gameMusic and bossMusic are created only so their removal by endLevel can be checked.
		Level(() => { goal = Add<beatLevel>(Obj("goal")); Obj("gameMusic"); Obj("bossMusic"); });
		Form(9);
		// The coroutine is started by hand, as the goal would, and checked after one frame.
		goal.StartCoroutine(goal.endLevel());
		Host.Frame();
		Assert.True(pc.mainChar.activeSelf);
		Assert.False(pc.dragon.activeSelf);
		Assert.Null(GameObject.Find("gameMusic"));
		Assert.Null(GameObject.Find("bossMusic"));
		Assert.Equal(1, pc.beatLevelSound.plays);
		Assert.Equal(10, pc.cameraScript.zoom);
		Host.Run(2);
		// The wink is logged by 2 s; by 3.5 s endGuy replaces mainChar, the camera stops following
		// and the "endMove" tween has played once.
		Assert.Contains("wink face", Host.log);
		Host.Run(1.5f);
		Assert.True(pc.endGuy.activeSelf);
		Assert.False(pc.mainChar.activeSelf);
		Assert.False(pc.cameraScript.following);
		Assert.Equal(1, pc.gameObject.GetComponents<iTweenEvent>().Single(e => e.tweenName == "endMove").plays);
		Assert.True(pc.transform.position.y > 0);
		Host.Run(2);
		Assert.True(pc.animationGuy.IsPlaying("run"));
	}

	/// <summary>
	/// Records the messages weapons and hitboxes send: snowball adds its damage to hits, while
	/// fireBreath and headBreak append "fire" and "head" to got.
	/// </summary>
	class Target : MonoBehaviour
	{
		public int hits;
		public string got = "";
		void snowball(int damage) { hits += damage; }
		void fireBreath() { got += "fire"; }
		void headBreak() { got += "head"; }
	}

	static GameObject Hit(string tag)
	{
		// Name and tag are both set to tag; the Collider gives Enter a collider to pass in
		// OnTriggerEnter.
		GameObject go = Obj(tag, tag: tag);
		go.AddComponent<Collider>();
		go.AddComponent<Target>();
		return go;
	}

	/// <summary>
	/// Counts every live GameObject whose name ends in "(Clone)", so expected counts include
	/// effects as well as shots.
	/// </summary>
	static int Clones() { return UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name.EndsWith("(Clone)")); }

	static Rigidbody[] Shots(string name)
	{
		// Only clones of the named prefab, which Ammo gave a Rigidbody so their velocity can be
		// read.
		return UnityEngine.Object.FindObjectsOfType(typeof(Rigidbody)).Cast<Rigidbody>().Where(r => r.name == name + "(Clone)").ToArray();
	}

	static Rigidbody Ammo(string name) { return Host.Prefab(name).AddComponent<Rigidbody>(); }

	[Fact]
	public void RBShootsOncePerHalfSecondAndReArmsOnEnable()
	{
		projectileSpawner gun = null;
		Level(() =>
		{
			// The gun hangs under mainChar, so switching forms turns it off and back on.
			gun = Obj("gun", pc.mainChar).AddComponent<projectileSpawner>();
			gun.projectile = Ammo("ball");
			Fill(gun);
		});
		Press("RB");
		Assert.Equal(5, Shots("ball").Single().velocity.x, 3);
		Assert.Equal(1, gun.shootSound.plays);
		// Two clones: the ball and one more.
		Assert.Equal(2, Clones());
		Press("RB");
		Host.Run(0.46f);
		Press("RB");
		// Still one ball after the second and third presses, 0.46 s apart; the fourth press fires
		// a second ball.
		Assert.Single(Shots("ball"));
		Press("RB");
		Assert.Equal(2, Shots("ball").Length);
		// Form 2 deactivates mainChar and Form 1 reactivates it; the shot right after fires
		// without waiting out the half second.
		Form(2);
		Form(1);
		Press("RB");
		Assert.Equal(3, Shots("ball").Length);
	}

	[Fact]
	public void TheJetpackShootsBoltsTheWayItFaces()
	{
		SpacejetPack jet = null;
		spaceProjectile gun = null;
		Level(() =>
		{
			jet = Driver<SpacejetPack>(pc.jetpackDude);
			gun = Obj("gun", pc.jetpackDude).AddComponent<spaceProjectile>();
			gun.projectile = Ammo("bolt");
			gun.animScript = jet;
			Fill(gun);
		});
		Form(7);
		Host.SetAxis("Horizontal", -1);
		Host.Run(0.1f);
		Press("RB");
		// The stick was held left for 0.1 s, so the bolt flies at -5.
		Assert.Equal(-5, Shots("bolt").Single().velocity.x, 3);
		Assert.True(jet.animationTarget.IsPlaying("attack"));
		Assert.Equal(1, jet.shootGlow.plays);
		Assert.Equal(1, gun.shootSound.plays);
		Form(12);
		Host.Run(0.1f);
		Press("RB");
		// In form 12 the fastest bolt is expected at x velocity 35.
		Assert.Equal(35, Shots("bolt").Max(b => b.velocity.x), 3);
		gun.bolt = false;
		Host.Run(0.5f);
		Press("RB");
		// With bolt off, the shot that follows carries zero velocity.
		Assert.Contains(Shots("bolt"), b => b.velocity == Vector3.zero);
	}

	[Fact]
	public void BoltsHitBaddiesAndBlocksOrFizzleOut()
	{
		bolt[] b = null;
		GameObject baddie = null, block = null, wall = null, boom = null;
		Host.Layout(() =>
		{
			boom = Prop("boomSound2");
			b = new[] { Add<bolt>(Obj("b1")), Add<bolt>(Obj("b2")), Add<bolt>(Obj("b3")), Add<bolt>(Obj("b4")) };
			baddie = Hit("baddie"); block = Hit("breakBlock"); wall = Hit("Untagged");
		});
		// Every bolt's done is set to 1 before the first frame.
		foreach (bolt x in b) x.done = 1;
		Host.Frame();
		Enter(b[0].gameObject, baddie);
		Enter(b[1].gameObject, block);
		Enter(b[2].gameObject, wall);
		Host.Frame();
		Assert.Equal(1, baddie.GetComponent<Target>().hits);
		Assert.Equal("fire", block.GetComponent<Target>().got);
		// A destroyed Unity object converts to false, so this checks that both the bolt that hit
		// the baddie and the one that hit the block are gone.
		Assert.False(b[0] || b[1]);
		Assert.True(b[2]);
		// Two booms and four clones after the two hits; after another second the bolt on the wall
		// and the idle bolt are gone too, with four booms and six clones.
		Assert.Equal(2, boom.audio.plays);
		Assert.Equal(4, Clones());
		Host.Run(1);
		Assert.False(b[2] || b[3]);
		Assert.Equal(4, boom.audio.plays);
		Assert.Equal(6, Clones());
	}

	[Fact]
	public void SnowballsHitBaddiesAndBlocksOrMeltAway()
	{
		snowball[] s = null;
		GameObject baddie = null, block = null, wall = null, boom = null;
		Host.Layout(() =>
		{
			boom = Prop("boomSound");
			s = new[] { Add<snowball>(Obj("s1")), Add<snowball>(Obj("s2")), Add<snowball>(Obj("s3")) };
			// The baddie here is tagged "destroyall".
			baddie = Hit("destroyall"); block = Hit("breakBlock"); wall = Hit("Untagged");
		});
		Host.Frame();
		Enter(s[0].gameObject, baddie);
		Enter(s[1].gameObject, block);
		Enter(s[2].gameObject, wall);
		Host.Frame();
		Assert.Equal(1, baddie.GetComponent<Target>().hits);
		Assert.Equal("fire", block.GetComponent<Target>().got);
		Assert.False(s[0] || s[1]);
		Assert.Equal(2, boom.audio.plays);
		Assert.Equal(4, Clones());
		// The snowball on the wall lasts past 1.46 s and is gone by 1.48 s.
		Host.Run(1.46f);
		Assert.True(s[2]);
		Host.Run(0.02f);
		Assert.False(s[2]);
		Assert.Equal(6, Clones());
	}

	[Fact]
	public void HeadAndFootHitboxesBreakBlocksStompBaddiesAndShakeTrees()
	{
		headbreak head = null, foot = null, front = null;
		GameObject block = null, baddie = null, tree = null;
		Level(() =>
		{
			// The three hitboxes are children of the player, so their reactions can move it.
			head = Add<headbreak>(Obj("head", pc.gameObject)); head.head = true;
			foot = Add<headbreak>(Obj("foot", pc.gameObject)); foot.foot = true;
			front = Add<headbreak>(Obj("front", pc.gameObject)); front.buggyFront = true;
			block = Hit("breakBlock"); baddie = Hit("baddie"); tree = Hit("tree");
		});
		Enter(foot.gameObject, baddie);
		Host.Frame();
		// A stomp deals 2 and bounces the player above 0.
		Assert.Equal(2, baddie.GetComponent<Target>().hits);
		float y = pc.transform.position.y;
		Assert.True(y > 0);
		Enter(head.gameObject, block);
		Host.Frame();
		Assert.Equal("head", block.GetComponent<Target>().got);
		// A head hit on the block sends headBreak and pushes the player down from the stomp
		// height.
		Assert.True(pc.transform.position.y < y);
		Enter(front.gameObject, baddie);
		// The buggy front adds another 2, for 4 in all.
		Assert.Equal(4, baddie.GetComponent<Target>().hits);
		Enter(head.gameObject, tree);
		Assert.Contains("trees", Host.log);
		// Hitting a tree logs "trees"; one clone exists after all these hits.
		Assert.Equal(1, Clones());
	}

	[Fact]
	public void TheCartsHeadBreaksBlocksAndItsFootHitsBaddies()
	{
		cartBreak head = null, foot = null;
		GameObject block = null, baddie = null;
		Level(() =>
		{
			head = Add<cartBreak>(Obj("head", pc.gameObject)); head.head = true;
			foot = Add<cartBreak>(Obj("foot", pc.gameObject)); foot.foot = true;
			block = Hit("breakBlock"); baddie = Hit("baddie");
		});
		// Jumps first so the head hit can be seen pushing the player down.
		Press("buttA");
		float y = pc.transform.position.y;
		Enter(head.gameObject, block);
		Host.Frame();
		Assert.Equal("head", block.GetComponent<Target>().got);
		Assert.True(pc.transform.position.y < y);
		Enter(foot.gameObject, baddie);
		Enter(foot.gameObject, block);
		Assert.Equal(2, baddie.GetComponent<Target>().hits);
		// The foot hits the baddie but not the block: got stays "head".
		Assert.Equal("head", block.GetComponent<Target>().got);
	}

	[Fact]
	public void OnDeathRemovesTheObject()
	{
		GameObject go = null;
		Host.Layout(() => go = Obj("corpse"));
		go.AddComponent<kill>();
		go.SendMessage("OnDeath");
		// The object is destroyed by the next frame after OnDeath.
		Host.Frame();
		Assert.False(go);
	}

	[Fact]
	public void ThePlayerPushesLooseBodiesSideways()
	{
		push p = null;
		Rigidbody crate = null;
		Host.Layout(() => { p = Obj("dude").AddComponent<push>(); crate = Obj("crate").AddComponent<Rigidbody>(); crate.gameObject.AddComponent<Collider>(); crate.useGravity = false; });
		// The hit direction (1, 0.5, 1) is reused for both side hits.
		var side = new ControllerColliderHit(crate.collider, new Vector3(1, 0.5f, 1));
		p.SendMessage("OnControllerColliderHit", side);
		// canPush is off, so nothing moves.
		Assert.Equal(Vector3.zero, crate.velocity);
		p.canPush = true;
		// With canPush on, a hit pointing down (y -0.5) still leaves the crate at rest.
		p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(crate.collider, new Vector3(1, -0.5f, 0)));
		Assert.Equal(Vector3.zero, crate.velocity);
		p.SendMessage("OnControllerColliderHit", side);
		// The side hit is expected to give (2, 0, 2): no vertical part and the sideways parts
		// doubled.
		Assert.Equal(new Vector3(2, 0, 2), crate.velocity);
		crate.isKinematic = true;
		p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(crate.collider, Vector3.left));
		// A kinematic crate keeps its earlier velocity.
		Assert.Equal(new Vector3(2, 0, 2), crate.velocity);
	}

	[Fact]
	public void PressingXHoldsButtonDownHalfASecond()
	{
		pressX x = null;
		Host.Layout(() => x = Obj("x").AddComponent<pressX>());
		Host.Frame();
		Host.SetKey(KeyCode.X, true);
		Host.Frame();
		Assert.True(x.buttonDown);
		Host.Run(0.48f);
		// buttonDown lasts through 0.48 s and is off by 0.5 s; JoystickButton3 sets it the same
		// way.
		Assert.True(x.buttonDown);
		Host.Run(0.02f);
		Assert.False(x.buttonDown);
		Host.SetKey(KeyCode.X, false);
		Host.SetKey(KeyCode.JoystickButton3, true);
		Host.Frame();
		Assert.True(x.buttonDown);
	}

	[Fact]
	public void TheBuggyIdlesRunsWithDustJumpsAndLands()
	{
		Buggy b = null;
		Level(() => b = Driver<Buggy>(pc.buggy));
		Animation a = b.animationTarget;
		Assert.True(a.IsPlaying("idle"));
		// The buggy plays run with dust only after powerUp 11; before that it idles.
		Form(11);
		Host.Frame();
		Assert.True(a.IsPlaying("run") && b.dust.isPlaying);
		Press("buttA");
		Assert.True(a.IsPlaying("jump"));
		Assert.False(b.dust.isPlaying);
		Host.Run(1);
		Assert.True(a.IsPlaying("jumpland"));
		// jumpland is expected on animation layer 2.
		Assert.Equal(2, a["jumpland"].layer);
	}

	[Fact]
	public void TheDragonTurnsItsShooterAndPicksItsClips()
	{
		DragonFace d = null;
		// suit is set before the first frame so the dragon script sees it.
		Level(() => { d = Driver<DragonFace>(pc.dragon); d.suit = true; });
		Animation a = d.animationTarget;
		pc.dragonJump = 40;
		Form(9);
		Host.Run(0.1f);
		Assert.True(a.IsPlaying("run"));
		Assert.Equal(2, a["attack"].speed);
		Assert.True(iTweenEvent.GetEvent(pc.dragon, "turnRight").plays > 0);
		Press("buttA");
		Assert.True(a.IsPlaying("jump"));
		Host.Run(1);
		Assert.True(a.IsPlaying("land"));
		// Setting runnerModeSpeed negative turns the shooter to 180 degrees on y and plays
		// "turnLeft" once; zero then gives "idleleft".
		pc.runnerModeSpeed = -14;
		Host.Frame();
		Assert.Equal(180, d.shooter.transform.eulerAngles.y, 3);
		Assert.Equal(1, iTweenEvent.GetEvent(pc.dragon, "turnLeft").plays);
		pc.runnerModeSpeed = 0;
		Host.Frame();
		Assert.True(a.IsPlaying("idleleft"));
	}

	[Fact]
	public void TheMonsterRunsWithDustJumpsOnceAndLandsWithParticles()
	{
		MonsterFace m = null;
		Level(() => m = Driver<MonsterFace>(pc.mainChar));
		Animation a = m.animationTarget;
		Assert.True(a.IsPlaying("idleRight"));
		Host.SetAxis("Horizontal", -1);
		Host.Frame();
		Assert.True(a.IsPlaying("run") && m.dustParts.isPlaying);
		Host.SetAxis("Horizontal", 0);
		Press("buttA");
		Host.Run(0.3f);
		// Within 0.3 s of the press, "jump" has been played exactly once.
		Assert.Single(a.played, c => c == "jump");
		Assert.False(m.dustParts.isPlaying);
		Host.Run(1);
		Assert.True(a.IsPlaying("jumpLand") && a.IsPlaying("idleLeft"));
		Assert.Equal(1, m.jumpParts.plays);
	}

	[Fact]
	public void TheJetpackFormShowsItsGunAndPlaysItsJumpOnce()
	{
		SpacejetPack j = null;
		Level(() => j = Driver<SpacejetPack>(pc.jetpackDude));
		Animation a = j.animationTarget;
		Form(1);
		// The shooter is hidden in the main form and shown in form 7.
		Assert.False(j.shooter.activeSelf);
		Form(7);
		Assert.True(j.shooter.activeSelf);
		Press("buttA");
		Host.Run(0.3f);
		Assert.Single(a.played, c => c == "jump");
		Host.Run(1);
		Assert.True(a.IsPlaying("jumpLand") && a.IsPlaying("idleRight"));
		// attack is expected on animation layer 3.
		Assert.Equal(3, a["attack"].layer);
	}

	[Fact]
	public void TheSpaceGuyShowsItsGunRunsJumpsAndLands()
	{
		SpaceGuyAni g = null;
		Level(() => g = Driver<SpaceGuyAni>(pc.spaceGuy));
		Animation a = g.animationTarget;
		Form(1);
		Assert.False(g.shooter.activeSelf);
		Form(2);
		Assert.True(g.shooter.activeSelf);
		Host.SetAxis("Horizontal", 1);
		Host.Frame();
		Assert.True(a.IsPlaying("run"));
		Assert.Equal(1, iTweenEvent.GetEvent(pc.spaceGuy, "turnRight").plays);
		Host.SetAxis("Horizontal", 0);
		Press("buttA");
		Assert.True(a.IsPlaying("jump"));
		Host.Run(1);
		Assert.True(a.IsPlaying("jumpLand") && a.IsPlaying("idleRight"));
	}

	[Fact]
	public void TheBallStopsOnlyWhenStandingOnTheGround()
	{
		morphball m = null;
		Level(() => m = Driver<morphball>(pc.mainChar));
		iTweenEvent stop = iTweenEvent.GetEvent(pc.mainChar, "stop");
		// The ball plays "stop" once at start; during the jump the count stays 1, and after
		// landing it rises.
		Assert.Equal(1, stop.plays);
		Host.SetAxis("Horizontal", -1);
		Host.Frame();
		Assert.Equal(1, iTweenEvent.GetEvent(pc.mainChar, "turnLeft").plays);
		Host.SetAxis("Horizontal", 0);
		Press("buttA");
		Host.Run(0.3f);
		Assert.Equal(1, stop.plays);
		Host.Run(1);
		Assert.True(stop.plays > 1);
	}

	[Fact]
	public void TheGuyLandsRunsIdlesUntilTheGameEnds()
	{
		guyAnimation g = null;
		Level(() => g = Driver<guyAnimation>(pc.mainChar));
		Animation a = g.animationTarget;
		Assert.True(a.IsPlaying("idle"));
		Host.SetAxis("Horizontal", 1);
		Press("buttA");
		Host.Run(1);
		// Landing plays "land" as WrapMode.Once, then run continues.
		Assert.Contains("land", a.played);
		Assert.Equal(WrapMode.Once, a["land"].wrapMode);
		Assert.True(a.IsPlaying("run"));
		// After OnEndGame no further clips are played.
		pc.mainChar.SendMessage("OnEndGame");
		int n = a.played.Count;
		Host.Run(0.2f);
		Assert.Equal(n, a.played.Count);
	}

	[Fact]
	public void FormsAttackFlashWhenHurtAndKnowWhenInWater()
	{
		dynamic[] d = null;
		GameObject pool = null;
		Level(() =>
		{
			// Six form scripts on their own child objects; dynamic lets the loops read fields the
			// types share, and a missing member would throw at run time.
			d = new dynamic[] { Driver<Buggy>(Obj("f1", pc.gameObject)), Driver<DragonFace>(Obj("f2", pc.gameObject)),
				Driver<MonsterFace>(Obj("f3", pc.gameObject)), Driver<SpaceGuyAni>(Obj("f4", pc.gameObject)),
				Driver<SpacejetPack>(Obj("f5", pc.gameObject)), Driver<morphball>(Obj("f6", pc.gameObject)) };
			foreach (dynamic x in d) x.takeDamage = true;
			pool = Obj("pool");
			pool.AddComponent<water>();
		});
		pc.gameObject.BroadcastMessage("attack");
		Host.Frame();
		// The first five play "attack"; morphball sets attackanim instead, and the space guy and
		// jetpack also play shootGlow.
		for (int i = 0; i < 5; i++) Assert.True(d[i].animationTarget.IsPlaying("attack"));
		Assert.True(d[5].attackanim);
		Assert.True(d[3].shootGlow.isPlaying && d[4].shootGlow.isPlaying);
		pc.gameObject.BroadcastMessage("ApplyDamage", 1);
		// A hit fades each form's mesh to alpha 0.3, restored to 1 after one second.
		foreach (dynamic x in d) Assert.Equal(0.3f, x.charMesh.renderer.material.color.a);
		Host.Run(1);
		foreach (dynamic x in d) Assert.Equal(1, x.charMesh.renderer.material.color.a);
		Enter(pool, pc.gameObject);
		Press("buttA");
		// After entering water and jumping, hor is 35 for forms 2 to 6 except MonsterFace, which
		// stays 0; the buggy isn't checked.
		for (int i = 1; i < 6; i++) Assert.Equal(i == 2 ? 0 : 35, d[i].hor);
	}

	[Fact]
	public void TheSledTipsUpInTheAirAndSpraysSnowOnTheGround()
	{
		SledControl s = null;
		// dudesCC is wired by hand, since Fill leaves CharacterController alone only when already
		// set.
		Level(() => { s = Add<SledControl>(pc.sledDude); s.dudesCC = cc; });
		Form(4);
		Host.Run(1);
		// Grounded sled: pitch 90 with snow emitting; in the air 85.5 with no snow.
		Assert.Equal(90, s.sled.transform.localEulerAngles.x, 2);
		Assert.True(s.snow.particleEmitter.emit);
		Press("buttA");
		Assert.Equal(85.5f, s.sled.transform.localEulerAngles.x, 2);
		Assert.False(s.snow.particleEmitter.emit);
	}

	[Fact]
	public void ShopFacesIdleBlinkOoohAndFrown()
	{
		AnimBasic still = null;
		faceAnimations f = null;
		Host.Layout(() => { still = Add<AnimBasic>(Obj("guy")); f = Add<faceAnimations>(Obj("face")); });
		Host.Frame();
		Assert.True(still.animationGuy.IsPlaying("idle"));
		Assert.Equal(WrapMode.Loop, still.animationGuy["idle"].wrapMode);
		Assert.True(f.animationTarget.IsPlaying("idle"));
		Host.Run(3);
		// Three seconds in, the face sprite has played only "blink"; one second later the head
		// nods and the oooh sound plays.
		Assert.Equal(new[] { "blink" }, f.faceSprite.played);
		Host.Run(1);
		Assert.True(f.animationTarget.IsPlaying("nodhead"));
		Assert.Equal(1, f.ooohSound.plays);
		f.frown();
		Assert.True(f.animationTarget.IsPlaying("shakehead"));
		Assert.Equal(1, f.frownSound.plays);
		Host.Run(2);
		// frown adds the shake and the frown sound; after two seconds the sprite's clips read
		// blink, oooh, frown, then "New Animation".
		Assert.Equal(new[] { "blink", "oooh", "frown", "New Animation" }, f.faceSprite.played);
	}

	Joystick3D Stick(int controls)
	{
		// The level button is pressed with controls set before the stick exists; the tests treat 0
		// as the floating stick and 1 as the locked one.
		kb level = Add<kb>(Prop("level1"));
		level.controls = controls;
		level.requirement = 1;
		level.levelButton();
		Host.SetScreen(1000, 500);
		Joystick3D j = null;
		Host.Layout(() =>
		{
			j = Obj("pad").AddComponent<Joystick3D>();
			j.bg = Prop("bg");
			j.joystick = Prop("knob");
			j.joystick.transform.parent = j.bg.transform;
			j.joystick.transform.localScale = Vector3.one * 0.2f;
			j.joystick.AddComponent<Collider>();
			j.dpad = Prop("dpad");
			j.cam = Obj("cam").AddComponent<Camera>();
			// The dpad sits where screen point (300, 250) maps at depth 1 on the 1000 by 500
			// screen.
			j.dpad.transform.position = j.cam.ScreenToWorldPoint(new Vector3(300, 250, 1));
		});
		return j;
	}

	static void Touch(float x, float y, TouchPhase phase)
	{
		// Always finger 3, one touch, followed by one frame.
		Host.SetTouches(new Touch { fingerId = 3, position = new Vector2(x, y), phase = phase });
		Host.Frame();
	}

	[Fact]
	public void TheFloatingStickFollowsTheThumbAndSnapsItsOutput()
	{
		Joystick3D j = Stick(0);
		Assert.False(j.dpad.renderer.enabled);
		Touch(200, 250, TouchPhase.Began);
		// A new touch moves the base under the thumb and shows both parts at alpha 1.
		Assert.Equal(j.cam.ScreenToWorldPoint(new Vector3(200, 250, 1)), j.bg.transform.position);
		Assert.Equal(1, j.joystick.renderer.material.color.a);
		Assert.Equal(1, j.bg.renderer.material.color.a);
		Touch(300, 300, TouchPhase.Moved);
		// From (200,250) to (300,300) the output is expected as x 1, y 0.231; moving to (100,250)
		// gives x -0.231, and to (50,250) gives -1.
		Assert.Equal(1, j.position.x);
		Assert.Equal(0.231f, j.position.y, 3);
		Touch(100, 250, TouchPhase.Moved);
		Assert.Equal(-0.231f, j.position.x, 3);
		Touch(50, 250, TouchPhase.Moved);
		Assert.Equal(-1, j.position.x);
		// With a 0.3 x dead zone and radius 0.2, the knob stops at -0.2 and the output is 0.
		j.deadzone = new Vector2(0.3f, 0);
		j.radius = 0.2f;
		Touch(50, 250, TouchPhase.Moved);
		Assert.Equal(-0.2f, j.joystick.transform.localPosition.x, 3);
		Assert.Equal(0, j.position.x);
		Touch(50, 250, TouchPhase.Ended);
		Assert.Equal(Vector3.zero, j.joystick.transform.localPosition);
		Assert.Equal(0, j.joystick.renderer.material.color.a);
		// On release the knob recentres and hides, and the base is expected at (-369.3, 5, -23).
		Assert.Equal(new Vector3(-369.3f, 5, -23), j.bg.transform.position);
	}

	[Fact]
	public void TheLockedStickStaysOnTheDpad()
	{
		Joystick3D j = Stick(1);
		Vector3 pad = j.dpad.transform.position;
		Assert.True(j.dpad.renderer.enabled);
		// Touching away from the pad leaves the base on the pad and hidden; touching the pad shows
		// the base but keeps the knob hidden.
		Touch(100, 400, TouchPhase.Began);
		Assert.Equal(pad, j.bg.transform.position);
		Assert.Equal(0, j.bg.renderer.material.color.a);
		Touch(300, 250, TouchPhase.Began);
		Assert.Equal(1, j.bg.renderer.material.color.a);
		Assert.Equal(0, j.joystick.renderer.material.color.a);
		// With no touches the base hides again and stays on the pad.
		Host.SetTouches();
		Host.Frame();
		Assert.Equal(0, j.bg.renderer.material.color.a);
		Assert.Equal(pad, j.bg.transform.position);
	}
}
