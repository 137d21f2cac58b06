// Stand-in for the Unity 4 engine, not the engine: objects, components and scripts, with only
// the members that src/ calls, each doing the small work that the scripts rest on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Gone(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Engine.DestroyLater(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.DestroyLater(obj, t); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		/// <summary>
		/// Any text is taken here, where Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent(typeof(Transform));
			Engine.Enter(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public Transform transform { get { return (Transform)components[0]; } }
		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public ParticleEmitter particleEmitter { get { return (ParticleEmitter)GetComponent(typeof(ParticleEmitter)); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Engine.Awaken(this);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

		/// <summary>
		/// Matches whole names only, where Unity's Find also reads a name with slashes as a path
		/// through parents.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
		public ParticleEmitter particleEmitter { get { return (ParticleEmitter)GetComponent(typeof(ParticleEmitter)); } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: switching it calls no OnEnable or OnDisable, unlike Unity's
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Engine.Routine> routines = new List<Engine.Routine>();

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { body = routine };
			if (Engine.Advance(r))
				routines.Add(r);
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.TransformPoint(local); }
			set { local = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		/// <summary>
		/// No scale is kept, so points are not scaled the way Unity's TransformPoint scales them.
		/// </summary>
		public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }

		// Turns forward (+z) toward the target, keeping the world's up.
		public void LookAt(Transform target)
		{
			Vector3 d = (target.position - position).normalized;
			rotation = Quaternion.Euler((float)(Math.Asin(-d.y) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
