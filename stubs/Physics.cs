// Stand-in for the Unity engine's physics, kept plain: velocity moves bodies, axis-aligned boxes
// overlap and rays hit boxes. No gravity, no bounce and no wheel physics: a WheelCollider keeps the
// values it is given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
		internal Vector3 force;

		public Vector3 position { get => transform.position; set => transform.position = value; }

		/// <summary>With mass 1: the velocity grows by force x step at the next physics step.</summary>
		public void AddForce(Vector3 f) => force += f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
				return null;
			}
		}
	}

	/// <summary>An axis-aligned box: the object's rotation is not applied.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min => transform.position + center - size / 2;
		internal Vector3 max => transform.position + center + size / 2;

		internal bool Overlaps(BoxCollider o) =>
			min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;

		internal bool Contains(Vector3 p) =>
			p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;

		/// <summary>Distance along the ray to where it enters the box, or -1.</summary>
		internal float Enter(Vector3 origin, Vector3 dir)
		{
			float near = 0, far = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1;
		}
	}

	/// <summary>Keeps the values it is given; GetGroundHit casts a ray down from its centre.</summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f, suspensionDistance = 0.3f;
		public Vector3 center;
		public float motorTorque, brakeTorque, steerAngle, rpm;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			if (!Physics.Raycast(transform.TransformPoint(center), -transform.up, out RaycastHit ray, radius + suspensionDistance)) return false;
			hit.point = ray.point;
			hit.collider = ray.collider;
			return true;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public Collider collider;
	}

	/// <summary>The scripts only declare these.</summary>
	public struct WheelFrictionCurve { }

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	/// <summary>What OnCollisionEnter, Stay and Exit receive: the other side of the contact.</summary>
	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
	}

	public static class Physics
	{
		internal static readonly HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Boxes() => Engine.Active<BoxCollider>().Where(c => c.enabled && c.alive).ToList();

		/// <summary>The nearest box that the ray enters within maxDistance, skipping those it starts inside.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (BoxCollider b in Boxes())
			{
				if (b.Contains(origin)) continue;
				float d = b.Enter(origin, dir);
				if (d < 0 || d > maxDistance || d >= best) continue;
				best = d;
				hit = new RaycastHit { point = origin + dir * d, collider = b };
			}
			return hit.collider != null;
		}

		/// <summary>Moves every body, then tells the objects whose boxes began, went on or stopped touching.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Engine.Active<Rigidbody>().ToList())
			{
				if (rb.constraints == RigidbodyConstraints.FreezeAll) rb.velocity = Vector3.zero;
				else
				{
					rb.velocity += rb.force * dt;
					rb.position += rb.velocity * dt;
				}
				rb.force = Vector3.zero;
			}
			List<BoxCollider> boxes = Boxes();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !a.Overlaps(b)) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (!contacts.Contains((a, b))) Tell(a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
					else if (!trigger) Tell(a, b, "OnCollisionStay");
				}
			foreach ((BoxCollider a, BoxCollider b) in contacts)
				if (!now.Contains((a, b)) && a.alive && b.alive && !a.isTrigger && !b.isTrigger) Tell(a, b, "OnCollisionExit");
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Tell(BoxCollider a, BoxCollider b, string message)
		{
			Deliver(a, b, message);
			Deliver(b, a, message);
		}

		static void Deliver(Collider to, Collider other, string message)
		{
			if (!to.alive || !other.alive) return;
			object argument = message == "OnTriggerEnter" ? other : new Collision { collider = other };
			foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				Engine.Send(m, message, argument);
		}
	}
}
