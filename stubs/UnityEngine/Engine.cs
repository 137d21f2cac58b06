// Stand-in for the Unity 4 engine, not the engine: the host's side of it (these names are not
// Unity's). The host registers scene builders, runs frames with touches and keys, reports
// contacts and reads back what was drawn, logged, loaded and quit. All state is static.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public struct Drawing
		{
			public Rect rect;
			public string what;
			public float alpha;
			public float angle;
		}

		internal class Routine
		{
			public IEnumerator body;
			public int frame;
			public double wakeAt;
		}

		const double Slack = 1e-4;
		public const float Step = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<KeyValuePair<Object, double>> dying = new List<KeyValuePair<Object, double>>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static int pendingLevel = -1;
		static int frame;
		internal static double now;

		public static string Scene { get; private set; }
		public static bool Quit { get; internal set; }
		public static List<Drawing> Drawn { get; private set; }
		public static Action<string> Print = delegate { };
		public static Action<string> Loaded = delegate { };
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Reset()
		{
			objects = new List<GameObject>();
			behaviours = new List<MonoBehaviour>();
			dying.Clear();
			scenes.Clear();
			building = false;
			pendingLevel = -1;
			frame = 0;
			now = 0;
			Scene = null;
			Quit = false;
			Drawn = new List<Drawing>();
			Print = delegate { };
			Loaded = delegate { };
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Screen.width = 1280;
			Screen.height = 720;
			AudioListener.pause = false;
			Input.Set(new Touch[0], new string[0]);
			PlayerPrefs.Open(null);
		}

		public static void Register(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		internal static int LevelIndex(string name)
		{
			int i = scenes.FindIndex(s => s.Key == name);
			if (i < 0)
				throw new ArgumentException("no scene named " + name);
			return i;
		}

		internal static void RequestLevel(int index)
		{
			if (index < 0 || index >= scenes.Count)
				throw new ArgumentException("no scene with build index " + index);
			pendingLevel = index;
		}

		public static void Load(string name) { RequestLevel(LevelIndex(name)); LoadPending(); }

		static void LoadPending()
		{
			if (pendingLevel < 0)
				return;
			KeyValuePair<string, Action> scene = scenes[pendingLevel];
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
				Bury(go);
			objects = new List<GameObject>();
			behaviours = new List<MonoBehaviour>();
			dying.Clear();
			Drawn = new List<Drawing>();
			building = true;
			try { scene.Value(); }
			finally { building = false; }
			Scene = scene.Key;
			Loaded(Scene);
			foreach (MonoBehaviour b in behaviours.ToArray())
				Wake(b);
		}

		// Objects made from here on stay out of the scene: no messages, Find does not see them.
		public static void Prefab(GameObject go)
		{
			objects.Remove(go);
			go.inScene = false;
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
		}

		internal static void Enter(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null)
				return;
			behaviours.Add(b);
			Wake(b);
		}

		internal static void Awaken(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour)
					Wake((MonoBehaviour)c);
			foreach (Transform child in go.transform.children.ToArray())
				Awaken(child.gameObject);
		}

		static void Wake(MonoBehaviour b)
		{
			if (building || b.awoken || !b.gameObject.inScene || !b.gameObject.activeInHierarchy || b.destroyed)
				return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		static MethodInfo Method(Type type, string message, int arity)
		{
			string key = type.FullName + "." + message + "/" + arity;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			// A message is found only with exactly as many parameters as arguments are passed, so
			// a parameterless OnCollisionEnter() is never called here. Unity calls it with or
			// without the Collision parameter.
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == message && m.GetParameters().Length == arity)
						found = m;
			methods[key] = found;
			return found;
		}

		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), message, args.Length);
			if (m == null)
				return;
			IEnumerator routine = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null)
				b.StartCoroutine(routine);
		}

		static void Each(string message, bool startedOnly)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Live(b) && (b.started || !startedOnly))
					Call(b, message);
		}

		// Runs a routine to its next yield; false once it has ended.
		internal static bool Advance(Routine r)
		{
			if (!r.body.MoveNext())
				return false;
			// Any yielded value other than WaitForSeconds resumes next frame here. In Unity, a
			// yielded Coroutine instead waits for that coroutine to finish.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.wakeAt = now + (wait == null ? 0 : wait.seconds);
			return true;
		}

		public static void Frame(Touch[] touches, params string[] keys)
		{
			Input.Set(touches ?? new Touch[0], keys);
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Live(b) && b.awoken && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			if (Time.timeScale != 0)
				Each("FixedUpdate", true);
			Each("Update", true);
			foreach (MonoBehaviour b in behaviours.ToArray())
				foreach (Routine r in b.routines.ToArray())
					if (!b.destroyed && r.frame < frame && now + Slack >= r.wakeAt && !Advance(r))
						b.routines.Remove(r);
			Each("LateUpdate", true);
			Drawn = new List<Drawing>();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Live(b) && b.started)
				{
					GUI.color = new Color(1, 1, 1, 1);
					GUI.matrix = Matrix4x4.identity;
					// OnGUI runs once per frame here. Unity calls it once for each GUI event,
					// layout and repaint among them, often several times a frame.
					Call(b, "OnGUI");
				}
			foreach (KeyValuePair<Object, double> d in dying.ToArray())
				if (now + Slack >= d.Value)
				{
					dying.Remove(d);
					Kill(d.Key);
				}
			behaviours.RemoveAll(b => b.destroyed);
			LoadPending();
			Input.Set(new Touch[0], new string[0]);
		}

		internal static void Draw(Rect rect, string what)
		{
			Matrix4x4 m = GUI.matrix;
			Drawn.Add(new Drawing { rect = rect, what = what, alpha = GUI.color.a, angle = (float)(Math.Atan2(m.m10, m.m00) * 180 / Math.PI) });
		}

		internal static void DestroyLater(Object obj, float seconds) { dying.Add(new KeyValuePair<Object, double>(obj, now + seconds)); }

		static void Kill(Object obj)
		{
			GameObject go = obj as GameObject;
			if ((object)go == null)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			Bury(go);
		}

		static void Bury(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				Bury(child.gameObject);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			Copy(root, map, made);
			foreach (object copy in map.Values)
			{
				for (Type t = copy.GetType(); t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(copy);
						object counterpart;
						if (value != null && map.TryGetValue(value, out counterpart))
							f.SetValue(copy, counterpart);
					}
				Transform tr = copy as Transform;
				if (tr != null)
					tr.children = tr.children.ConvertAll(c => (Transform)map[c]);
			}
			GameObject top = made[0];
			top.name = root.name + "(Clone)";
			Vector3 where = position ?? root.transform.position;
			Quaternion turn = position == null ? root.transform.rotation : rotation;
			top.transform.parent = null;
			top.transform.position = where;
			top.transform.rotation = turn;
			foreach (GameObject go in made)
				Enter(go);
			foreach (GameObject go in made)
				foreach (Component c in go.components.ToArray())
					Added(c);
			return (Object)map[original];
		}

		static void Copy(GameObject go, Dictionary<object, object> map, List<GameObject> made)
		{
			GameObject copy = (GameObject)go.Copy();
			map[go] = copy;
			made.Add(copy);
			copy.components = new List<Component>();
			foreach (Component c in go.components)
			{
				Component cc = (Component)c.Copy();
				MonoBehaviour b = cc as MonoBehaviour;
				if (b != null)
				{
					b.awoken = b.started = false;
					b.routines = new List<Routine>();
				}
				map[c] = cc;
				copy.components.Add(cc);
			}
			foreach (Transform child in go.transform.children)
				Copy(child.gameObject, map, made);
		}

		// Contacts are the physics engine's part: the host reports them here.
		public static void Trigger(GameObject a, GameObject b, bool enter)
		{
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			Collider ca = (Collider)a.GetComponent(typeof(Collider));
			Collider cb = (Collider)b.GetComponent(typeof(Collider));
			Tell(ca, message, cb);
			Tell(cb, message, ca);
		}

		public static void Collide(GameObject a, GameObject b, float speed)
		{
			Collider ca = (Collider)a.GetComponent(typeof(Collider));
			Collider cb = (Collider)b.GetComponent(typeof(Collider));
			// The contact carries only a relative velocity of the given speed along x for a,
			// reversed for b. In Unity the physics engine works out contacts and velocities
			// itself.
			Vector3 v = new Vector3(speed, 0, 0);
			Tell(ca, "OnCollisionEnter", new Collision { relativeVelocity = v, collider = cb, gameObject = b });
			Tell(cb, "OnCollisionEnter", new Collision { relativeVelocity = -v, collider = ca, gameObject = a });
		}

		static void Tell(Collider c, string message, object arg)
		{
			Send(c.gameObject, message, arg);
			Rigidbody body = c.rigidbody;
			if (body != null && body.gameObject != c.gameObject)
				Send(body.gameObject, message, arg);
		}

		static void Send(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && Live(b))
					Call(b, message, arg);
			}
		}

		internal static IEnumerable<T> InScene<T>() where T : Component
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T)
							yield return (T)c;
		}
	}
}
