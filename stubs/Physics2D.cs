// Stand-in for the engine's 2D physics: box colliders, rigidbodies with gravity and forces that
// stop against solid boxes, trigger and collision messages, Raycast and OverlapCircleAll.
// Plain axis-aligned boxes only; no physics engine here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);

		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				// The offset is added unscaled and the box ignores rotation, while in Unity the
				// offset is in local space, so the transform's scale and rotation apply to it, and
				// the bounds enclose the turned box.
				return new Bounds(transform.position + (Vector3)offset, new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y), 0));
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1f;
		public float mass = 1f;
		Vector2 m_Force;

		public void AddForce(Vector2 force) { m_Force += force; }

		internal void Step(float deltaTime)
		{
			Vector2 force = m_Force;
			m_Force = Vector2.zero;
			// A kinematic body does not move at all here, while in Unity a kinematic Rigidbody2D
			// still moves by its velocity and only gravity and forces leave it alone.
			if (isKinematic) return;
			// Gravity is fixed at -9.81 on y here, not read from a settable Physics2D.gravity as
			// in Unity.
			velocity += new Vector2(0, -9.81f * gravityScale * deltaTime) + force / mass * deltaTime;
			Collider2D own = Physics2D.Solid(gameObject);
			velocity.x = Physics2D.Slide(this, own, new Vector3(velocity.x * deltaTime, 0)) ? velocity.x : 0;
			velocity.y = Physics2D.Slide(this, own, new Vector3(0, velocity.y * deltaTime)) ? velocity.y : 0;
		}
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public float distance { get; internal set; }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		internal static readonly HashSet<KeyValuePair<Collider2D, Collider2D>> s_Contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

		static List<Collider2D> Colliders()
		{
			var found = new List<Collider2D>();
			foreach (GameObject go in EngineLoop.objects)
				if (go.activeInHierarchy)
					foreach (Collider2D c in go.GetComponents<Collider2D>())
						if (c.enabled) found.Add(c);
			return found;
		}

		internal static Collider2D Solid(GameObject go)
		{
			foreach (Collider2D c in go.GetComponents<Collider2D>())
				if (c.enabled && !c.isTrigger) return c;
			return null;
		}

		static bool Overlap(Bounds a, Bounds b, float margin)
		{
			return a.min.x < b.max.x + margin && b.min.x < a.max.x + margin && a.min.y < b.max.y + margin && b.min.y < a.max.y + margin;
		}

		/// <summary>Moves the body by step; a move into another solid box is undone.</summary>
		internal static bool Slide(Rigidbody2D body, Collider2D own, Vector3 step)
		{
			body.transform.position += step;
			if (own == null) return true;
			foreach (Collider2D c in Colliders())
				if (c.gameObject != body.gameObject && !c.isTrigger && Overlap(own.bounds, c.bounds, 0))
				{
					body.transform.position -= step;
					return false;
				}
			return true;
		}

		internal static void Step(float deltaTime)
		{
			foreach (GameObject go in EngineLoop.objects.ToArray())
				if (go.activeInHierarchy && go.GetComponent<Rigidbody2D>() != null)
					go.GetComponent<Rigidbody2D>().Step(deltaTime);

			List<Collider2D> colliders = Colliders();
			var contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null))
						continue;
					if (Overlap(a.bounds, b.bounds, a.isTrigger || b.isTrigger ? 0 : 0.01f))
						contacts.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
				}
			// Only Enter2D and Exit2D messages are sent here; Unity also sends OnCollisionStay2D
			// and OnTriggerStay2D on each step while a contact lasts.
			foreach (var pair in contacts)
				if (!s_Contacts.Contains(pair)) Tell(pair, "Enter2D");
			foreach (var pair in s_Contacts)
				if (!contacts.Contains(pair)) Tell(pair, "Exit2D");
			s_Contacts.Clear();
			s_Contacts.UnionWith(contacts);
		}

		static void Tell(KeyValuePair<Collider2D, Collider2D> pair, string phase)
		{
			Collider2D a = pair.Key, b = pair.Value;
			if (a.isTrigger || b.isTrigger)
			{
				if (a) EngineLoop.SendToAll(a.gameObject, "OnTrigger" + phase, b);
				if (b) EngineLoop.SendToAll(b.gameObject, "OnTrigger" + phase, a);
			}
			else
			{
				if (a) EngineLoop.SendToAll(a.gameObject, "OnCollision" + phase, new Collision2D { collider = b });
				if (b) EngineLoop.SendToAll(b.gameObject, "OnCollision" + phase, new Collision2D { collider = a });
			}
		}

		/// <summary>The nearest box on the mask along the ray; a ray starting inside a box hits it at 0.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 d = direction.normalized;
			var best = new RaycastHit2D();
			foreach (Collider2D c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds box = c.bounds;
				float near = 0, far = distance;
				if (!Slab(origin.x, d.x, box.min.x, box.max.x, ref near, ref far) || !Slab(origin.y, d.y, box.min.y, box.max.y, ref near, ref far))
					continue;
				if (best.collider == null || near < best.distance)
					best = new RaycastHit2D { collider = c, distance = near };
			}
			return best;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(direction) < 1e-6f) return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			var found = new List<Collider2D>();
			foreach (Collider2D c in Colliders())
			{
				Bounds box = c.bounds;
				var closest = new Vector2(Mathf.Clamp(point.x, box.min.x, box.max.x), Mathf.Clamp(point.y, box.min.y, box.max.y));
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && (closest - point).magnitude <= radius)
					found.Add(c);
			}
			return found.ToArray();
		}
	}
}
