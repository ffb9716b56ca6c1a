/*
 * Builds each effect or camera script on a tilted prop that also carries a Light and a Camera,
 * advances game time by frames or seconds, and checks rotations, texture offsets, light
 * intensities and clip states against rate × time. Spin measures the turn added in one second
 * relative to the pose after the first frame, so the tilt drops out.
 */
using System;
using UnityEngine;
using Xunit;

// Visual effects and cameras, each on a scene object tilted off the axes.
public class EffectsTests : GameTest
{
	/// <summary>
	/// Everything is built in one Host.Layout callback, with set running after Add&lt;T&gt;, so
	/// fields a test writes are in place before the layout returns; c is captured from the callback
	/// and stays null if the callback never runs.
	/// </summary>
	static T Make<T>(Action<T> set = null) where T : Component
	{
		T c = null;
		Host.Layout(() =>
		{
			GameObject go = Prop(typeof(T).Name);
			go.AddComponent<Light>();
			go.AddComponent<Camera>();
			go.transform.rotation = Quaternion.Euler(30, 0, 40);
			c = Add<T>(go);
			set?.Invoke(c);
		});
		return c;
	}

	/// <summary>
	/// Inverse(start) * end is the turn expressed in the object's own frame: 15° about local up
	/// reads Euler(0, 15, 0) whatever the tilt.
	/// </summary>
	static Quaternion Spin<T>(Action<T> set = null) where T : Component
	{
		T c = Make(set);
		Host.Frame();
		Quaternion from = c.transform.rotation;
		Host.Run(1);
		return Quaternion.Inverse(from) * c.transform.rotation;
	}

	static Vector2 Offset(Component c) { return c.renderer.material.GetTextureOffset("_MainTex"); }

	[Fact]
	public void CamHubKeepsLookingAtItsTarget()
	{
		camHub hub = Make<camHub>();
		hub.target.position = new Vector3(10, 0, 0);
		Host.Frame();
		Assert.True(hub.transform.forward == Vector3.right);
		hub.target.position = new Vector3(0, 0, -10);
		Host.Frame();
		Assert.True(hub.transform.forward == Vector3.back);
	}

	[Fact]
	public void PartCameraCopiesTheTargetCamerasFieldOfView()
	{
		partCamera part = Make<partCamera>(p => p.targetCam.fieldOfView = 30);
		Host.Frame();
		Assert.Equal(30, part.camera.fieldOfView);
		part.targetCam.fieldOfView = 45;
		Host.Frame();
		Assert.Equal(45, part.camera.fieldOfView);
	}

	[Fact]
	public void CircleRotate1Turns15DegreesASecondAboutLocalUp()
	{
		Assert.True(Spin<CircleRotate1>() == Quaternion.Euler(0, 15, 0));
	}

	[Fact]
	public void CircleRotate2Turns2DegreesASecondAboutLocalUp()
	{
		Assert.True(Spin<CircleRotate2>() == Quaternion.Euler(0, 2, 0));
	}

	[Fact]
	public void RotaterTurnsAboutZAtRotateSpeed()
	{
		Assert.True(Spin<Rotater>(r => r.rotateSpeed = 45) == Quaternion.Euler(0, 0, 45));
	}

	[Fact]
	public void ObjectSpinStartsUprightThenSpinsAtItsDegreesPerSecond()
	{
		ObjectSpin spin = Make<ObjectSpin>(s => s.DegreesX = 90);
		Host.Frame();
		// One 0.02 s frame at 90°/s gives 1.8° about x with the starting tilt gone, so the
		// rotation is set from upright rather than added to it; another second makes 91.8.
		Assert.True(spin.transform.rotation == Quaternion.Euler(1.8f, 0, 0));
		Host.Run(1);
		Assert.True(spin.transform.rotation == Quaternion.Euler(91.8f, 0, 0));
	}

	[Fact]
	public void MaterialAnimation2ScrollsTheAxesSetAndWrapsAtOne()
	{
		MaterialAnimation2 both = Make<MaterialAnimation2>(m => m.u = m.v = true);
		MaterialAnimation2 u = Make<MaterialAnimation2>(m => m.u = true);
		MaterialAnimation2 v = Make<MaterialAnimation2>(m => m.v = true);
		MaterialAnimation2 none = Make<MaterialAnimation2>();
		Host.Run(1.5f);
		// At 0.5 per second, 1.5 s gives 0.75 on each axis that is set; an unset axis stays 0.
		Assert.True(Offset(both) == new Vector2(0.75f, 0.75f));
		Assert.True(Offset(u) == new Vector2(0.75f, 0));
		Assert.True(Offset(v) == new Vector2(0, 0.75f));
		Assert.True(Offset(none) == Vector2.zero);
		Host.Run(1);
		// 2.5 s × 0.5 = 1.25, which wraps to 0.25.
		Assert.True(Offset(both) == new Vector2(0.25f, 0.25f));
	}

	[Fact]
	public void UVScrollerAnimation2ScrollsItsOwnTextureMostlyVertically()
	{
		UVScrollerAnimation2 scroller = Make<UVScrollerAnimation2>();
		Host.Run(5);
		// Five seconds give 0.01 per second in u and 0.1 per second in v.
		Assert.True(Offset(scroller) == new Vector2(0.05f, 0.5f));
	}

	[Fact]
	public void FireLightFlickersEveryIntervalFromTheStart()
	{
		Light light = Make<firelIght>().light;
		// Intensity is 1 through 0.26 s, takes a value in 10–90 by 0.30 s, holds it through 0.54 s
		// and changes by 0.62 s.
		Host.Run(0.26f);
		Assert.Equal(1, light.intensity);
		Host.Run(0.04f);
		float first = light.intensity;
		Assert.InRange(first, 10, 90);
		Host.Run(0.24f);
		Assert.Equal(first, light.intensity);
		Host.Run(0.08f);
		Assert.NotEqual(first, light.intensity);
		Assert.InRange(light.intensity, 10, 90);
	}

	[Fact]
	public void LightDimmerMovesTowardItsTargetAndStopsThere()
	{
		lightDimmer dimmer = Make<lightDimmer>();
		Light light = dimmer.light;
		// Intensity climbs one unit per second and is held at 3.1: 2.02 after a second, so two
		// more would pass 3.1. turnOff falls at the same rate, 3.1 − 1 = 2.1, and holds at 0.2
		// instead of reaching 0.1.
		Host.Run(1);
		Assert.Equal(2.02, light.intensity, 3);
		Host.Run(2);
		Assert.Equal(3.1, light.intensity, 3);
		dimmer.SendMessage("turnOff");
		Host.Run(1);
		Assert.Equal(2.1, light.intensity, 3);
		Host.Run(2);
		Assert.Equal(0.2, light.intensity, 3);
		dimmer.SendMessage("turnOn");
		Host.Run(1);
		Assert.Equal(1.2, light.intensity, 3);
	}

	[Fact]
	public void TitleAnimationsLoopsItsClipWheneverEnabled()
	{
		TitleAnimations fast = Make<TitleAnimations>(t => { t.animationName = "wave"; t.speed = true; t.howFast = 2; });
		// plain leaves speed false, so its howFast of 2 is ignored and its clip plays at speed 1.
		TitleAnimations plain = Make<TitleAnimations>(t => { t.animationName = "bob"; t.howFast = 2; });
		AnimationState wave = fast.animationGuy["wave"];
		Assert.True(fast.animationGuy.IsPlaying("wave"));
		Assert.Equal(WrapMode.Loop, wave.wrapMode);
		Assert.Equal(2, wave.speed);
		Assert.True(plain.animationGuy.IsPlaying("bob"));
		Assert.Equal(1, plain.animationGuy["bob"].speed);
		// Stopping the clip, then disabling and enabling the object, shows the clip is started
		// again on each enable.
		fast.animationGuy.Stop();
		fast.gameObject.SetActive(false);
		fast.gameObject.SetActive(true);
		Assert.True(fast.animationGuy.IsPlaying("wave"));
	}

	[Fact]
	public void TrainLoopsItsBackgroundClipAtSpeedage()
	{
		trainaniation train = Make<trainaniation>(t => t.Speedage = 0.5f);
		Host.Frame();
		AnimationState clip = train.trainAnim["TrainBackground"];
		Assert.Equal(WrapMode.Loop, clip.wrapMode);
		Assert.Equal(0.5f, clip.speed);
	}
}
