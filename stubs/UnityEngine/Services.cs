// Stand-in for the Unity 4 engine, not the engine: application, screen, time, input, saves,
// resources and the log, as far as src/ calls them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate;

		public static void LoadLevel(string name) { Engine.RequestLevel(Engine.LevelIndex(name)); }
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		public static void Quit() { Engine.Quit = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// Writable fields here, while Unity's Screen.width and Screen.height are read-only.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { A, S, Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static string[] down = new string[0];

		public static Touch[] touches { get; private set; }

		internal static void Set(Touch[] now, string[] keys)
		{
			touches = now;
			down = keys;
		}

		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }
	}

	// Kept in memory, and written through to a file when the host names one.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> saved = new Dictionary<string, object>();
		static string file;

		public static IEnumerable<KeyValuePair<string, object>> All { get { return saved; } }

		public static void Open(string path)
		{
			file = path;
			saved = new Dictionary<string, object>();
			if (path == null || !File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				saved[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[1] == "float" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
			}
		}

		static void Set(string key, object value)
		{
			saved[key] = value;
			// Each change is written at once, where Unity keeps prefs until PlayerPrefs.Save or
			// quit.
			Write();
		}

		static void Write()
		{
			if (file != null)
				File.WriteAllLines(file, saved.Select(s => s.Key + "\t" + (s.Value is int ? "int" : s.Value is float ? "float" : "string") + "\t" + Convert.ToString(s.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T>(string key, T missing)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is T ? (T)value : missing;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return saved.ContainsKey(key); }

		public static void DeleteAll()
		{
			saved.Clear();
			Write();
		}
	}

	public static class Resources
	{
		// A texture read from the Resources folder beside the game, or null.
		public static Object Load(string path)
		{
			// Only PNG files are found, and always as a Texture2D, where Unity loads any asset
			// type.
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return new Texture2D { name = path };
		}
	}

	public static class Debug
	{
		/// <summary>
		/// A null message throws here; Unity logs it as Null.
		/// </summary>
		public static void Log(object message) { Engine.Print(message.ToString()); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
