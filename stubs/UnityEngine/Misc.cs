// Stand-in for the Unity engine (UnityEngine): time, input, saved preferences, levels, resources,
// the screen, audio and logging.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public class WaitForSeconds
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum SleepTimeout { NeverSleep = -1, SystemSetting = -2 }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static SleepTimeout sleepTimeout;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector3 position;
	}

	/// <summary>Input as the host sets it for each frame.</summary>
	public static class Input
	{
		static HashSet<string> s_keys = new HashSet<string>(), s_lastKeys = new HashSet<string>();
		static Dictionary<string, float> s_axes = new Dictionary<string, float>();
		static bool s_mouse;

		public static Vector3 mousePosition;
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index"); }

		public static bool GetMouseButton(int button) { return button == 0 && s_mouse; }
		public static bool GetKeyDown(string name) { return s_keys.Contains(name) && !s_lastKeys.Contains(name); }
		public static bool GetKeyUp(string name) { return !s_keys.Contains(name) && s_lastKeys.Contains(name); }

		// Horizontal and Vertical follow the arrow and WASD keys, as in Unity's default input settings.
		public static float GetAxis(string name)
		{
			if (name == "Horizontal")
				return Held("right", "d") - Held("left", "a");
			if (name == "Vertical")
				return Held("up", "w") - Held("down", "s");
			float v;
			return s_axes.TryGetValue(name, out v) ? v : 0f;
		}

		static float Held(string key, string other) { return s_keys.Contains(key) || s_keys.Contains(other) ? 1f : 0f; }

		public static void SetMouse(bool down, Vector3 position) { s_mouse = down; mousePosition = position; }
		public static void SetKey(string name, bool down) { if (down) s_keys.Add(name); else s_keys.Remove(name); }
		public static void SetAxis(string name, float value) { s_axes[name] = value; }

		internal static void EndFrame() { s_lastKeys = new HashSet<string>(s_keys); }
	}

	/// <summary>Kept in a file (PLAYERPREFS, or playerprefs.txt) that the first use reads.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values;
		static string s_path;

		static Dictionary<string, object> Values
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
				if (s_values == null || path != s_path)
				{
					s_path = path;
					s_values = new Dictionary<string, object>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							string[] f = line.Split('\t');
							s_values[f[0]] = f[1] == "i" ? (object)int.Parse(f[2]) : f[2];
						}
				}
				return s_values;
			}
		}

		public static IEnumerable<KeyValuePair<string, object>> All { get { return Values; } }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "i" : "s") + "\t" + kv.Value);
			File.WriteAllLines(s_path, lines);
		}
	}

	public static class Application
	{
		static Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static string s_next;

		public static string loadedLevelName { get; private set; }

		public static void AddScene(string name, Action builder) { s_scenes[name] = builder; }

		/// <summary>At the end of the frame the scene is emptied and the named one is built.</summary>
		public static void LoadLevel(string name) { s_next = name; }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		internal static void EndFrame()
		{
			if (s_next == null)
				return;
			string name = s_next;
			s_next = null;
			Engine.Clear();
			loadedLevelName = name;
			Engine.Build(s_scenes[name]);
		}
	}

	public static class Resources
	{
		static Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();

		/// <summary>Registers a prefab: it leaves the scene and Load hands it out under that name.</summary>
		public static GameObject Add(string name, GameObject prefab)
		{
			prefab.m_asset = true;
			Engine.s_objects.RemoveAll(go => go.transform.root == prefab.transform);
			s_prefabs[name] = prefab;
			return prefab;
		}

		public static Object Load(string name, Type type) { return Load<GameObject>(name); }

		// Anything not registered is missing art: an empty object of that name.
		public static T Load<T>(string name) where T : Object
		{
			GameObject prefab;
			if (!s_prefabs.TryGetValue(name, out prefab))
				prefab = Add(name, new GameObject(name));
			return prefab as T;
		}
	}
}
