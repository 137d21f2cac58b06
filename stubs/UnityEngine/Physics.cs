// Stand-in for the Unity 4 engine, not the engine: physics kept as state (nothing moves by
// itself), box raycasts and overlaps, and an orthographic camera. Contacts come from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		// The Rigidbody on this object or on the nearest parent.
		public new Rigidbody rigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null)
						return t.rigidbody;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		// Distance along the ray to where it enters the box (0 from inside), or -1.
		internal float Enter(Vector3 origin, Vector3 direction)
		{
			// The box is taken as axis-aligned about the moved centre, ignoring the object's
			// rotation and scale, which Unity's box follows.
			Vector3 c = transform.TransformPoint(center);
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] lo = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}

		internal Vector3 Closest(Vector3 p)
		{
			Vector3 c = transform.TransformPoint(center);
			return new Vector3(Mathf.Clamp(p.x, c.x - size.x / 2, c.x + size.x / 2), Mathf.Clamp(p.y, c.y - size.y / 2, c.y + size.y / 2), Mathf.Clamp(p.z, c.z - size.z / 2, c.z + size.z / 2));
		}
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float rpm;
		public float steerAngle;
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;

		public bool isGrounded
		{
			// Unity reads this from its wheel simulation; here it is one downward ray of radius
			// plus suspension length from the wheel centre.
			get
			{
				RaycastHit hit;
				return Physics.Raycast(transform.TransformPoint(center), -transform.up, out hit, radius + suspensionDistance);
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float mass = 1;

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = (transform.position - explosionPosition).magnitude;
			if (distance > explosionRadius)
				return;
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			// Velocity changes at once with a linear fall-off, where Unity by default adds a force
			// over the physics step.
			velocity = velocity + (transform.position - from).normalized * (explosionForce * (1 - distance / explosionRadius) / mass);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public Collider collider;
		public GameObject gameObject;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			// Only box colliders can be hit here.
			foreach (BoxCollider box in Engine.InScene<BoxCollider>())
			{
				float t = box.Enter(origin, d);
				if (t >= 0 && t <= maxDistance)
				{
					maxDistance = t;
					hitInfo.collider = box;
					hitInfo.point = origin + d * t;
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (BoxCollider box in Engine.InScene<BoxCollider>())
				if ((box.Closest(position) - position).magnitude <= radius)
					found.Add(box);
			return found.ToArray();
		}
	}

	// Looks along +z from its position: an orthographic view of half-height 5 at the screen's aspect.
	public class Camera : Behaviour
	{
		const float HalfHeight = 5;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.InScene<Camera>())
					if (c.enabled && c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}

		float HalfWidth { get { return HalfHeight * Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(l.x / (2 * HalfWidth) + 0.5f, l.y / (2 * HalfHeight) + 0.5f, l.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * new Vector3((position.x - 0.5f) * 2 * HalfWidth, (position.y - 0.5f) * 2 * HalfHeight, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 0)), transform.rotation * Vector3.forward);
		}
	}
}
