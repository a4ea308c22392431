// Stand-in for the Unity engine: Ray, RaycastHit, Bounds, Physics.Raycast and box/sphere colliders (no rigid bodies).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		private Vector3 dir;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			dir = direction.normalized;
		}

		public Vector3 direction
		{
			get { return dir; }
			set { dir = value.normalized; }
		}

		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			extents = size * 0.5f;
		}

		public Vector3 size { get { return extents * 2f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public bool Contains(Vector3 p)
		{
			Vector3 lo = min;
			Vector3 hi = max;
			return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
		}

		public bool Intersects(Bounds other)
		{
			Vector3 a = min;
			Vector3 b = max;
			Vector3 c = other.min;
			Vector3 d = other.max;
			return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
		}
	}

	public static class Physics
	{
		public const int AllLayers = -1;

		public static bool Raycast(Ray ray)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, Mathf.Infinity, AllLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity, AllLayers); }

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, AllLayers); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hit = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				RaycastHit hit;
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out hit, maxDistance)) hits.Add(hit);
			}
			hits.Sort(delegate(RaycastHit a, RaycastHit b) { return a.distance.CompareTo(b.distance); });
			return hits.ToArray();
		}
	}

	// A marker: kinematic, no physics; trigger messages need one on either side of a pair.
	public class Rigidbody : Component
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center = Vector3.zero;

		public virtual Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.zero); } }

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float t;
			Vector3 normal;
			if (!Hit(ray, out t, out normal) || t > maxDistance) return false;
			hitInfo.point = ray.GetPoint(t);
			hitInfo.normal = normal;
			hitInfo.distance = t;
			hitInfo.collider = this;
			return true;
		}

		internal virtual bool Hit(Ray ray, out float t, out Vector3 normal)
		{
			t = 0f;
			normal = Vector3.zero;
			return false;
		}

		// Plain shape overlap: sphere-sphere exact, sphere-box in the box's space, box-box by world bounds.
		internal static bool Overlap(Collider a, Collider b)
		{
			SphereCollider sa = a as SphereCollider;
			SphereCollider sb = b as SphereCollider;
			if (sa == null && sb != null) return Overlap(b, a);
			if (sa != null && sb != null)
			{
				float r = sa.WorldRadius() + sb.WorldRadius();
				return (sa.bounds.center - sb.bounds.center).sqrMagnitude <= r * r;
			}
			BoxCollider box = b as BoxCollider;
			if (sa != null && box != null)
			{
				Vector3 c = sa.bounds.center;
				Vector3 local = box.transform.InverseTransformPoint(c) - box.center;
				Vector3 h = box.size * 0.5f;
				Vector3 near = new Vector3(Mathf.Clamp(local.x, -h.x, h.x), Mathf.Clamp(local.y, -h.y, h.y), Mathf.Clamp(local.z, -h.z, h.z));
				Vector3 world = box.transform.TransformPoint(near + box.center);
				return (world - c).sqrMagnitude <= sa.WorldRadius() * sa.WorldRadius();
			}
			return a.bounds.Intersects(b.bounds);
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float WorldRadius()
		{
			Vector3 s = transform.lossyScale;
			return radius * Mathf.Max(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
		}

		public override Bounds bounds
		{
			get
			{
				float r = WorldRadius();
				return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2f);
			}
		}

		internal override bool Hit(Ray ray, out float t, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center);
			float r = WorldRadius();
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction);
			float disc = b * b - (oc.sqrMagnitude - r * r);
			t = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
			normal = (ray.GetPoint(t) - c).normalized;
			return disc >= 0f && t >= 0f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
				Vector3 hi = -lo;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
					Vector3 p = transform.TransformPoint(center + Vector3.Scale(corner, size));
					lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
					hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}

		// Slab test in the box's local space; local distances along the mapped ray equal world distances.
		internal override bool Hit(Ray ray, out float t, out Vector3 normal)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
			float tMin = float.NegativeInfinity;
			float tMax = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				float h = size[i] * 0.5f;
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < -h || o[i] > h) tMin = float.PositiveInfinity;
					continue;
				}
				float t1 = (-h - o[i]) / d[i];
				float t2 = (h - o[i]) / d[i];
				if (Math.Min(t1, t2) > tMin)
				{
					tMin = Math.Min(t1, t2);
					axis = i;
				}
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			t = tMin;
			Vector3 n = Vector3.zero;
			n[axis] = d[axis] > 0f ? -1f : 1f;
			normal = transform.TransformDirection(n);
			return tMin <= tMax && tMin >= 0f && !float.IsInfinity(tMin);
		}
	}
}
