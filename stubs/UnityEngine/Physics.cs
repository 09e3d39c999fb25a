// Stand-in for the Unity engine's physics (box colliders, rigidbodies, contacts, raycasts), written for the Krog game; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		bool isEnabled = true;
		public bool enabled { get => isEnabled; set => isEnabled = value; }
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 LocalSize => Vector3.one;
		/// <summary>
		/// The box is axis-aligned and ignores the transform's rotation, unlike Unity's bounds,
		/// which enclose the rotated collider.
		/// </summary>
		public Bounds bounds => new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(transform.lossyScale, LocalSize)));
		static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
		public Rigidbody attachedRigidbody => gameObject.rigidbody;
	}
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; internal override Vector3 LocalSize => size; }
	/// <summary>
	/// Treated as a cube of side 2 × radius here, not a true sphere as in Unity.
	/// </summary>
	public class SphereCollider : Collider { public float radius = 0.5f; internal override Vector3 LocalSize => Vector3.one * radius * 2; }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		public bool isKinematic;
		/// <summary>
		/// The force is applied at once as force / mass of velocity, like Unity's
		/// ForceMode.Impulse, not its default ForceMode.Force, which scales by the time step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force / mass;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public Rigidbody rigidbody => collider.attachedRigidbody;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider == null ? null : collider.transform;
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders() => Engine.LiveComponents().OfType<Collider>().Where(c => c.enabled);

		// Slab test of a ray (or a box swept by radius) against a collider's box; a ray that starts inside does not hit it.
		internal static bool Cast(Collider c, Ray ray, float radius, float maxDistance, out RaycastHit hit)
		{
			hit = default;
			var b = c.bounds;
			Vector3 min = b.min - Vector3.one * radius, max = b.max + Vector3.one * radius;
			float tmin = 0, tmax = maxDistance;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-8f) { if (o < min[i] || o > max[i]) return false; continue; }
				float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				if (t1 > t2) { var t = t1; t1 = t2; t2 = t; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (axis < 0) return false;
			hit = new RaycastHit { collider = c, distance = tmin, point = ray.GetPoint(tmin) };
			return true;
		}
		static bool Nearest(Ray ray, float radius, float maxDistance, out RaycastHit hit)
		{
			hit = default;
			bool found = false;
			foreach (var c in Colliders())
				if (Cast(c, ray, radius, maxDistance, out var h) && (!found || h.distance < hit.distance)) { hit = h; found = true; }
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Nearest(new Ray(origin, direction), 0, float.PositiveInfinity, out hit);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) => Nearest(new Ray(origin, direction), 0, distance, out hit);
		public static bool Raycast(Ray ray, out RaycastHit hit) => Nearest(ray, 0, float.PositiveInfinity, out hit);
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float distance) => Nearest(new Ray(origin, direction), radius, distance, out hit);

		// ---- contacts, once a frame ----
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void Reset() => touching = new HashSet<(Collider, Collider)>();
		internal static void MoveBodies(float dt)
		{
			foreach (var rb in Engine.LiveComponents().OfType<Rigidbody>().ToList())
				if (!rb.isKinematic && rb.velocity.sqrMagnitude > 0) rb.transform.position += rb.velocity * dt;
		}
		internal static void Contacts()
		{
			var cols = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					var a = cols[i]; var b = cols[j];
					// No Rigidbody is needed for a pair to get contact messages here, while Unity
					// sends none between two colliders without one.
					if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
					now.Add((a, b));
					Notify(a, b, touching.Contains((a, b)) ? "Stay" : "Enter");
				}
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
				if (pair.Item1 && pair.Item2) Notify(pair.Item1, pair.Item2, "Exit");
			touching = now;
		}
		static void Notify(Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			string name = (trigger ? "OnTrigger" : "OnCollision") + phase;
			Deliver(a, b, name, trigger);
			Deliver(b, a, name, trigger);
		}
		static void Deliver(Collider self, Collider other, string name, bool trigger)
		{
			if (!self || !other || !self.gameObject.activeInHierarchy) return;
			object arg = trigger ? (object)other : new Collision { collider = other };
			foreach (var c in self.gameObject.components.ToList())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, name, arg, true);
		}
	}
}
