// Stand-in of the Unity 4 engine (not the engine): GameObject, with activation, components,
// messages and the Unity 4 component shortcuts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool isPrefab;
		internal bool dontDestroyOnLoad;
		readonly Transform ownTransform;

		/// <summary>
		/// Any string is accepted as a tag here, and CompareTag only compares strings; Unity
		/// rejects a tag not defined in the project with an error.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			Host.Register(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeFlag) return false;
				Transform p = ownTransform.parent;
				return p == null ? !isPrefab : p.gameObject.activeInHierarchy;
			}
		}

		/// <summary>Unity 4's deprecated flag: reads activeInHierarchy, writes SetActive.</summary>
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SetActive(bool value) { Host.ChangeActive(this, () => activeFlag = value); }

		public void SetActiveRecursively(bool state)
		{
			Host.ChangeActive(this, () => { foreach (Transform t in ownTransform.Descendants()) t.gameObject.activeFlag = state; });
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			var c = (Component)Activator.CreateInstance(type);
			Host.SerializedDefaults(c);
			c.owner = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }

		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }

		public Component[] GetComponentsInChildren(Type type)
		{
			return ownTransform.Descendants().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components)
				.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public void SendMessage(string methodName) { Message(methodName, null, false, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value) { Message(methodName, value, true, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, SendMessageOptions options) { Message(methodName, null, false, options, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Message(methodName, value, true, options, false); }

		public void BroadcastMessage(string methodName) { Message(methodName, null, false, SendMessageOptions.RequireReceiver, true); }
		public void BroadcastMessage(string methodName, object parameter) { Message(methodName, parameter, true, SendMessageOptions.RequireReceiver, true); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Message(methodName, null, false, options, true); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { Message(methodName, parameter, true, options, true); }

		void Message(string methodName, object value, bool hasValue, SendMessageOptions options, bool toChildren)
		{
			bool received = false;
			IEnumerable<Transform> targets = toChildren ? ownTransform.Descendants() : new[] { ownTransform };
			foreach (Transform t in targets.ToList())
				if (t.gameObject.activeInHierarchy) received |= Host.Deliver(t.gameObject, methodName, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Host.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}
}
