// Stand-in of the Unity 4 engine (not the engine): the engine's own part the scripts rely on
// (frame loop, messages, coroutines, invokes, activation, Instantiate/Destroy, scene loads) and
// the host's part: what Unity would take from scene data and devices, handed in by the start
// example and the tests (scene layouts, prefabs, frames to run, input, screen, platform).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Real seconds per frame; game time advances by this times Time.timeScale.</summary>
		public const float frameTime = 0.02f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> pendingWake = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
		static readonly Dictionary<string, Action> layouts = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int deferWake;

		/// <summary>The scenes loaded, in order; an additive load is marked " (additive)".</summary>
		public static readonly List<string> loads = new List<string>();
		/// <summary>What the game logged with Debug.Log and print.</summary>
		public static readonly List<string> log = new List<string>();
		/// <summary>Errors the engine logged: exceptions thrown by scripts, missing receivers.</summary>
		public static readonly List<string> errors = new List<string>();
		/// <summary>The scene list of the build, for LoadLevel(int) and loadedLevel.</summary>
		public static readonly List<string> levels = new List<string>();
		public static bool quit;

		internal static int frame;
		internal static double time;
		internal static float deltaTime, timeScale = 1;
		internal static string loadedLevelName = "";
		internal static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
		}

		/// <summary>Empties the scene and every engine state, as a fresh start of the game.</summary>
		public static void Reset()
		{
			objects.Clear(); pendingWake.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
			pendingLoads.Clear(); layouts.Clear(); loads.Clear(); log.Clear(); errors.Clear(); levels.Clear();
			deferWake = 0; frame = 0; time = 0; deltaTime = 0; timeScale = 1; quit = false;
			loadedLevelName = ""; platform = RuntimePlatform.WindowsPlayer;
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Screen.Reset();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			QualitySettings.Reset();
			AudioListener.volume = 1;
			Random.Reset();
		}

		// ---- the host's part ----

		/// <summary>Lays out scene objects: their Awake, Main and OnEnable run once all are placed.</summary>
		public static void Layout(Action build)
		{
			deferWake++;
			try { build(); }
			finally { deferWake--; }
			WakePending();
		}

		/// <summary>Gives the layout of a scene, made when the game loads that scene.</summary>
		public static void Scene(string name, Action build) { layouts[name] = build; }

		/// <summary>An object outside the scene, whose scripts don't run, to be Instantiated.</summary>
		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject(name);
			prefab.isPrefab = true;
			pendingWake.Remove(prefab);
			return prefab;
		}

		public static void SetScreen(int width, int height) { Screen.SetSize(width, height); }
		public static void SetPlatform(RuntimePlatform value) { platform = value; }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetButton(string name, bool held) { Input.SetHeld(Input.buttons, name, held); }
		public static void SetKey(KeyCode key, bool held) { Input.SetHeld(Input.keys, key.ToString(), held); }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		/// <summary>Runs frames for this many seconds of play at the current speed: at speed 1,
		/// game time moves on by that much (a fresh game also gets its first frame, at time 0).</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / frameTime) + (frame == 0 ? 1 : 0);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>One frame (the first at game time 0): Start, FixedUpdate and physics, Update, invokes and coroutines that
		/// are due, LateUpdate, then the end of the frame (destroys, scene loads).</summary>
		public static void Frame()
		{
			deltaTime = frameTime * timeScale;
			if (frame++ > 0) time += deltaTime;
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
			// FixedUpdate and the physics step run exactly once per frame whatever Time.timeScale
			// is; Unity runs them by fixed steps of game time, so at timeScale 0 it runs none and
			// at 2 about two per frame.
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Runs(mb)) Call(mb, "FixedUpdate");
			Physics.Step(deltaTime);
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Runs(mb)) Call(mb, "Update");
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Runs(mb)) Call(mb, "LateUpdate");
			EndOfFrame();
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(mb => mb.awoken).ToList();
		}

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed).ToList(); }

		// ---- objects ----

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			if (deferWake > 0) pendingWake.Add(go);
		}

		internal static void Added(Component c)
		{
			if (deferWake > 0) { if (!pendingWake.Contains(c.gameObject)) pendingWake.Add(c.gameObject); }
			else if (c.gameObject.activeInHierarchy) Enable(c);
		}

		static void WakePending()
		{
			if (deferWake > 0) return;
			List<GameObject> woken = pendingWake.ToList();
			pendingWake.Clear();
			foreach (GameObject go in woken)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToList()) if (!c.awoken && !c.destroyed) Enable(c);
		}

		/// <summary>Awake and Main on the first activation, then OnEnable.</summary>
		static void Enable(Component c)
		{
			var mb = c as MonoBehaviour;
			if (!c.awoken)
			{
				c.awoken = true;
				if (mb == null) return;
				Call(mb, "Awake");
				if (!mb.destroyed) Call(mb, "Main");
			}
			if (mb != null && Runs(mb)) Call(mb, "OnEnable");
		}

		internal static void ChangeActive(GameObject go, Action change)
		{
			List<GameObject> subtree = go.transform.Descendants().Select(t => t.gameObject).ToList();
			List<bool> before = subtree.Select(g => g.activeInHierarchy).ToList();
			change();
			for (int i = 0; i < subtree.Count; i++)
			{
				GameObject g = subtree[i];
				bool now = g.activeInHierarchy;
				if (before[i] && !now) Deactivate(g);
				if (!before[i] && now)
				{
					if (deferWake > 0) { if (!pendingWake.Contains(g)) pendingWake.Add(g); }
					else foreach (Component c in g.components.ToList()) if (!c.destroyed) Enable(c);
				}
			}
		}

		static void Deactivate(GameObject g)
		{
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.awoken && mb.enabled && !mb.destroyed) Call(mb, "OnDisable");
				StopCoroutines(mb);
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, double>(obj, time + t)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> subtree = go.transform.Descendants().Select(t => t.gameObject).ToList();
				if (go.activeInHierarchy) foreach (GameObject g in subtree) if (g.activeInHierarchy) Deactivate(g);
				foreach (GameObject g in subtree)
					foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
						if (mb.awoken) Call(mb, "OnDestroy");
				go.transform.parent?.children.Remove(go.transform);
				foreach (GameObject g in subtree)
				{
					foreach (Component c in g.components) { c.destroyed = true; Forget(c); }
					g.destroyed = true;
					objects.Remove(g);
				}
			}
			else if (obj is Component c)
			{
				// Destroying a Transform here destroys its whole GameObject; Unity refuses to
				// destroy a Transform and logs an error instead.
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (Runs(mb)) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				Forget(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Forget(Component c)
		{
			if (c is MonoBehaviour mb) { StopCoroutines(mb); invokes.RemoveAll(i => i.owner == mb); }
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			GameObject clone;
			deferWake++;
			try
			{
				clone = CloneTree(source, map);
				clone.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
				clone.transform.position = position;
				clone.transform.rotation = rotation;
			}
			finally { deferWake--; }
			WakePending();
			return original is Component ? map[original] : clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeFlag = source.activeFlag;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var made = (Component)Activator.CreateInstance(c.GetType());
				SerializedDefaults(made);
				made.owner = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
				childCopy.transform.localScale = child.localScale;
			}
			return copy;
		}

		/// <summary>Copies what Unity serializes: a script's public and [SerializeField] fields, and
		/// the stand-in components' settings; references into the copied tree point at the copy.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Host).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				bool own = t.Assembly == engine;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (own ? IsCollection(f.FieldType) : !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map, own));
				}
			}
		}

		/// <summary>As Unity's serializer leaves them: a script's strings and arrays are never null.</summary>
		internal static void SerializedDefaults(Component c)
		{
			if (c.GetType().Assembly == typeof(Host).Assembly) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || f.GetValue(c) != null) continue;
				// Only null strings and arrays are filled in; Unity's serializer also gives a null
				// List or [Serializable] class field a new empty instance.
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		}

		static bool IsCollection(Type t) { return t.IsGenericType && typeof(IEnumerable).IsAssignableFrom(t); }

		static object Remap(object value, Dictionary<Object, Object> map, bool own)
		{
			if (value is Object o)
			{
				if (map.TryGetValue(o, out Object mapped)) return mapped;
				if (own && o is Material m) return new Material(m);
				return o;
			}
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map, own), i);
				return copy;
			}
			// Any other value, such as a List field of a script, is handed to the clone as the
			// same object, so original and clone share it; Unity's serializer gives the clone its
			// own copy.
			return value;
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + ":" + name + ":" + parameters;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a Unity message with no argument; an IEnumerator it returns runs as a coroutine.</summary>
		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			if (m != null) Invoke(mb, m, null);
		}

		static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			object result;
			try { result = m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); return; }
			if (result is IEnumerator routine) StartCoroutine(mb, routine);
		}

		internal static void Report(Exception e)
		{
			errors.Add(e.ToString());
			Console.WriteLine("Exception: " + e);
		}

		/// <summary>Calls the method of that name on every script of the object: with the value
		/// when it takes one parameter, without when it takes none.</summary>
		internal static bool Deliver(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				MethodInfo with = hasValue ? FindMethod(mb.GetType(), name, 1) : null;
				MethodInfo without = FindMethod(mb.GetType(), name, 0);
				if (with != null)
				{
					received = true;
					Type p = with.GetParameters()[0].ParameterType;
					if (value == null ? p.IsValueType : !p.IsInstanceOfType(value))
						Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": the value does not fit " + p.Name);
					else Invoke(mb, with, new[] { value });
				}
				else if (without != null)
				{
					received = true;
					Invoke(mb, without, null);
				}
				else if (!hasValue && FindMethod(mb.GetType(), name, 1) != null)
				{
					received = true;
					Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": it requires 1 parameter");
				}
			}
			return received;
		}

		// ---- coroutines and invokes ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object is inactive!");
				return null;
			}
			var co = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.lastFrame = frame;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { co.done = true; coroutines.Remove(co); return; }
			// Only WaitForSeconds delays a coroutine; any other yielded value resumes it on the
			// next frame, including a yielded Coroutine, which Unity would wait on until it
			// finishes.
			co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds : time;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
				if (!co.done && co.lastFrame < frame && time + 1e-5 >= co.resumeAt) Step(co);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == owner).ToList()) { co.done = true; coroutines.Remove(co); }
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, at = time + delay, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToList())
			{
				while (invokes.Contains(inv) && time + 1e-5 >= inv.at)
				{
					inv.at += inv.rate > 0 ? inv.rate : frameTime;
					if (!inv.owner.destroyed && inv.owner.gameObject.activeInHierarchy) Call(inv.owner, inv.method);
				}
			}
		}

		// ---- end of frame: destroys and scene loads ----

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, double> d in destroys.ToList())
				if (time + 1e-5 >= d.Value) { destroys.Remove(d); DestroyNow(d.Key); }
			foreach (KeyValuePair<string, bool> load in pendingLoads.ToList())
			{
				pendingLoads.Remove(load);
				if (!load.Value)
				{
					foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.isPrefab && !g.dontDestroyOnLoad).ToList())
						DestroyNow(go);
					loadedLevelName = load.Key;
				}
				// A scene name not yet in levels is loaded and appended here; Unity logs an error
				// and loads nothing for a scene missing from the build.
				if (!levels.Contains(load.Key)) levels.Add(load.Key);
				loads.Add(load.Key + (load.Value ? " (additive)" : ""));
				Console.WriteLine("Loaded scene \"" + load.Key + "\"" + (load.Value ? " (additive)" : "") + " at " + time.ToString("0.00") + " s");
				if (layouts.TryGetValue(load.Key, out Action build)) Layout(build);
			}
		}

		internal static void LoadLevel(string name, bool additive) { pendingLoads.Add(new KeyValuePair<string, bool>(name, additive)); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
