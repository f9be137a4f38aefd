// Stand-in for Unity's engine (not Unity): axis-aligned box colliders, triggers, gravity and ray casts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A box (Unity's BoxCollider) at its object's position, not turned with it.
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal float Min(int axis) { return Axis(transform.position + center, axis) - Axis(size, axis) / 2f; }
		internal float Max(int axis) { return Axis(transform.position + center, axis) + Axis(size, axis) / 2f; }
		internal static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// The nearest box on a layer of the mask, leaving out any box that holds the ray's origin.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider box in Colliders())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float enter = 0f, exit = maxDistance;
				bool inside = true;
				for (int axis = 0; axis < 3 && enter <= exit; axis++)
				{
					float o = Collider.Axis(ray.origin, axis), d = Collider.Axis(ray.direction, axis);
					float min = box.Min(axis), max = box.Max(axis);
					inside &= o > min && o < max;
					if (System.Math.Abs(d) < 1e-9f)
					{
						if (o < min || o > max) exit = -1f;
						continue;
					}
					float t1 = (min - o) / d, t2 = (max - o) / d;
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (inside || enter > exit || enter >= nearest) continue;
				nearest = enter;
				hitInfo = new RaycastHit { collider = box, transform = box.transform, point = ray.origin + ray.direction * enter };
			}
			return hitInfo.collider != null;
		}

		static Collider[] Colliders()
		{
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToArray();
		}

		internal static void Clear() { touching.Clear(); }

		// Gravity, then the trigger messages: Enter for a new overlap, Stay for a lasting one, Exit for an ended one.
		// Two objects of one root never meet; a destroyed or deactivated object's overlaps end without a message.
		internal static void Step()
		{
			foreach (Rigidbody body in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToArray())
			{
				if (!body.useGravity) continue;
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			Collider[] boxes = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (Root(boxes[i]) != Root(boxes[j]) && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach (var pair in now) Tell(pair, before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in before)
				if (!now.Contains(pair) && Live(pair.Item1) && Live(pair.Item2)) Tell(pair, "OnTriggerExit");
		}

		static bool Live(Collider box) { return box && box.gameObject.activeInHierarchy; }

		static Transform Root(Collider box)
		{
			Transform t = box.transform;
			while (t.parent != null) t = t.parent;
			return t;
		}

		static bool Overlap(Collider a, Collider b)
		{
			for (int axis = 0; axis < 3; axis++)
				if (a.Max(axis) <= b.Min(axis) || b.Max(axis) <= a.Min(axis)) return false;
			return true;
		}

		static void Tell((Collider, Collider) pair, string message)
		{
			Send(pair.Item1.gameObject, message, pair.Item2);
			Send(pair.Item2.gameObject, message, pair.Item1);
		}

		static void Send(GameObject target, string message, Collider other)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray()) script.Send(message, other);
		}
	}
}
