// Stand-in of the Unity 4 engine (not the engine): input as the host sets it (Host.SetAxis,
// SetButton, SetKey, SetTouches). A button or key is "down" in the first frame it is held.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, X, JoystickButton3 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly Dictionary<string, int> buttons = new Dictionary<string, int>();
		internal static readonly Dictionary<string, int> keys = new Dictionary<string, int>();
		internal static Touch[] touches = new Touch[0];

		// A held name maps to the frame its press shows as down; released names are removed.
		internal static void SetHeld(Dictionary<string, int> held, string name, bool value)
		{
			if (!value) held.Remove(name);
			else if (!held.ContainsKey(name)) held[name] = Host.frame + 1;
		}

		internal static void Reset() { axes.Clear(); buttons.Clear(); keys.Clear(); touches = new Touch[0]; }

		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetButton(string buttonName) { return buttons.ContainsKey(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttons.TryGetValue(buttonName, out int f) && f == Host.frame; }
		public static bool GetKeyDown(KeyCode key) { return keys.TryGetValue(key.ToString(), out int f) && f == Host.frame; }
		public static bool anyKeyDown { get { return keys.Values.Any(f => f == Host.frame) || buttons.Values.Any(f => f == Host.frame); } }
		public static string inputString { get { return string.Concat(keys.Where(k => k.Value == Host.frame && k.Key.Length == 1).Select(k => k.Key.ToLowerInvariant())); } }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
