// Stand-in for UnityEngine's physics: Collider/BoxCollider/SphereCollider/Rigidbody as data, Physics.Raycast/OverlapSphere as plain geometry over enabled colliders of active scene objects, and trigger messages from plain overlap tests after each FixedUpdate; no simulation, no collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// Distance along the (normalized) ray to the first hit of the surface, from outside.
		internal virtual bool IntersectRay(Ray ray, out float distance)
		{
			distance = 0f;
			return false;
		}

		internal virtual bool OverlapsSphere(Vector3 centre, float radius)
		{
			return false;
		}

		internal virtual bool Overlaps(Collider other)
		{
			return false;
		}

		// A sphere around the whole collider, for a quick miss.
		internal virtual void Bounds(out Vector3 centre, out float radius)
		{
			centre = transform.position;
			radius = 0f;
		}
	}

	/// <summary>Oriented box: center and size in local space, scaled by transform.lossyScale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		// Box centre (world), rotation and half extents (world units, along the box axes).
		void Frame(out Vector3 worldCentre, out Quaternion rotation, out Vector3 half)
		{
			Vector3 s = transform.lossyScale;
			rotation = transform.rotation;
			worldCentre = transform.position + rotation * Vector3.Scale(center, s);
			half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
		}

		internal override bool IntersectRay(Ray ray, out float distance)
		{
			distance = 0f;
			Vector3 c, half;
			Quaternion rot;
			Frame(out c, out rot, out half);
			Quaternion inv = Quaternion.Inverse(rot);
			Vector3 o = inv * (ray.origin - c);
			Vector3 d = inv * ray.direction;
			if (Math.Abs(o.x) <= half.x && Math.Abs(o.y) <= half.y && Math.Abs(o.z) <= half.z)
				return false; // rays starting inside a collider do not hit it
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-9f)
				{
					if (Math.Abs(o[i]) > half[i]) return false;
					continue;
				}
				float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
				float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
				if (near > tMin) tMin = near;
				if (far < tMax) tMax = far;
				if (tMin > tMax) return false;
			}
			if (tMin < 0f) return false;
			distance = tMin;
			return true;
		}

		internal override bool OverlapsSphere(Vector3 centre, float radius)
		{
			Vector3 c, half;
			Quaternion rot;
			Frame(out c, out rot, out half);
			Vector3 p = Quaternion.Inverse(rot) * (centre - c);
			Vector3 closest = new Vector3(Mathf.Clamp(p.x, -half.x, half.x), Mathf.Clamp(p.y, -half.y, half.y), Mathf.Clamp(p.z, -half.z, half.z));
			return (p - closest).sqrMagnitude <= radius * radius;
		}

		internal override bool Overlaps(Collider other)
		{
			BoxCollider box = other as BoxCollider;
			if (box == null) return other.Overlaps(this);
			Vector3 ca, ha, cb, hb;
			Quaternion ra, rb;
			Frame(out ca, out ra, out ha);
			box.Frame(out cb, out rb, out hb);
			Vector3[] a = { ra * Vector3.right, ra * Vector3.up, ra * Vector3.forward };
			Vector3[] b = { rb * Vector3.right, rb * Vector3.up, rb * Vector3.forward };
			List<Vector3> axes = new List<Vector3>(a);
			axes.AddRange(b);
			foreach (Vector3 u in a)
			{
				foreach (Vector3 v in b) axes.Add(Vector3.Cross(u, v));
			}
			// Separating axis test: the boxes miss when their projections part on any axis.
			Vector3 d = cb - ca;
			foreach (Vector3 axis in axes)
			{
				if (axis.sqrMagnitude < 1E-8f) continue;
				float ra2 = 0f, rb2 = 0f;
				for (int i = 0; i < 3; i++)
				{
					ra2 += ha[i] * Math.Abs(Vector3.Dot(a[i], axis));
					rb2 += hb[i] * Math.Abs(Vector3.Dot(b[i], axis));
				}
				if (Math.Abs(Vector3.Dot(d, axis)) > ra2 + rb2) return false;
			}
			return true;
		}

		internal override void Bounds(out Vector3 centre, out float radius)
		{
			Vector3 half;
			Quaternion rot;
			Frame(out centre, out rot, out half);
			radius = half.magnitude;
		}
	}

	/// <summary>Sphere: center in local space, radius scaled by the largest axis of transform.lossyScale.</summary>
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		void Frame(out Vector3 worldCentre, out float worldRadius)
		{
			Vector3 s = transform.lossyScale;
			worldCentre = transform.position + transform.rotation * Vector3.Scale(center, s);
			worldRadius = Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}

		internal override bool IntersectRay(Ray ray, out float distance)
		{
			distance = 0f;
			Vector3 c;
			float r;
			Frame(out c, out r);
			Vector3 oc = ray.origin - c;
			float cc = oc.sqrMagnitude - r * r;
			if (cc <= 0f) return false; // starts inside
			float b = Vector3.Dot(oc, ray.direction);
			float disc = b * b - cc;
			if (disc < 0f) return false;
			float t = -b - (float)Math.Sqrt(disc);
			if (t < 0f) return false;
			distance = t;
			return true;
		}

		internal override bool OverlapsSphere(Vector3 centre, float radius)
		{
			Vector3 c;
			float r;
			Frame(out c, out r);
			return (centre - c).magnitude <= r + radius;
		}

		internal override bool Overlaps(Collider other)
		{
			Vector3 c;
			float r;
			Frame(out c, out r);
			return other.OverlapsSphere(c, r);
		}

		internal override void Bounds(out Vector3 centre, out float radius)
		{
			Frame(out centre, out radius);
		}
	}

	/// <summary>No simulation: velocity is plain data and forces move nothing.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Called by Engine after each FixedUpdate: for each pair of enabled colliders on active
		/// objects, one of them a trigger, OnTriggerEnter on the first step they overlap,
		/// OnTriggerStay while they do and OnTriggerExit when they part, to both objects' scripts.
		/// </summary>
		internal static void StepTriggers()
		{
			List<Collider> colliders = ActiveColliders();
			Vector3[] centres = new Vector3[colliders.Count];
			float[] radii = new float[colliders.Count];
			for (int i = 0; i < colliders.Count; i++) colliders[i].Bounds(out centres[i], out radii[i]);
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider, string)> messages = new List<(Collider, Collider, string)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				Collider a = colliders[i];
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider b = colliders[j];
					if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject) continue;
					float reach = radii[i] + radii[j];
					if ((centres[i] - centres[j]).sqrMagnitude > reach * reach || !a.Overlaps(b)) continue;
					(Collider, Collider) pair = (a, b);
					touching.Add(pair);
					messages.Add((a, b, s_Touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter"));
				}
			}
			foreach ((Collider, Collider) pair in s_Touching)
			{
				if (!touching.Contains(pair) && pair.Item1 && pair.Item2) messages.Add((pair.Item1, pair.Item2, "OnTriggerExit"));
			}
			s_Touching = touching;
			foreach ((Collider a, Collider b, string message) in messages)
			{
				if (a) Engine.SendAll(a.gameObject, message, b);
				if (b) Engine.SendAll(b.gameObject, message, a);
			}
		}

		internal static void Reset() { s_Touching.Clear(); }
		static List<Collider> ActiveColliders()
		{
			List<Collider> result = new List<Collider>();
			foreach (Collider c in Engine.FindAll<Collider>())
			{
				if (c != null && c.enabled)
					result.Add(c);
			}
			return result;
		}

		/// <summary>Nearest enabled collider (triggers included, as Unity's default) hit by the ray within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			float best = maxDistance;
			foreach (Collider c in ActiveColliders())
			{
				float d;
				if (c.IntersectRay(ray, out d) && d <= best)
				{
					best = d;
					found = true;
					hitInfo = new RaycastHit();
					hitInfo.collider = c;
					hitInfo.distance = d;
					hitInfo.point = ray.GetPoint(d);
				}
			}
			return found;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>Enabled colliders touching or inside the sphere.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> result = new List<Collider>();
			foreach (Collider c in ActiveColliders())
			{
				if (c.OverlapsSphere(position, radius))
					result.Add(c);
			}
			return result.ToArray();
		}
	}
}
