using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The player: controller, forms, weapons.
public class PlayerTests : GameTest
{
	PlatformController pc;
	CharacterController cc { get { return pc.GetComponent<CharacterController>(); } }

	// A level: the player under gravity, its forms under it.
	void Level(Action more = null)
	{
		Host.Layout(() =>
		{
			pc = Player();
			pc.MainGravity = -10;
			pc.guyToFlip = pc.boxBase;
			foreach (GameObject f in new[] { pc.mainChar, pc.spaceGuy, pc.jetpackDude, pc.buggy, pc.dragon, pc.sledDude, pc.footBopper })
				f.transform.parent = pc.transform;
			more?.Invoke();
		});
		Host.Frame();
	}

	void Press(string button)
	{
		Host.SetButton(button, true);
		Host.Frame();
		Host.SetButton(button, false);
	}

	void Form(int type) { pc.SendMessage("powerUp", type); }

	[Fact]
	public void ThePlayerRunsAndJumpsOnceMoreInTheAir()
	{
		Level();
		pc.runSpeed = 12;
		Host.SetAxis("Horizontal", 1);
		Host.Run(1);
		Assert.Equal(8, pc.transform.position.x, 3);
		Host.SetButton("buttX", true);
		Host.Run(1);
		Assert.Equal(20, pc.transform.position.x, 3);
		Host.SetAxis("Horizontal", 0);
		pc.transform.position = new Vector3(20, 0, 3);
		Press("buttA");
		Assert.Equal(0, pc.transform.position.z);
		Assert.True(pc.transform.position.y > 0);
		Host.Run(0.2f);
		iTweenEvent flip = pc.boxBase.GetComponent<iTweenEvent>();
		Press("buttA");
		Assert.Equal(1, flip.plays);
		Assert.Contains("jump face", Host.log);
		Host.Run(0.2f);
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
		cc.floor = null;
		pc.fallspeed = -5;
		Host.SetAxis("Horizontal", 1);
		Host.Run(2);
		Assert.Equal(2, cc.velocity.x, 3);
		Assert.Equal(-15.4f, cc.velocity.y, 3);
		Host.Frame();
		Assert.Equal(-15.4f, cc.velocity.y, 3);
	}

	[Fact]
	public void PowerUpSwitchesOnOneFormWithItsSettings()
	{
		Level();
		pc.dragonJump = 40;
		var forms = new (int type, GameObject form, float g, bool runner, float jump)[] {
			(2, pc.spaceGuy, -10, false, 16), (3, pc.submarine, 0, false, 16), (4, pc.sledDude, -20, true, 39),
			(5, pc.sledDude2, -10, true, 39), (6, pc.cartDude, -20, true, 39), (7, pc.jetpackDude, -10, false, 16),
			(8, pc.boxCoptor, -8, false, 16), (9, pc.dragon, -30, true, 40), (11, pc.buggy, -10, true, 16),
			(12, pc.jetpackDude, -10, true, 16), (1, pc.mainChar, -10, false, 16) };
		GameObject[] all = forms.Select(f => f.form).ToArray();
		foreach (var f in forms)
		{
			Form(f.type);
			Assert.Equal(new[] { f.form }, all.Where(o => o.activeSelf).Distinct());
			Assert.Equal(f.g, Physics.gravity.y);
			Assert.Equal(f.runner, pc.runnerStyle);
			Assert.Equal(f.jump, pc.jumpSpeed);
			Assert.Equal(f.type == 3, pc.coptor);
			Assert.Equal(f.type == 8, pc.canJet);
		}
		Assert.Same(pc.GPBGnorm, pc.GPbackground.renderer.material.mainTexture);
		Assert.Equal(1.8f, cc.radius);
		Assert.Equal(1.66f, cc.center.y);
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
		Form(4);
		Host.SetAxis("Horizontal", -1);
		Host.Run(1);
		Assert.Equal(12, pc.transform.position.x, 3);
		Form(3);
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
		Level(() => { can = Obj("fuel"); can.AddComponent<powerUps>().powerUpType = 10; });
		Form(7);
		pc.thrust = 15;
		Enter(can, pc.gameObject);
		Assert.True(pc.fuelParent.activeSelf);
		Material bar = pc.fuelbar.renderer.material;
		Host.SetButton("LB", true);
		Host.Run(1);
		Assert.True(pc.transform.position.y > 3);
		Assert.Equal(85, pc.jetFuel, 2);
		Assert.Equal(72.25f, pc.fuelbar.transform.localScale.x, 2);
		Assert.Equal(Color.green, bar.color);
		Host.Run(2);
		Assert.Equal(Color.yellow, bar.color);
		Host.Run(2.5f);
		Assert.Equal(Color.red, bar.color);
		Host.Run(1.2f);
		Assert.False(pc.canJet);
		Assert.False(pc.fuelParent.activeSelf);
		float top = pc.transform.position.y;
		Host.Run(1);
		Assert.True(pc.transform.position.y < top);
	}

	[Fact]
	public void AHitStopsTimeHopsAndHidesTheFootAWhile()
	{
		Level();
		pc.scoring.takeDamage = true;
		Host.SetAxis("Horizontal", 1);
		pc.gameObject.BroadcastMessage("ApplyDamage", 1);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.False(pc.footBopper.activeSelf);
		Host.Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(pc.transform.position.y > 0);
		Assert.Equal(0, pc.transform.position.x);
		Host.Run(0.4f);
		Assert.True(pc.canControl);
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
			Add<buggyCrateTrigger>(crate).orb = new[] { Host.Prefab("orb") };
			Tween(crate, "pop");
			Prop("boomSound");
		});
		Form(11);
		pc.scoring.takeDamage = true;
		Enter(crate, pc.gameObject);
		Assert.Equal(1, pc.buggy.GetComponent<iTweenEvent>().plays);
		Host.Run(0.38f);
		Assert.True(pc.transform.position.x < 0);
		Assert.Equal(4, pc.scoring.health);
		Host.Run(0.02f);
		Assert.Equal(1, pc.scoring.health);
	}

	[Fact]
	public void CutscenesLockThePlayerBehindTheLetterbox()
	{
		Level(() => pc.cameraScript.beatTargets = new[] { Obj("door1").transform, Obj("door2").transform });
		Host.SetAxis("Horizontal", 1);
		pc.SendMessage("cutscenebeat2");
		Assert.True(pc.letterbox.renderer.enabled);
		Assert.False(pc.hudLeft.activeSelf);
		Host.Run(3.4f);
		Assert.Equal(0, pc.transform.position.x);
		Host.Run(0.2f);
		Assert.False(pc.letterbox.renderer.enabled);
		Assert.True(pc.transform.position.x > 0);
		pc.SendMessage("cutsceneLeft");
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
		Level(() => { goal = Add<beatLevel>(Obj("goal")); Obj("gameMusic"); Obj("bossMusic"); });
		Form(9);
		goal.StartCoroutine(goal.endLevel());
		Host.Frame();
		Assert.True(pc.mainChar.activeSelf);
		Assert.False(pc.dragon.activeSelf);
		Assert.Null(GameObject.Find("gameMusic"));
		Assert.Null(GameObject.Find("bossMusic"));
		Assert.Equal(1, pc.beatLevelSound.plays);
		Assert.Equal(10, pc.cameraScript.zoom);
		Host.Run(2);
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
}
