using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine, and from the game's statics as a new start has them.
public abstract class Stage
{
	protected Stage()
	{
		Fresh();
	}

	static void Fresh()
	{
		Engine.Reset();
		FuelBarScript.health = 1.02f;
		GameOverMenu.gameOverActive = false;
		SelectLocation.levelLoaded = false;
	}

	// Builds the scene as a load does, so that Awake comes once every object and field is set.
	protected static void Play(Action build, params string[] others)
	{
		Fresh();
		Engine.Register("Test", build);
		foreach (string name in others)
			Engine.Register(name, delegate { });
		Engine.Load("Test");
	}

	// Starts in one of the player's scenes, on a new install with what saves are given, and runs
	// its first frame.
	protected static void Open(string scene, Action saves = null)
	{
		Fresh();
		Scenes.Register();
		if (saves != null)
			saves();
		Go(scene);
	}

	protected static void Go(string scene)
	{
		Engine.Load(scene);
		Engine.Frame(null);
	}

	// Where a GUI element shows, or where the main camera sees an object.
	protected static Vector2 Spot(string name)
	{
		GameObject go = GameObject.Find(name);
		GUIElement element = (GUIElement)go.GetComponent(typeof(GUIElement));
		if (element == null)
		{
			Vector3 seen = Camera.main.WorldToViewportPoint(go.transform.position);
			return new Vector2(seen.x * Screen.width, seen.y * Screen.height);
		}
		Rect r = element.GetScreenRect();
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	protected static void Touch(string name, TouchPhase phase)
	{
		Vector2 p = Spot(name);
		Frame(phase, p.x, p.y);
	}

	protected static void Tap(string name)
	{
		Vector2 p = Spot(name);
		Frame(TouchPhase.Began, p.x, p.y);
		Frame(TouchPhase.Ended, p.x, p.y);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static void Frame(TouchPhase phase, float x, float y, int finger = 0)
	{
		Engine.Frame(new[] { new Touch { fingerId = finger, phase = phase, position = new Vector2(x, y) } });
	}

	protected static void Wait(float seconds)
	{
		for (float t = 0; t < seconds; t += Engine.Step)
			Engine.Frame(null);
	}
}
