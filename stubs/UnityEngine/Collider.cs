// Stand-in for the Unity engine's colliders and physics. The only physics is trigger contact:
// each frame, enabled colliders of active objects whose world boxes overlap get OnTriggerEnter
// once and OnTriggerExit when they part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>
		/// A plain Collider is a zero-size box at its position here, while Unity gives the real
		/// bounds of the shape.
		/// </summary>
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Transform t = transform;
				Quaternion r = t.rotation;
				Vector3 s = t.lossyScale;
				Vector3 e = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
				Vector3 ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward;
				var ext = new Vector3(
					Math.Abs(ax.x) * e.x + Math.Abs(ay.x) * e.y + Math.Abs(az.x) * e.z,
					Math.Abs(ax.y) * e.x + Math.Abs(ay.y) * e.y + Math.Abs(az.y) * e.z,
					Math.Abs(ax.z) * e.x + Math.Abs(ay.z) * e.y + Math.Abs(az.z) * e.z);
				return new Bounds(t.TransformPoint(center), ext * 2);
			}
		}
	}

	public static partial class Engine
	{
		internal static readonly List<Collider> colliders = new List<Collider>();
		static Dictionary<long, (Collider a, Collider b)> contacts = new Dictionary<long, (Collider, Collider)>();

		// Sweep and prune on x.
		static void CheckTriggers()
		{
			var live = new List<(Collider c, Bounds b)>();
			foreach (var c in colliders)
				if (c.enabled && c.go.activeInHierarchy) live.Add((c, c.bounds));
			live.Sort((p, q) => p.b.min.x != q.b.min.x ? p.b.min.x.CompareTo(q.b.min.x) : p.c.id.CompareTo(q.c.id));
			var touching = new Dictionary<long, (Collider a, Collider b)>();
			var entered = new List<(Collider a, Collider b)>();
			for (int i = 0; i < live.Count; i++)
			{
				Bounds bi = live[i].b;
				float maxX = bi.max.x;
				for (int j = i + 1; j < live.Count && live[j].b.min.x <= maxX; j++)
				{
					Collider a = live[i].c, b = live[j].c;
					// Neither isTrigger nor any Rigidbody is checked, so any two overlapping
					// colliders get the trigger messages; Unity sends them only when one of the
					// pair is a trigger and one has a Rigidbody.
					if (ReferenceEquals(a.go, b.go) || !bi.Intersects(live[j].b)) continue;
					if (a.id > b.id) (a, b) = (b, a);
					long key = ((long)a.id << 32) | (uint)b.id;
					touching[key] = (a, b);
					if (!contacts.ContainsKey(key)) entered.Add((a, b));
				}
			}
			var left = new List<(Collider a, Collider b)>();
			// As in Unity 4, a collider that goes inactive, disabled or destroyed leaves no exit.
			foreach (var kv in contacts)
				if (!touching.ContainsKey(kv.Key) && Live(kv.Value.a) && Live(kv.Value.b)) left.Add(kv.Value);
			contacts = touching;
			foreach (var (a, b) in left)
			{
				TriggerMessage(a, b, "OnTriggerExit");
				TriggerMessage(b, a, "OnTriggerExit");
			}
			foreach (var (a, b) in entered)
			{
				TriggerMessage(a, b, "OnTriggerEnter");
				TriggerMessage(b, a, "OnTriggerEnter");
			}
		}

		static bool Live(Collider c) => !c.destroyed && c.enabled && c.go.activeInHierarchy;

		static void TriggerMessage(Collider to, Collider other, string message)
		{
			if (!to.destroyed && to.go.activeInHierarchy) SendToAll(to.go, message, other, true);
		}
	}
}
