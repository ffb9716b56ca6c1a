// Stand-in of the Unity 4 engine (not the engine): time, the application and scene loading,
// PlayerPrefs (a typed store in memory), Debug, the screen and the settings the scripts write.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, WiiU }

	public static class Time
	{
		public static float time { get { return (float)Host.time; } }
		public static float deltaTime { get { return Host.deltaTime; } }
		public static float timeScale { get { return Host.timeScale; } set { Host.timeScale = value; } }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Host.platform; } }
		public static string loadedLevelName { get { return Host.loadedLevelName; } }
		public static int loadedLevel { get { return Host.levels.IndexOf(Host.loadedLevelName); } }

		/// <summary>Takes effect at the end of the frame: the scene's objects go, except those kept
		/// with DontDestroyOnLoad, and the host lays out the new scene if it has a layout for it.</summary>
		public static void LoadLevel(string name) { Host.LoadLevel(name, false); }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.levels.Count) Debug.LogError("Level " + index + " is not in the build");
			else Host.LoadLevel(Host.levels[index], false);
		}

		public static void LoadLevelAdditive(string name) { Host.LoadLevel(name, true); }

		public static void Quit() { Host.quit = true; Debug.Log("Application.Quit"); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return store.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return store.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static void DeleteKey(string key) { store.Remove(key); }
		public static void DeleteAll() { store.Clear(); }
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Host.log.Add(text);
			Console.WriteLine(text);
		}

		public static void LogError(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Host.errors.Add(text);
			Console.WriteLine("Error: " + text);
		}
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public override string ToString() { return width + " x " + height; }
	}

	public static class Screen
	{
		static Resolution current;

		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; set; }
		public static Resolution currentResolution { get { return current; } }
		/// <summary>The resolutions the display offers; the host may replace them.</summary>
		public static Resolution[] resolutions { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		internal static void SetSize(int w, int h)
		{
			width = w;
			height = h;
			current = new Resolution { width = w, height = h };
			resolutions = new[] { current };
		}

		internal static void Reset() { SetSize(1024, 768); fullScreen = true; }
	}

	public static class QualitySettings
	{
		static int level;
		public static int antiAliasing { get; set; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel() { return level; }
		internal static void Reset() { level = 0; antiAliasing = 0; }
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; }
	}

	public static class Gizmos
	{
		/// <summary>Editor only: nothing at run time.</summary>
		public static void DrawIcon(Vector3 center, string name) { }
	}

	public static class Random
	{
		static System.Random source = new System.Random(1);

		/// <summary>A whole number from min up to, not including, max.</summary>
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }

		/// <summary>A number from min to max, both included.</summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }

		internal static void Reset() { source = new System.Random(1); }
	}
}
