// The tests' share of the host: lays out GameObjects as a scene would, on a fresh engine.
using System;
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

	/// <summary>Adds a named iTweenEvent, as the scene sets one up on the object.</summary>
	protected static iTweenEvent Tween(GameObject go, string name)
	{
		iTweenEvent e = go.AddComponent<iTweenEvent>();
		e.tweenName = name;
		return e;
	}

	/// <summary>The physics contact: other's collider enters the trigger.</summary>
	protected static void Enter(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerEnter", other.collider); }

	protected static void Exit(GameObject trigger, GameObject other) { trigger.SendMessage("OnTriggerExit", other.collider); }
}
