// The tests' share of the host: lays out GameObjects as a scene would, on a fresh engine.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected GameTest() { Host.Reset(); }

	/// <summary>A test ends with no error logged by the engine unless it cleared the ones it expected.</summary>
	public virtual void Dispose() { Assert.Empty(Host.errors); }

	/// <summary>An object of the scene, under parent when one is given.</summary>
	protected static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>Adds a script with its object fields set, as the scene's inspector would set them.</summary>
	protected static T Add<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		Fill(c);
		return c;
	}

	/// <summary>Sets each unset field of an engine type (objects, components, textures) to an
	/// object of the scene named after the script's object and the field. Fields that hold the
	/// game's own scripts are left to the test.</summary>
	protected static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) is UnityEngine.Object set && set) continue;
			Type t = f.FieldType;
			string name = c.name + "." + f.Name;
			if (t == typeof(GameObject)) f.SetValue(c, Prop(name));
			else if (typeof(Texture).IsAssignableFrom(t)) f.SetValue(c, Named((Texture)Activator.CreateInstance(t), name));
			else if (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(GameObject).Assembly)
			{
				GameObject prop = Prop(name);
				f.SetValue(c, prop.GetComponent(t) ?? prop.AddComponent(t));
			}
		}
	}

	static Texture Named(Texture t, string name) { t.name = name; return t; }

	/// <summary>A plain scene object with what scripts reach for on such objects.</summary>
	protected static GameObject Prop(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<Renderer>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Animation>();
		go.AddComponent<ParticleEmitter>();
		return go;
	}

	/// <summary>Adds named iTweenEvents, as the scene sets them up on the object.</summary>
	protected static iTweenEvent Tween(GameObject go, params string[] names)
	{
		iTweenEvent e = null;
		foreach (string name in names)
		{
			e = go.AddComponent<iTweenEvent>();
			e.tweenName = name;
		}
		return e;
	}

	/// <summary>The player "dude" as a level lays it out, standing on a floor at height 0:
	/// PlatformController and scoreKeeper joined to the camera "cam2", the pause menu and the
	/// in-game buttons. Call it inside Host.Layout.</summary>
	protected static PlatformController Player()
	{
		GameObject dude = Obj("dude", tag: "Player");
		dude.AddComponent<CharacterController>().floor = 0;
		PlatformController pc = Add<PlatformController>(dude);
		scoreKeeper score = Add<scoreKeeper>(dude);
		GameObject cam = Obj("cam2");
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 5, -30);
		pauseMenu pause = Add<pauseMenu>(Obj("pauseMenu"));
		ezButtonsInGame buttons = Add<ezButtonsInGame>(Obj("ezButtons"));
		buttons.pauseScript = pause;
		pc.cam2 = cam;
		pc.cameraScript = Add<cameraWithYoffset>(cam);
		pc.scoring = score;
		score.Controller = pc;
		score.cam2 = cam;
		score.GameButtonsMenu = buttons;
		score.pauseScriptAccess = pause;
		Tween(dude, "death", "death2", "turnToStage", "endMove", "moveRight", "turnRight", "moveLeft", "turnLeft");
		Tween(cam, "Shake");
		Tween(score.fader, "fadeIn", "menuHalfFade", "meneOut");
		Tween(pause.fader, "menuHalfFade", "meneOut");
		Tween(score.hudParent, "moveIn", "moveOut");
		Tween(pc.boxBase, "flip");
		Tween(pc.mainChar, "pop");
		Tween(pc.buggy, "spin");
		foreach (GameObject h in new[] { score.health1, score.health2, score.health3 }) Tween(h, "popBack");
		return pc;
	}

	/// <summary>The physics contact: other's collider enters the trigger.</summary>
	protected static void Enter(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerEnter", other.collider); }

	protected static void Exit(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerExit", other.collider); }
}
