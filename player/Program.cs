/*
 * Runs the game without a window. It sets up the engine, loads MainMenu, then turns each input
 * line into frames, touches, keys or reported contacts, and writes loads, logs and reports to the
 * writer. Run resets the engine, opens the prefs file and hooks the engine's Print and Loaded to
 * the writer before any scene loads. The first word of a line picks the command. An unknown
 * command or any exception is reported, and the next line is read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for this game. It builds the scenes, loads MainMenu and runs
/// frames of 1/50 s on a 1280 x 720 screen, driven by one command a line (see README).
/// </summary>
public static class Program
{
	static TextWriter output;

	public static void Main(string[] args)
	{
		// Only the exact pair --prefs PATH replaces the default file in the home folder; any other
		// arguments are ignored.
		string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cargame-prefs");
		if (args.Length == 2 && args[0] == "--prefs")
			prefs = args[1];
		Run(prefs, Console.In, Console.Out);
	}

	public static void Run(string prefs, TextReader input, TextWriter writer)
	{
		output = writer;
		// Reset comes first because it empties Print and Loaded and reopens PlayerPrefs with null,
		// which would undo hooking the writer or opening the file if done before it.
		Engine.Reset();
		PlayerPrefs.Open(prefs);
		Engine.Print = writer.WriteLine;
		Engine.Loaded = name => writer.WriteLine("loaded " + name);
		Scenes.Register();
		Engine.Load("MainMenu");
		for (string line; !Engine.Quit && (line = input.ReadLine()) != null; )
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try
			{
				// A command short of arguments indexes past the array and throws, so "tap 10"
				// fails on w[2]; the message is printed as an error and the loop goes on.
				if (!Command(words))
					writer.WriteLine("unknown command: " + line);
			}
			catch (Exception e)
			{
				writer.WriteLine("error: " + e.Message);
			}
		}
		if (Engine.Quit)
			writer.WriteLine("quit");
	}

	static void Frame(Touch[] touches, params string[] keys)
	{
		if (!Engine.Quit)
			Engine.Frame(touches, keys);
	}

	static void Touch(TouchPhase phase, string x, string y)
	{
		Frame(new[] { new Touch { phase = phase, position = new Vector2(Number(x), Number(y)) } });
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object named " + name);
		return go;
	}

	static bool Command(string[] w)
	{
		switch (w[0])
		{
			case "tap":
				// A tap takes two frames: one with a Began touch, the next with an Ended touch at
				// the same point.
				Touch(TouchPhase.Began, w[1], w[2]);
				Touch(TouchPhase.Ended, w[1], w[2]);
				return true;
			case "touch":
				Touch((TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true), w[2], w[3]);
				return true;
			case "key":
				Frame(null, w[1].ToLowerInvariant());
				return true;
			case "wait":
				// Counts whole frames of Engine.Step seconds, rounded up: wait 1 gives
				// ceil(49.999) = 50 frames, wait 0.03 gives ceil(1.499) = 2, and wait 0 gives
				// none. The 0.001 keeps float error in an exact multiple such as 0.1 / 0.02 from
				// adding a frame.
				for (int i = (int)Math.Ceiling(Number(w[1]) / Engine.Step - 0.001); i > 0; i--)
					Frame(null);
				return true;
			case "trigger":
			case "untrigger":
				Engine.Trigger(Active(w[1]), Active(w[2]), w[0] == "trigger");
				return true;
			case "collide":
				Engine.Collide(Active(w[1]), Active(w[2]), Number(w[3]));
				return true;
			case "screen":
				Show();
				return true;
			case "inspect":
				// Names with spaces, such as Main Camera, are joined back from the split words;
				// with no name the command lists every active object.
				Inspect(w.Length > 1 ? string.Join(" ", w.Skip(1)) : null);
				return true;
			case "prefs":
				foreach (KeyValuePair<string, object> p in PlayerPrefs.All)
					output.WriteLine(p.Key + " = " + Plain(p.Value));
				return true;
		}
		return false;
	}

	static void Show()
	{
		output.WriteLine("scene " + Engine.Scene + ", time scale " + Plain(Time.timeScale) + ", audio " + (AudioListener.pause ? "paused" : "playing"));
		foreach (GameObject go in Engine.Objects)
			if (go.activeInHierarchy)
				foreach (GUIElement e in go.GetComponents(typeof(GUIElement)))
					if (e.enabled)
						output.WriteLine("  " + go.name + " " + e.GetScreenRect() + " " + (e is GUITexture ? Plain(((GUITexture)e).texture) : Plain(((GUIText)e).text)));
		foreach (Engine.Drawing d in Engine.Drawn)
			output.WriteLine("  OnGUI " + d.rect + " " + d.what + " alpha " + Plain(d.alpha) + " angle " + Plain(d.angle));
	}

	static void Inspect(string name)
	{
		if (name == null)
		{
			output.WriteLine(string.Join(", ", Engine.Objects.Where(go => go.activeInHierarchy).Select(go => go.name)));
			return;
		}
		GameObject target = Active(name);
		output.WriteLine(target.name + " at " + target.transform.position);
		foreach (Component c in target.GetComponents(typeof(Component)))
		{
			List<string> values = new List<string>();
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				// Members declared by Component and UnityEngine.Object are skipped, so each line
				// shows only what the component's own class adds. Indexers and methods are skipped
				// too, and values that Plain cannot print are left out.
				if (m.DeclaringType == typeof(Component) || m.DeclaringType == typeof(UnityEngine.Object))
					continue;
				object value;
				if (m is FieldInfo)
					value = ((FieldInfo)m).GetValue(c);
				else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0)
					value = ((PropertyInfo)m).GetValue(c);
				else
					continue;
				string text = Plain(value);
				if (text != null)
					values.Add(m.Name + " " + text);
			}
			output.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	// A plain value as text; null for what is not one.
	static string Plain(object value)
	{
		// A Unity object prints its name, or none when it tests false. A null reference matches no
		// test here and gives null, so Inspect leaves it out.
		if (value is UnityEngine.Object)
			return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "none";
		if (value is string)
			return "\"" + value + "\"";
		if (value is float || value is double || value is int)
			return ((IFormattable)value).ToString("0.###", CultureInfo.InvariantCulture);
		if (value is bool || value is Enum || value is Vector2 || value is Vector3 || value is Rect)
			return value.ToString();
		return null;
	}
}
