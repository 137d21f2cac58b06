// Stand-in for the Unity 4 engine, not the engine: sound, particles, pictures and the GUI, kept as
// state for the host to print. Nothing is rendered or heard.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool playOnAwake;
		public float dopplerLevel;
		public float panLevel;
		public float spread;
		double playingUntil, oneShotUntil;

		public bool isPlaying { get { return Engine.now < playingUntil || Engine.now < oneShotUntil; } }

		public void Play() { playingUntil = loop ? double.PositiveInfinity : Engine.now + clip.length; }
		public void Stop() { playingUntil = 0; }
		public void PlayOneShot(AudioClip clip) { oneShotUntil = Math.Max(oneShotUntil, Engine.now + clip.length); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Emit only adds here and nothing dies, while Unity's particleCount counts the particles
		/// currently alive.
		/// </summary>
		public int particleCount { get; private set; }

		public void Emit(int count) { particleCount += count; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class GUISkin : Object
	{
	}

	public abstract class GUIElement : Behaviour
	{
		public abstract Rect GetScreenRect();

		// Whether or not the element shows: the scripts test buttons they hid a moment before.
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Holds(screenPosition.x, screenPosition.y); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;

		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;

		/// <summary>
		/// The rect has no size here, where Unity's GUIText gives the bounds of its text, so a
		/// HitTest on text matches only its anchor point.
		/// </summary>
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y, 0, 0);
		}
	}

	// Immediate-mode GUI, top-left origin: each call is kept for the frame for the host to read.
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawTexture(Rect position, Texture image) { Engine.Draw(position, image.name); }
		public static void Box(Rect position, Texture image) { Engine.Draw(position, image.name); }

		/// <summary>
		/// Unity's button answers the mouse-up event in GUI.matrix's space; this one tests ended
		/// touches against the unturned rect.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Engine.Draw(position, text);
			foreach (Touch t in Input.touches)
				if (t.phase == TouchPhase.Ended && position.Holds(t.position.x, Screen.height - t.position.y))
					return true;
			return false;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			double r = angle * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			Matrix4x4 turn = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c, m03 = pivot.x - c * pivot.x + s * pivot.y, m13 = pivot.y - s * pivot.x - c * pivot.y };
			GUI.matrix = turn * GUI.matrix;
		}
	}
}
